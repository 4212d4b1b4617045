namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the gender options for targeting ad requests.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Explicit values keep the numbers stable if members are reordered.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
