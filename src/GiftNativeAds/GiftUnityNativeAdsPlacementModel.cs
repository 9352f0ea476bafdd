/*
 * Declares an empty placement model type in the native ads namespace, with no fields and no
 * behaviour.
 */
namespace GiftNativeAds
{
    public class GiftUnityNativeAdsPlacementModel
    {
    }
}
