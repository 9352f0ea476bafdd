namespace GiftVideoAds
{
    /// <summary>
    /// The remote video sdk_config read back through JSON; no network SDK is started here, so no member is read.
    /// </summary>
    public class GiftVideoInitializationSDKModels
    {
    }
}
