// Stand-in for the interstitial ad networks of the `Unity` builder type (GiftInterstitialBuilderType.Unity): each
// placement key of the config has an ad one second (simulated time) after the start and after each show; showing it
// reports the impression at once and the dismiss a second later. Its ads are never clicked.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GiftInterstitialAds
{
    public class GiftUnityInterstitialBuilder : IGiftInterstitialBuilder
    {
        GiftUnityInterstitialManager manager;

        public IGiftInterstitialManager InterstitialManager()
        {
            if (manager == null)
            {
                GameObject go = new GameObject("GiftUnityInterstitialManager");
                Object.DontDestroyOnLoad(go);
                manager = go.AddComponent<GiftUnityInterstitialManager>();
            }
            return manager;
        }
    }

    public class GiftUnityInterstitialManager : StandInAdNetwork, IGiftInterstitialManager
    {
        // Placement key -> its first config entry split at '#': source (the platform), placement id, weight.
        readonly Dictionary<string, string[]> placements = new Dictionary<string, string[]>();

        GiftInterstitialStatusDidUpdateHandler statusObservers;
        GiftInterstitialDidImpressionHandler didImpression;
        GiftInterstitialDidDismissHandler didDismiss;

        protected override string Kind { get { return "interstitial"; } }

        public void AddInterstitialStatusUpdatingObserver(GiftInterstitialStatusDidUpdateHandler handler) { statusObservers += handler; }
        public void RemoveInterstitialStatusUpdatingObserver(GiftInterstitialStatusDidUpdateHandler handler) { statusObservers -= handler; }
        public void SetInterstitialDidImpressionHandler(GiftInterstitialDidImpressionHandler handler) { didImpression = handler; }
        public void SetInterstitialDidClickHandler(GiftInterstitialDidClickHandler handler) { }
        public void SetInterstitialDidDismissHandler(GiftInterstitialDidDismissHandler handler) { didDismiss = handler; }

        public void StartWithConfigure(GiftInterstitialConfigModel config)
        {
            if (config.placement_config == null)
            {
                return;
            }
            foreach (KeyValuePair<string, List<string>> pair in config.placement_config)
            {
                if (pair.Value != null && pair.Value.Count > 0 && StartPlacement(pair.Key))
                {
                    placements[pair.Key] = (pair.Value[0] + "##").Split('#');
                }
            }
        }

        public void ShowInterstitial(string place, string placementKey)
        {
            Show(place, placementKey, Impression(placementKey));
        }

        public bool IsInterstitialReady(string placementKey)
        {
            return IsReady(placementKey);
        }

        IEnumerator Impression(string placementKey)
        {
            string platform = placements[placementKey][0];
            string placementId = placements[placementKey][1];
            if (didImpression != null)
            {
                didImpression(platform, placementKey, placementId);
            }
            yield return new WaitForSeconds(Seconds);
            if (didDismiss != null)
            {
                didDismiss(platform, placementKey, placementId);
            }
        }

        protected override void StatusDidUpdate(string placementKey, bool isReady)
        {
            if (statusObservers != null)
            {
                statusObservers(placementKey, isReady);
            }
        }
    }
}
