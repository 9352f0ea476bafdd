/*
 * Defines the interstitial platform enum, ready/loading status, per-event delegates, and the
 * minimal contract of a per-platform manager. That contract exposes its platform and holds the
 * ISSInterstitialAdDelegate it reports events to.
 */
namespace GiftInterstitialAds {
    public enum SSInterstitialAdPlatform {
        fb_an = 1,
        admob = 2,
        ironsource = 3,
        applovin = 4,
        fyber = 5,
        /// <summary>
        /// Platform values start at 1, not 0; count is 6, one past fyber.
        /// </summary>
        count = 6,
    }

    public enum SSInterstitialAdsStatus {
        Ready,
        Loading
    }

    public delegate void InterstitialManager_DidUpdateStatus(SSInterstitialAdsStatus status);

    public delegate void InterstitialManager_DidImpression(string platform, string placementId);
    public delegate void InterstitialManager_DidClick(string platform, string placementId);
    public delegate void InterstitialManager_DidDismiss(string platform, string placementId);

    public interface SSPlatformInterstitialAdManager {
        ISSInterstitialAdDelegate InterstitialDelegate { get; set; }
        SSInterstitialAdPlatform PlatformName { get; }
    }
}
