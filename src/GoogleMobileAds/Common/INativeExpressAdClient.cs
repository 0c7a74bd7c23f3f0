using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
/// <summary>
    /// Defines common methods for a native express ad.
    /// </summary>
    public interface INativeExpressAdClient
    {
        /// <summary>
        /// An ad request loaded successfully.
        /// </summary>
        event System.EventHandler<System.EventArgs> OnAdLoaded;

        /// <summary>
        /// An ad request failed to load.
        /// </summary>
        event System.EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// The banner was clicked.
        /// </summary>
        event System.EventHandler<System.EventArgs> OnAdOpening;

        /// <summary>
        /// The user returned from the app after a click starts an Intent.
        /// </summary>
        event System.EventHandler<System.EventArgs> OnAdClosed;

        /// The user has click on the ad and is about to return to the app.
        event System.EventHandler<System.EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a native express ad view.
        /// </summary>
        /// <param name="adUnitId">Ad unit ID.</param>
        /// <param name="adSize">Ad size.</param>
        /// <param name="position">Position.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates a native express ad view.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Calls the load ad method.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Show the native express ad view ad.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hide the native express ad view ad.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroy the native express ad view.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
