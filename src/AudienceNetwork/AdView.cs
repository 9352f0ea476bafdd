namespace AudienceNetwork
{
    using UnityEngine;

    /// <summary>
    ///   <para>Callbacks of the FBAdView.</para>
    /// </summary>
    public delegate void FBAdViewBridgeCallback();

    /// <summary>
    ///   <para>Custom callback of the FBAdView with error.</para>
    /// </summary>
    /// <param name="error">The error.</param>
    public delegate void FBAdViewBridgeErrorCallback(string error);

    /// <summary>
    ///   <para>Sizes of the banner.</para>
    /// </summary>
    public enum AdSize
    {
        /// <summary>
        ///   <para>The standard banner with size 320x50.</para>
        /// </summary>
        BANNER_HEIGHT_50 = 0,
        /// <summary>
        ///   <para>The banner with size 320x90.</para>
        /// </summary>
        BANNER_HEIGHT_90 = 1,
        /// <summary>
        ///   <para>The rectangle banner with size 300x250.</para>
        /// </summary>
        RECTANGLE_HEIGHT_250 = 2,
    }

    /// <summary>
    ///   <para>Positions of the banner on the screen.</para>
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        ///   <para>Fix the banner postion on the specific custom position.</para>
        /// </summary>
        CUSTOM = 0,
        /// <summary>
        ///   <para>Fix the banner to the top of the screen.</para>
        /// </summary>
        TOP = 1,
        /// <summary>
        ///   <para>Fix the banner to the bottom of the screen.</para>
        /// </summary>
        BOTTOM = 2,
    }

    /// <summary>
    /// Internal form of FBAdViewBridgeCallback that adds an int uniqueId, so one handler can tell
    /// which ad view an event belongs to.
    /// </summary>
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);

    /// <summary>
    /// Same as FBAdViewBridgeExternalCallback plus the error text, matching the argument of
    /// FBAdViewBridgeErrorCallback.
    /// </summary>
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
}
