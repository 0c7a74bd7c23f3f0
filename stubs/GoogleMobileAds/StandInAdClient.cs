/*
 * Stand-in for the ad network behind the Google Mobile Ads plug-in (not its code): one client for
 * banners and interstitials. A load completes at once and raises OnAdLoaded; showing and hiding
 * print what they do.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public class StandInAdClient : IBannerClient, IInterstitialClient
    {
        readonly string kind;
        string where = string.Empty;
        bool loaded;

        public StandInAdClient(string kind)
        {
            this.kind = kind;
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            where = " at " + position;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, int x, int y)
        {
        }

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        /// <summary>
        /// Every load here succeeds, and OnAdFailedToLoad, OnAdOpening, OnAdClosed and
        /// OnAdLeavingApplication are never raised; a real ad network may fail to fill and raises
        /// those as ads open and close.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            Debug.Log("Ad requested: " + kind + where);
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Debug.Log("Ad shown: " + kind + where);
        }

        public void ShowInterstitial()
        {
            Debug.Log("Ad shown: " + kind);
        }

        public void HideBannerView()
        {
            Debug.Log("Ad hidden: " + kind);
        }

        public void DestroyBannerView()
        {
            loaded = false;
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
