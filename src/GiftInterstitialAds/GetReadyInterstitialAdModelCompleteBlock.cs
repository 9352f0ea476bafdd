/*
 * Declares the internal callback that receives one SSInterstitialAdModel.
 */
namespace GiftInterstitialAds {
	internal delegate void GetReadyInterstitialAdModelCompleteBlock(SSInterstitialAdModel interstitialAdModel);
}
