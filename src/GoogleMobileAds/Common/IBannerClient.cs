/*
 * Internal contract for a banner implementation. One overload creates the view at an AdPosition
 * anchor and the other at pixel coordinates, both with an ad unit ID and AdSize; LoadAd sends an
 * AdRequest, and the loaded or failed event reports the outcome.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Show, Hide and Destroy act on the created view, while the opening, closed and leaving events
    /// follow the user's interaction with the ad.
    /// </summary>
    internal interface IBannerClient
    {
        // Raised when the banner loaded an ad successfully.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad operation has failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised after an ad is loaded and the user initiated an action that produced an
        // intent to launch a different view on top of the app's view.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when an ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a banner view at arbitrary pixel coordinates.
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the banner ad.
        void ShowBannerView();

        // Hides the banner ad.
        void HideBannerView();

        // Destroys the banner ad.
        void DestroyBannerView();
    }
}
