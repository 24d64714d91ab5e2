namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of native ad to request.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// This is the only native ad type this enum defines.
        /// </summary>
        CustomTemplate
    }
}
