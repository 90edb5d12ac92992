/*
 * Declares the contract for a full-screen interstitial ad. The expected sequence is: create it
 * with an ad unit id, load a request, check IsLoaded, then show it and finally destroy it. Load
 * success or failure, opening, closing and leaving the app are reported only through the events.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Has no members with bodies, so every platform-specific ad client supplies the behaviour
    /// behind this same call sequence.
    /// </summary>
    public interface IInterstitialClient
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
        /// Create an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Load an interstitial ad.
        /// </summary>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determine whether or not the interstitial has loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Show the loaded interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
