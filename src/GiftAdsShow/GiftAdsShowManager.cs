using GiftInterstitialAds;

namespace GiftAdsShow
{
    /// <summary>
    /// Shows the "global" interstitial at the end of a stage when one is ready. The completion always comes: true
    /// once the ad is dismissed, false at once when none was ready. No display rule reads stageIndex here.
    /// </summary>
    public class GiftAdsShowManager : Singleton<GiftAdsShowManager>
    {
        const string PlacementKey = "global";

        OnAdCompletion pendingCompletion;

        public void ShowAdAfterFinishStage(string place, int stageIndex, OnAdCompletion completion)
        {
            GiftInterstitialHelper helper = GiftInterstitialHelper.Instance;
            if (!helper.IsInterstitialReady(PlacementKey))
            {
                completion(false);
                return;
            }
            pendingCompletion = completion;
            helper.SetInterstitialDidDismissHandler(InterstitialDidDismiss);
            helper.ShowInterstitial(place, PlacementKey);
        }

        void InterstitialDidDismiss(string platform, string placementKey, string placementId)
        {
            OnAdCompletion completion = pendingCompletion;
            pendingCompletion = null;
            if (completion != null)
            {
                completion(true);
            }
        }
    }
}
