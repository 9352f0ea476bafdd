using System.Collections.Generic;
using GiftClient;

namespace GiftVideoAds
{
    /// <summary>
    /// What GiftVideoAdConfigConvert makes of the remote video config, for IGiftVideoAdsManager.StartVideo.
    /// </summary>
    public class GiftVideoInitializationModel
    {
        public GiftVideoInitializationSDKModels SDKs;
        public List<GiftVideoPlacementModel> placementModels;
        public GiftVideoManagementConfigModel management_config;
    }
}
