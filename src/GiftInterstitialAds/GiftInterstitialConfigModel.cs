using System.Collections.Generic;

namespace GiftInterstitialAds
{
    /// <summary>
    /// The remote interstitial config (GiftInterstitialAdsConfig) read back through JSON: each placement key
    /// ("global", ...) maps to its "source#placementId#weight" entries.
    /// </summary>
    public class GiftInterstitialConfigModel
    {
        public Dictionary<string, List<string>> placement_config;
    }
}
