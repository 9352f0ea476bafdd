namespace ChartboostSDK
{
    /// <summary>
    /// Describes the types of errors that can occur when a click error occurs.
    /// </summary>
    public enum CBClickError {
        /// <summary>
        /// UriInvalid is zero, so it is the default value.
        /// </summary>
        UriInvalid,
        UriUnrecognized,
        AgeGateFailure,
        Internal
    };
}
