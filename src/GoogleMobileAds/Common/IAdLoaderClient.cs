/*
 * Declares the contract for a native ad loader: a request goes in through LoadAd, and the result
 * comes back through one of its two events.
 */
using GoogleMobileAds.Api;

using System;

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        /// <summary> Occurs when an ad has failed to load. </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        /// <summary> Occurs when a custom native ad has loaded. </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        /// <summary> Gets an ad loader to make the loader request. </summary>
        void LoadAd(AdRequest request);
    }
}
