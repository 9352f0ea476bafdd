/*
 * Logging stages of an ad, from request through close, plus DEBUG.
 */
namespace GiftUnityAdsHelper {
    public enum AdLogStage {
        WillRequest = 0,
        DidRequest = 1,
        LoadOK = 2,
        LoadFailed = 3,
        PlayOK = 4,
        PlayFailed = 5,
        Impression = 6,
        Click = 7,
        Close = 8,
        DEBUG = 9,
    }
}
