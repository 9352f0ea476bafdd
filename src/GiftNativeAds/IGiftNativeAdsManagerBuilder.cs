/*
 * Factory contract that supplies the native ad manager instance.
 */
namespace GiftNativeAds {
    public interface IGiftNativeAdsManagerBuilder {
        IGiftNativeAdsManager NativeAdManager();
    }
}
