/// <summary>
/// 对外暴露的api接口
/// </summary>
public interface IXiEventLogger {

    void xiTrackFirstLaunch();
    void xiTrackLaunch();

    /// <summary>
    /// The price is in the currency given by currency_code, so the two must be passed together.
    /// </summary>
    void xiTrackIAPPurchase(string productId, double price, string currency_code);

    /**
     * @param platform the platform name , such as applovin , facebook etc.    Cannot be null!
     * @param placementKey cannot be null!
     * @param placementId may be null
     */
    void xiTrackNativeAdsImpression(string platform, string placementKey , string placementId);

    /**
     * @param platform the platform name , such as applovin , facebook etc.    Cannot be null!
     * @param placementKey cannot be null!
     * @param placementId may be null
     */
    void xiTrackNativeAdsClick(string platform, string placementKey , string placementId);
    /**
     * @param platform the platform name , such as applovin , facebook etc.    Cannot be null!
     * @param placementKey cannot be null!
     * @param placementId may be null
     */
    void xiTrackInterstitialImpression(string platform, string placementKey , string placementId);

    /**
     * @param platform the platform name , such as applovin , facebook etc.    Cannot be null!
     * @param placementKey cannot be null!
     * @param placementId may be null
     */
    void xiTrackWatchingVideo(string platform, string placementKey , string placementId);

    /// <summary>
    /// Takes up to three key/value pairs, matched by position. Unused pairs stay null, so
    /// implementations must skip null keys.
    /// </summary>
    void xiTrackBehavior(string eventName , string key1 = null, string value1 = null, string key2 = null, string value2 = null, string key3 = null, string value3 = null);
}
