/*
 * Video ad platforms numbered 0 to 15; count is 16, which equals the number of platforms and is
 * not one itself.
 */
namespace GiftVideoAds {
    public enum GiftVideoAdType {
        vungle = 0,
        applovin = 1,
        adcolony = 2,
        ironsource = 3,
        nativex = 4,
        fyber = 5,
        mobvista = 6,
        appnext = 7,
        unity = 8,
        yeahmob = 9,
        apponboard = 10,
        mobpub = 11,
        admob = 12,
        fb_an = 13,
        chartboost = 14,
        tapjoy = 15,
        count = 16
    }
}
