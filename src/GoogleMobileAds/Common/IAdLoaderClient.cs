/*
 * Internal native ad loader contract: LoadAd sends an AdRequest, and the two events report a
 * loaded custom template ad or a failure.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        // Raised when a custom ad template with unified assets finishes loading.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Loads a native ad.
        void LoadAd(AdRequest request);
    }
}
