/*
 * Video callbacks: readiness per placement key, a will-play notice with an error message, and a
 * finish notice with the reward flag.
 */
namespace GiftVideoAds {
    public delegate void GiftVideoStatusDidUpdateHandler(string placementKey, bool isReady);
    public delegate void GiftVideoWillPlayHandler(GiftVideoAdType platform, string placementId, string errorMsg);
    public delegate void GiftVideoDidFinishHandler(GiftVideoAdType platform, string placementId, bool hasReward);
}
