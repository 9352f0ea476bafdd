/*
 * Kinds of native ad placements, numbered from 1 rather than 0.
 */
namespace GiftNativeAds {
    
    public enum GiftNativeAdsType {
        So = 1,
        Banner = 2,
        StandardBanner = 3,
        BigWin = 4,
        CardAds = 5,
    }
}
