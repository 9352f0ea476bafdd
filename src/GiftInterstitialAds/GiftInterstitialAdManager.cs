/*
 * Delegate signatures for interstitial callbacks: readiness changes reported per placement key,
 * plus impression and dismiss reports that carry platform, key and placement id.
 */
using UnityEngine;
namespace GiftInterstitialAds {
    public delegate void GiftInterstitialStatusDidUpdateHandler(string placementKey, bool isReady);
    public delegate void GiftInterstitialDidImpressionHandler(string platform, string placementKey, string placementId);
    public delegate void GiftInterstitialDidDismissHandler(string platform, string placementKey, string placementId);
}
