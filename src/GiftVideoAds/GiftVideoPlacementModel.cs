using System.Collections.Generic;

namespace GiftVideoAds
{
    /// <summary>
    /// One placement key ("global" or "negative") with its placement ids in config order.
    /// </summary>
    public class GiftVideoPlacementModel
    {
        public string placementKey;
        public List<GiftVideoPlacementIdModel> placementIdModels;

        public GiftVideoPlacementModel(string placementKey, List<GiftVideoPlacementIdModel> placementIdModels)
        {
            this.placementKey = placementKey;
            this.placementIdModels = placementIdModels;
        }
    }
}
