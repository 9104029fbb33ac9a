namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines values for specifying user gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Specifies unknown gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Specifies male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Specifies female gender.
        /// </summary>
        Female = 2
    }
}
