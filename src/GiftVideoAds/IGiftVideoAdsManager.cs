/*
 * Contract for the rewarded video manager. It is started with an initialization model, and
 * readiness is observed by placement key. Will-play and finish handlers are set, then IsVideoReady
 * and PlayVideo act on a placement.
 */
using UnityEngine;

namespace GiftVideoAds {
    public interface IGiftVideoAdsManager  {
        void StartVideo(GiftVideoInitializationModel model);
        void AddVideoStatusUpdatingObserver(GiftVideoStatusDidUpdateHandler handler);
        void RemoveVideoStatusUpdatingObserver(GiftVideoStatusDidUpdateHandler handler);
        void SetVideoWillPlayHandler(GiftVideoWillPlayHandler handler);
        void SetVideoDidFinishHandler(GiftVideoDidFinishHandler handler);
        void PlayVideo(string place, string placementKey);
        bool IsVideoReady(string placementKey);
    }
}
