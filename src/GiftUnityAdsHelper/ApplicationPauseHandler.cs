/*
 * Callback signature receiving a single pause status flag.
 */
namespace GiftUnityAdsHelper {
    public delegate void ApplicationPauseHandler(bool pauseStatus);
}
