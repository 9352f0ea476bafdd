namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Specifies an unknown gender. Requests will not include gender
        /// targeting.
        /// </summary>
        Unknown,

        /// <summary>
        /// Specifies to include the male gender in ad requests.
        /// </summary>
        Male,

        /// <summary>
        /// Specifies to include the female gender in ad requests.
        /// </summary>
        Female,
    }
}
