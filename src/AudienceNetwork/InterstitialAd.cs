namespace AudienceNetwork
{
    using UnityEngine;

    /// <summary>
    ///   <para>Callbacks of the FBInterstitialAd.</para>
    /// </summary>
    public delegate void FBInterstitialAdBridgeCallback();

    /// <summary>
    ///   <para>Custom callback of the FBInterstitialAd with error.</para>
    /// </summary>
    /// <param name="error">The error.</param>
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    /// <summary>
    /// Internal form with an int uniqueId that identifies which interstitial ad the event concerns.
    /// </summary>
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
}
