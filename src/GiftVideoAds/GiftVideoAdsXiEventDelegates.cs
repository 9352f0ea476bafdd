/*
 * Event-logging callbacks for each video ad stage, per platform and placement. They are joined by
 * mediation-level request and fill hooks and by a generic two-pair logger.
 */
namespace GiftVideoAds {
    public delegate void GiftVideoAdRequestXiEventLogger(string platform, string placementKey, string placementId);
    public delegate void GiftVideoAdFillOKXiEventLogger(string platform, string placementKey, string placementId);
    public delegate void GiftVideoAdFillFailXiEventLogger(string platform, string placementKey, string placementId, string errorcode, string errormsg);
    public delegate void GiftVideoAdImpressionXiEventLogger(string platform, string placementKey, string placementId);
    public delegate void GiftVideoAdClickXiEventLogger(string platform, string placementKey, string placementId);

    /// <summary>
    /// Mediation-level hooks take no arguments, unlike the per-platform loggers above.
    /// </summary>
    public delegate void GiftVideoAdMediationRequestXiEventLogger();
    public delegate void GiftVideoAdMediationFillXiEventLogger();


    /// <summary>
    /// Generic logger taking an event name and two key/value pairs.
    /// </summary>
    public delegate void GiftVideoAdsEventLogger(string eventname, string key1, string value1, string key2, string value2);
}
