/*
 * Callbacks carrying ready/loading status, play start with an error, and finish with a reward
 * flag.
 */
using UnityEngine;
namespace GiftVideoAds {
    public interface IZFRewardVideoManagerDelegate {
        void videoDidUpdateStatus(ZFRewardVideoStatus status);
        void videoWillStartPlayingWithPlatform(GiftVideoAdType platform, string placementId, string error);
        void videoDidFinishedWithPlatform(GiftVideoAdType platform, string placementId, bool receivedReward);
    }
}
