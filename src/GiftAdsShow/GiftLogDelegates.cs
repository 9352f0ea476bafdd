/*
 * Declares a logging callback taking three strings and a completion callback taking a flag.
 */
namespace GiftAdsShow {
    public delegate void LogNetworkEvent(string eventName, string parameter, string value);

    public delegate void OnAdCompletion(bool success);
}
