/*
 * Internal contract for a native express ad view, with members parallel to the banner client. One
 * overload places the view at an AdPosition anchor and the other at pixel coordinates, each with
 * an ad unit ID and AdSize; LoadAd sends an AdRequest, and the loaded or failed event reports the
 * outcome.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Show, Hide and Destroy act on the created view, while the opening, closed and leaving events
    /// follow user interaction with the ad.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Raised when the ad loaded an ad successfully.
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

        // Creates a native express ad view.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Creates a native express ad view at arbitrary pixel coordinates.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        // Loads an ad.
        void LoadAd(AdRequest request);

        // Shows the native express ad.
        void ShowNativeExpressAdView();

        // Hides the native express ad.
        void HideNativeExpressAdView();

        // Destroys the native express ad.
        void DestroyNativeExpressAdView();
    }
}
