/*
 * Factory contract that hands callers the interstitial manager instance.
 */
namespace GiftInterstitialAds{
    public interface IGiftInterstitialBuilder{
        IGiftInterstitialManager InterstitialManager();
    }
}
