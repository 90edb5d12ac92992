/*
 * Declares the contract for a native express ad view. It follows the same lifecycle as a banner:
 * create the view at an AdPosition or at x/y coordinates, pass a request to LoadAd, then show or
 * hide it, and destroy it when done. Results arrive through the same five events as the banner and
 * interstitial clients, so code handling those events can be shared across ad types. One view
 * object is used for each ad, and a destroyed view is never reused.
 */
using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Because both create overloads reset an existing view, a caller can move or resize the view
    /// by calling create again instead of destroying it first.
    /// </summary>
    public interface INativeExpressAdClient
    {
        /// <summary>
        /// Occurs when an ad is received.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an ad has failed to load.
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

        /// <summary>Creates a custom native express ad view.
        /// If the custom native express ad view has already been created, the view
        /// will reset with a new size and position.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>Creates a custom native express ad view at the specified X and Y coordinates.
        /// If the custom native express ad view has already been created, the view will reset
        /// with a new size and position.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>Loads an ad.</summary>
        /// Only one ad can be loaded per NativeExpressAdview object. Create a
        /// new NativeExpressAdView object for each ad unit.
        void LoadAd(AdRequest request);

        /// <summary>Shows the native express ad view.
        /// By default, the ad is hidden when constructed.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>Hides the native express ad view.
        /// By default, the ad is hidden when constructed.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>Flags the view to be destroyed on the next opportunity.</summary>
        /// This will remove the view from display if it is visible.
        /// NativeExpressAdView cannot be reused after it is destroyed.
        /// A new NativeExpressAdView object should be created per instance.
        void DestroyNativeExpressAdView();
    }
}
