/*
 * Sits between the game and an IGiftInterstitialManager. SetBuilder has to run first, because it
 * takes the manager and registers this class's private callbacks on it, and every later call
 * checks for a null manager. ShowInterstitial logs each attempt and asks the manager to show only
 * when it reports ready. It keeps the place so that the impression, click and dismiss callbacks,
 * which carry no place, can report it. Status updates go only to the debug log.
 */
using GiftUnityAdsHelper;

namespace GiftInterstitialAds
{
    /// <summary>
    /// The game's access to interstitials, over the manager that the builder handed in by SetBuilder gives; without
    /// one nothing is ever ready. Impressions, clicks and dismisses go to EventLogger and the debug log first, then
    /// to the single handler the game set for each.
    /// </summary>
    public class GiftInterstitialHelper : Singleton<GiftInterstitialHelper>
    {
        IGiftInterstitialManager manager;

        // The place given to the last ShowInterstitial: the manager's handlers do not carry it.
        string place;

        GiftInterstitialDidImpressionHandler didImpressionHandler;
        GiftInterstitialDidClickHandler didClickHandler;
        GiftInterstitialDidDismissHandler didDismissHandler;

        public void SetBuilder(IGiftInterstitialBuilder builder)
        {
            // A null builder, or a builder whose InterstitialManager returns null, leaves the
            // manager null, and none of the callbacks below are registered.
            manager = builder == null ? null : builder.InterstitialManager();
            if (manager != null)
            {
                manager.AddInterstitialStatusUpdatingObserver(StatusDidUpdate);
                manager.SetInterstitialDidImpressionHandler(DidImpression);
                manager.SetInterstitialDidClickHandler(DidClick);
                manager.SetInterstitialDidDismissHandler(DidDismiss);
            }
        }

        public void StartInterstitial(GiftInterstitialConfigModel config)
        {
            // Without a manager the config is dropped without any error.
            if (manager != null)
            {
                manager.StartWithConfigure(config);
            }
        }

        public bool IsInterstitialReady(string placementKey)
        {
            return manager != null && manager.IsInterstitialReady(placementKey);
        }

        public void ShowInterstitial(string place, string placementKey)
        {
            // Readiness is checked once, and both logs run before the branch, so an attempt that
            // cannot show is still recorded, with ready false and PlayFailed.
            bool ready = IsInterstitialReady(placementKey);
            Singleton<EventLogger>.Instance.LogInterstitialStatus(place, ready);
            DebugEventLogManager.Log(ready ? AdLogStage.PlayOK : AdLogStage.PlayFailed, "interstitial " + place + " " + placementKey);
            if (ready)
            {
                // The place is stored only when the ad is actually shown, so a failed attempt does
                // not change the place that later callbacks report. If two shows overlap, the
                // later place is the one reported.
                this.place = place;
                manager.ShowInterstitial(place, placementKey);
            }
        }

        public void SetInterstitialDidImpressionHandler(GiftInterstitialDidImpressionHandler handler)
        {
            // Each setter replaces the previous handler; passing null clears it, and the logging
            // in the matching callback below still happens.
            didImpressionHandler = handler;
        }

        public void SetInterstitialDidClickHandler(GiftInterstitialDidClickHandler handler)
        {
            didClickHandler = handler;
        }

        public void SetInterstitialDidDismissHandler(GiftInterstitialDidDismissHandler handler)
        {
            didDismissHandler = handler;
        }

        void StatusDidUpdate(string placementKey, bool isReady)
        {
            // A placement that is not ready is logged as DidRequest, and a ready one as LoadOK.
            DebugEventLogManager.Log(isReady ? AdLogStage.LoadOK : AdLogStage.DidRequest, "interstitial " + placementKey);
        }

        void DidImpression(string platform, string placementKey, string placementId)
        {
            // The order is EventLogger, then the debug log, then the game's handler, which gets
            // the same three arguments the manager passed.
            Singleton<EventLogger>.Instance.LogInterstitialDidImpression(place, placementKey, placementId, platform);
            DebugEventLogManager.Log(AdLogStage.Impression, Describe(platform, placementKey, placementId));
            if (didImpressionHandler != null)
            {
                didImpressionHandler(platform, placementKey, placementId);
            }
        }

        void DidClick(string platform, string placementKey, string placementId)
        {
            Singleton<EventLogger>.Instance.LogDidClickInterstitial(place, placementKey, placementId, platform);
            DebugEventLogManager.Log(AdLogStage.Click, Describe(platform, placementKey, placementId));
            if (didClickHandler != null)
            {
                didClickHandler(platform, placementKey, placementId);
            }
        }

        void DidDismiss(string platform, string placementKey, string placementId)
        {
            Singleton<EventLogger>.Instance.LogDidCloseInterstitial(place, placementKey, placementId, platform);
            DebugEventLogManager.Log(AdLogStage.Close, Describe(platform, placementKey, placementId));
            if (didDismissHandler != null)
            {
                didDismissHandler(platform, placementKey, placementId);
            }
        }

        string Describe(string platform, string placementKey, string placementId)
        {
            // For example, place "home", placementKey "main", placementId "42" and platform "p1"
            // give "interstitial home main 42 p1".
            return string.Format("interstitial {0} {1} {2} {3}", place, placementKey, placementId, platform);
        }
    }
}
