/*
 * Contract for the game-facing interstitial manager. Callers configure it with StartWithConfigure
 * and show an ad for a place and placement key. Readiness is watched through status observers that
 * are added and removed, while impression, click and dismiss each have a single setter.
 */
using Facebook.Unity;
using UnityEngine;
namespace GiftInterstitialAds {
    public interface IGiftInterstitialManager{
        void AddInterstitialStatusUpdatingObserver(GiftInterstitialStatusDidUpdateHandler handler);
        void RemoveInterstitialStatusUpdatingObserver(GiftInterstitialStatusDidUpdateHandler handler);
        void SetInterstitialDidImpressionHandler(GiftInterstitialDidImpressionHandler handler);
        void SetInterstitialDidClickHandler(GiftInterstitialDidClickHandler handler);
        void SetInterstitialDidDismissHandler(GiftInterstitialDidDismissHandler handler);
        void StartWithConfigure(GiftInterstitialConfigModel config);
        void ShowInterstitial(string place, string placementKey);
        /// <summary>
        /// Pairs with ShowInterstitial; the status observers report the same per-key readiness as
        /// pushed updates.
        /// </summary>
        bool IsInterstitialReady(string placementKey);
    }
}
