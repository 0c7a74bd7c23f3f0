/*
 * Stand-in for the Google Mobile Ads plug-in's API classes beside the files in src/GoogleMobileAds
 * (not the plug-in's code). BannerView and InterstitialAd work through src's IBannerClient and
 * IInterstitialClient, implemented by StandInAdClient.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly IBannerClient client = new StandInAdClient("banner");

        public event EventHandler<EventArgs> OnAdLoaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client.CreateBannerView(adUnitId, adSize, position);
            client.OnAdLoaded += (sender, args) => OnAdLoaded?.Invoke(this, args);
        }

        /// <summary>
        /// LoadAd here finishes before it returns and raises OnAdLoaded at once, while the plug-in
        /// loads over the network and raises it later, or reports a failure.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public void Show()
        {
            client.ShowBannerView();
        }

        public void Hide()
        {
            client.HideBannerView();
        }
    }

    public class InterstitialAd
    {
        readonly IInterstitialClient client = new StandInAdClient("interstitial");

        public event EventHandler<EventArgs> OnAdLoaded;

        public InterstitialAd(string adUnitId)
        {
            client.CreateInterstitialAd(adUnitId);
            client.OnAdLoaded += (sender, args) => OnAdLoaded?.Invoke(this, args);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }
    }
}
