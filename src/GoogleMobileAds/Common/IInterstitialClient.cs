/*
 * Contract for the platform backend behind an interstitial ad: create it for an ad unit, load it
 * with a request, check IsLoaded, then show it, and destroy it when done. Five events report load
 * success or failure, opening, closing and the user leaving the app.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// The LoadAd outcome comes through OnAdLoaded or OnAdFailedToLoad rather than a return value;
    /// IsLoaded lets a caller check readiness without tracking those events.
    /// </summary>
    public interface IInterstitialClient
    {
        /// <summary>
        /// An ad request loaded successfully.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// An ad request failed to load.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// The interstitial is currently covering the iGeneric UI.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// The interstitial was closed and the user
        /// has returned to the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;
        /// The user has click on the ad and is about to return to the app
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a new interstitial ad.
        /// </summary>
        /// <param name="adUnitId">The ad unit id.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Calls the load ad method.
        /// </summary>
        /// <param name="request">Ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns true if the interstitial has been loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Displays the interstitial if it has been loaded.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroy the interstitial.
        /// </summary>
        void DestroyInterstitial();
    }
}
