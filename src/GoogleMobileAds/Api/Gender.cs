namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender used when a publisher adds gender targeting to their AdRequest.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is the first member and therefore the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
