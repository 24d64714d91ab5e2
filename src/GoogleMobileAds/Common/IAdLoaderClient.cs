/*
 * Internal contract for loading ads: LoadAd takes an AdRequest, and the result arrives through a
 * failure event or a custom-native-template-loaded event.
 */
namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    // The client that talks to GMA.

    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
