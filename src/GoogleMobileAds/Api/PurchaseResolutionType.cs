namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An enumeration of the possible resolutions to a purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is the first member, so it is the default value of this enum.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
