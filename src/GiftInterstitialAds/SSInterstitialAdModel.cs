/*
 * Declares an empty model type in the interstitial ads namespace, with no fields and no behaviour.
 */
namespace GiftInterstitialAds
{
    public class SSInterstitialAdModel
    {
    }
}
