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

    public class GiftUnityInterstitialManager : MonoBehaviour, IGiftInterstitialManager
    {
        const float Seconds = 1f;

        // Placement key -> its first config entry split at '#': source (the platform), placement id, weight.
        readonly Dictionary<string, string[]> placements = new Dictionary<string, string[]>();
        readonly HashSet<string> ready = new HashSet<string>();

        GiftInterstitialStatusDidUpdateHandler statusObservers;
        GiftInterstitialDidImpressionHandler didImpression;
        GiftInterstitialDidDismissHandler didDismiss;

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
                if (pair.Value != null && pair.Value.Count > 0 && !placements.ContainsKey(pair.Key))
                {
                    placements[pair.Key] = (pair.Value[0] + "##").Split('#');
                    StartCoroutine(Load(pair.Key));
                }
            }
        }

        public void ShowInterstitial(string place, string placementKey)
        {
            if (ready.Remove(placementKey))
            {
                Debug.Log("[stand-in interstitial] showing " + placementKey + " at " + place);
                StatusDidUpdate(placementKey, false);
                StartCoroutine(Show(placementKey));
            }
        }

        public bool IsInterstitialReady(string placementKey)
        {
            return ready.Contains(placementKey);
        }

        IEnumerator Load(string placementKey)
        {
            yield return new WaitForSeconds(Seconds);
            ready.Add(placementKey);
            Debug.Log("[stand-in interstitial] ready: " + placementKey);
            StatusDidUpdate(placementKey, true);
        }

        IEnumerator Show(string placementKey)
        {
            string platform = placements[placementKey][0];
            string placementId = placements[placementKey][1];
            if (didImpression != null)
            {
                didImpression(platform, placementKey, placementId);
            }
            yield return new WaitForSeconds(Seconds);
            Debug.Log("[stand-in interstitial] dismissed " + placementKey);
            if (didDismiss != null)
            {
                didDismiss(platform, placementKey, placementId);
            }
            StartCoroutine(Load(placementKey));
        }

        void StatusDidUpdate(string placementKey, bool isReady)
        {
            if (statusObservers != null)
            {
                statusObservers(placementKey, isReady);
            }
        }
    }
}
