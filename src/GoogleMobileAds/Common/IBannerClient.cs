/*
 * Declares the platform-neutral contract for a banner ad. A caller first creates the view with one
 * of two overloads: one anchors it to an AdPosition, and the other places it at pixel coordinates.
 * The caller then passes a request to LoadAd and uses show, hide and destroy to control the view.
 * Load results and user interaction come back only through the five events, so callers subscribe
 * before loading.
 */
using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// As an interface it holds no state, so ordering rules such as creating the view before
    /// loading belong to each implementing class.
    /// </summary>
    public interface IBannerClient
    {
        /// <summary>
        /// Occurs when an ad is received.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an ad has failed to load asynchronously.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when an ad opens an overlay that covers the screen.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when an ad has closed, that is, when the user's interaction with overlay
        /// has completed.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when a user click on an ad causes the user to leave the application.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Create a banner with an AdPosition enum.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Create a banner with an abritrary x/y coordinate.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Request a new ad for the banner view.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// This show the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// This hides the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// This removes the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
