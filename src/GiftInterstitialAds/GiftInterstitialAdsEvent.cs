/*
 * Declares a logger taking an event name and two key-value string pairs.
 */
namespace GiftInterstitialAds {
    public delegate void GiftInterstitialAdsEventLogger(
        string eventname, 
        string key1,
        string value1,
        string key2,
        string value2);
}
