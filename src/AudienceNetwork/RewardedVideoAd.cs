namespace AudienceNetwork
{
    using UnityEngine;

    /// <summary>
    ///   <para>Callbacks of the FBRewardedVideoAd.</para>
    /// </summary>
    public delegate void FBRewardedVideoAdBridgeCallback();

    /// <summary>
    ///   <para>Custom callback of the FBRewardedVideoAd with error.</para>
    /// </summary>
    /// <param name="error">The error.</param>
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    /// <summary>
    /// Internal form with an int uniqueId that identifies which rewarded video ad the event
    /// concerns.
    /// </summary>
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
}
