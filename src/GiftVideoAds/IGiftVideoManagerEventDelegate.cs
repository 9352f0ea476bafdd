/*
 * Event contract for video ad lifecycle reporting per platform and placement id. Response and play
 * carry an error string; close carries whether the reward was received.
 */
namespace GiftVideoAds {
    public interface IGiftVideoManagerEventDelegate {
        void videoEvent_didRequest(GiftVideoAdType platform, string placementId);
        void videoEvent_didResponse(GiftVideoAdType platform, string placementId, string error);
        void videoEvent_didPlay(GiftVideoAdType platform, string placementId, string error);
        void videoEvent_didImpression(GiftVideoAdType platform, string placementId);
        void videoEvent_didClose(GiftVideoAdType platform, string placementId, bool receivedReward);
        void videoEvent_didClick(GiftVideoAdType platform, string placementId);
    }
}
