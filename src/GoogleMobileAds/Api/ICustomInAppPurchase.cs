namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A custom in-app purchase returned in the
    /// <c>ICustomInAppPurchaseNotification</c> callback.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID for the product.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Record the resolution for this purchase.
        /// The must be called in order to inform the Google Mobile Ads SDK that the
        /// resolution was successfully handled.
        /// </summary>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
