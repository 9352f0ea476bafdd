/*
 * Callback, internal by default, reporting whether saving a ready interstitial succeeded.
 */
namespace GiftInterstitialAds
{
    delegate void SaveReadyInterstitialAdSuccessBlock(bool succeed);
}
