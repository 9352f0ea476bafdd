namespace AudienceNetwork
{
	/// <summary>
	///   <para>Callbacks of the FBNativeAd.</para>
	/// </summary>
	public delegate void FBNativeAdBridgeCallback();

	/// <summary>
	///   <para>Custom callback of the FBNativeAd with error.</para>
	/// </summary>
	/// <param name="error">The error.</param>
	public delegate void FBNativeAdBridgeErrorCallback(string error);

	/// <summary>
	/// As with the other ad kinds, uniqueId tells which native ad instance an internal event
	/// belongs to.
	/// </summary>
	internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);

	internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);

	/// <summary>
	///   <para>Native ad types.</para>
	/// </summary>
	internal enum NativeAdType
	{
		NativeAd = 0,
		NativeBannerAd = 1,
	}
}
