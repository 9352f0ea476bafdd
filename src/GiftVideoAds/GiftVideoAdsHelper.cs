using GiftUnityAdsHelper;

namespace GiftVideoAds
{
    /// <summary>
    /// The game's access to video ads, over the manager that the builder handed in by SetBuilder gives; without one
    /// nothing starts.
    /// </summary>
    public class GiftVideoAdsHelper : Singleton<GiftVideoAdsHelper>
    {
        IGiftVideoAdsManager manager;

        public void SetBuilder(IGiftVideoAdsManagerBuilder builder)
        {
            manager = builder == null ? null : builder.VideoManager();
            if (manager != null)
            {
                manager.AddVideoStatusUpdatingObserver(StatusDidUpdate);
            }
        }

        public void StartVideo(GiftVideoInitializationModel model)
        {
            if (manager != null)
            {
                manager.StartVideo(model);
            }
        }

        void StatusDidUpdate(string placementKey, bool isReady)
        {
            DebugEventLogManager.Log(isReady ? AdLogStage.LoadOK : AdLogStage.DidRequest, "video " + placementKey);
        }
    }
}
