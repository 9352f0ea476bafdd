/*
 * Contract that a platform video adapter calls back into as each ad moves through request, load or
 * load failure, start, impression, click, and close with a reward flag. SSBaseRewardVideoManager
 * holds this type as its videoDelegate.
 */
using UnityEngine;

namespace GiftVideoAds {
    public interface IZFRewardVideoManager {
        void videoDidRequest(GiftVideoAdType platform, string placementId);

        void videoLoaded(GiftVideoAdType platform, string placementId);

        void videoDidLoadFailed(GiftVideoAdType platform, string placementId, string error);

        void videoWillStart(GiftVideoAdType platform, string placementId, string error);

        void videoDidImpression(GiftVideoAdType platform, string placementId);

        void videoClosedWithReward(GiftVideoAdType platform, string placementId, bool receivedReward);

        void videoDidClick(GiftVideoAdType platform, string placementId);
    }
}
