using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Supported native ad template types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Specifies a custom native ad template a.k.a native express ads.
        /// </summary>
        CustomTemplate
    }
}
