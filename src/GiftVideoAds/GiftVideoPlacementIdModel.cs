namespace GiftVideoAds
{
    /// <summary>
    /// One "source#placementId#weight" entry of the video config; failureCount starts at 0.
    /// </summary>
    public class GiftVideoPlacementIdModel
    {
        public GiftVideoAdType platform;
        public string placementId;
        public int weight;
        public int failureCount;

        public GiftVideoPlacementIdModel(GiftVideoAdType platform, string placementId, int weight, int failureCount)
        {
            this.platform = platform;
            this.placementId = placementId;
            this.weight = weight;
            this.failureCount = failureCount;
        }
    }
}
