/*
 * Callbacks for native ad register, click and close events, each giving ad type, platform, place,
 * placement key and placement id.
 */
namespace GiftNativeAds {
    public  delegate void NativeAdsDidRegester(GiftNativeAdsType type, string platform, string place, string placementKey, string placementId);

    public  delegate void NativeAdsDidClick(GiftNativeAdsType type, string platform, string place, string placementKey, string placementId);
    public  delegate void NativeAdsDidClose(GiftNativeAdsType type, string platform, string place, string placementKey, string placementId);
}
