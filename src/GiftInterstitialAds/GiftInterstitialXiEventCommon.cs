/*
 * Declares interstitial logging callbacks for request, fill, fill failure, impression and click;
 * each takes platform, placement key and placement id.
 */
namespace GiftInterstitialAds {
	public delegate void GiftInterstitialAdRequestXiEventLogger(
		string platform, 
		string placementKey,
		string placementId);

	public delegate void GiftInterstitialAdFillOKXiEventLogger(
		string platform, 
		string placementKey,
		string placementId);

	/// <summary>
	/// Only the fill-failure logger adds error code and error message strings.
	/// </summary>
	public delegate void GiftInterstitialAdFillFailXiEventLogger(
		string platform, 
		string placementKey,
		string placementId,
		string errorcode, 
		string errormsg);

	public delegate void GiftInterstitialAdImpressionXiEventLogger(
		string platform, 
		string placementKey,
		string placementId);

	public delegate void GiftInterstitialAdClickXiEventLogger(
		string platform, 
		string placementKey,
		string placementId);
}
