/*
 * Callback contract that a per-platform interstitial manager reports into, tagged with platform
 * and placement id. Only the loaded and did-show events carry an error string; loading,
 * impression, click and dismiss carry none.
 */
namespace GiftInterstitialAds {
    public interface ISSInterstitialAdDelegate {
        void InterstitialAdLoaded(SSInterstitialAdPlatform platform, string placementId, string error);
        void InterstitialAdLoading(SSInterstitialAdPlatform platform, string placementId);
        void InterstitialAdDidShow(SSInterstitialAdPlatform platform, string placementId, string error);
        void InterstitialAdDidImpression (SSInterstitialAdPlatform platform, string placementId);
        void InterstitialAdDidClick(SSInterstitialAdPlatform platform, string placementId);
        void InterstitialAdDidDismiss(SSInterstitialAdPlatform platform, string placementId);
    }
}
