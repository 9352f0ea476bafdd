/*
 * Native ad platforms and image-load bit flags; All equals 3.
 */
namespace GiftNativeAds{
	public enum GiftUnityNativeAdsPlatform{
		fb_an = 0,
		admob = 1,
		count = 2
	}

	public enum GiftUnityNativeAdsLoadImageOption{
		None = 0,
		Icon = 1,
		Cover = 2,
		All = Icon | Cover
	}
}
