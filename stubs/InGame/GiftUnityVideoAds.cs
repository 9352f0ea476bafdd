// Stand-in for the video ad networks of the `Unity` builder type (GiftVideoBuilderType.Unity): each placement key with
// a placement id has a video one second (simulated time) after the start and after each play; playing it reports
// will-play at once and a rewarded finish a second later.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GiftVideoAds
{
    public class GiftUnityVideoAdsManagerBuilder : IGiftVideoAdsManagerBuilder
    {
        GiftUnityVideoAdsManager manager;

        public IGiftVideoAdsManager VideoManager()
        {
            if (manager == null)
            {
                GameObject go = new GameObject("GiftUnityVideoAdsManager");
                Object.DontDestroyOnLoad(go);
                manager = go.AddComponent<GiftUnityVideoAdsManager>();
            }
            return manager;
        }
    }

    public class GiftUnityVideoAdsManager : StandInAdNetwork, IGiftVideoAdsManager
    {
        // Placement key -> its first placement id.
        readonly Dictionary<string, GiftVideoPlacementIdModel> placements = new Dictionary<string, GiftVideoPlacementIdModel>();

        GiftVideoStatusDidUpdateHandler statusObservers;
        GiftVideoWillPlayHandler willPlay;
        GiftVideoDidFinishHandler didFinish;

        protected override string Kind { get { return "video"; } }

        public void AddVideoStatusUpdatingObserver(GiftVideoStatusDidUpdateHandler handler) { statusObservers += handler; }
        public void RemoveVideoStatusUpdatingObserver(GiftVideoStatusDidUpdateHandler handler) { statusObservers -= handler; }
        public void SetVideoWillPlayHandler(GiftVideoWillPlayHandler handler) { willPlay = handler; }
        public void SetVideoDidFinishHandler(GiftVideoDidFinishHandler handler) { didFinish = handler; }

        public void StartVideo(GiftVideoInitializationModel model)
        {
            foreach (GiftVideoPlacementModel placement in model.placementModels)
            {
                if (placement.placementIdModels.Count > 0 && StartPlacement(placement.placementKey))
                {
                    placements[placement.placementKey] = placement.placementIdModels[0];
                }
            }
        }

        public void PlayVideo(string place, string placementKey)
        {
            Show(place, placementKey, Play(placementKey));
        }

        public bool IsVideoReady(string placementKey)
        {
            return IsReady(placementKey);
        }

        IEnumerator Play(string placementKey)
        {
            GiftVideoPlacementIdModel id = placements[placementKey];
            if (willPlay != null)
            {
                willPlay(id.platform, id.placementId, null);
            }
            yield return new WaitForSeconds(Seconds);
            if (didFinish != null)
            {
                didFinish(id.platform, id.placementId, true);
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
