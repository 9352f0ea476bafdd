namespace ChartboostSDK
{
    /// <summary>
    /// Possible states for Chartboost mediation depending on the GDPR configuration of the publisher’s app
    /// </summary>
    public enum CBPIDataUseConsent
    {
        /// <summary>
        /// Not important. The app is neither subject to GDPR nor this flag has been passed to Chartboost.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// GDPR applies. Vendor ConsentModeInterface is asking to remove personal data from outgoing advertising requests.
        /// </summary>
        NoBehavioral = 0,

        /// <summary>
        /// GDPR applies. Vendor ConsentModeInterface is asking to include personal data in outgoing advertising requests.
        /// </summary>
        YesBehavioral = 1
    }
}
