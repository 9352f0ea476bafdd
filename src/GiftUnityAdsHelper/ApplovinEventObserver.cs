/*
 * Callback signature receiving a single event string.
 */
namespace GiftUnityAdsHelper {
    public delegate void ApplovinEventObserver(string ev);
}
