/*
 * Declares the click callback taking platform, placement key and placement id.
 */
namespace GiftInterstitialAds {
	public delegate void GiftInterstitialDidClickHandler(string platform, string placementKey, string placementId);
}
