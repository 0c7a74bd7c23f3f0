/*
 * Keeps one persistent ads object across scenes. The first instance starts the Facebook SDK,
 * survives scene loads and requests a bottom banner and an interstitial at Start, while later
 * copies destroy themselves in Awake. The banner is shown as soon as it finishes loading.
 * ShowInterstitial is throttled to one attempt per 45 seconds and requests a fresh interstitial
 * after every attempt, so a new ad is loading for the next call.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Facebook.Unity;

public class ShowAdmob : MonoBehaviour
{

    BannerView bannerView;
    InterstitialAd interstitial;
    private string adUnitID = "YOUR_BANNER_AD_UNIT_ID";
    private string interUnitID = "YOUR_INTERSTITIAL_AD_UNIT_ID";

    private static ShowAdmob mInstance = null;
    private float timecallshowinter = 0;
    /// <summary>
    /// Falls back to a scene search when read before any Awake has run, and returns null if no
    /// ShowAdmob exists.
    /// </summary>
    public static ShowAdmob Instance
    {
        get
        {

            if (mInstance == null)
            {

                mInstance = FindObjectOfType(typeof(ShowAdmob)) as ShowAdmob;
            }

            return mInstance;
        }
    }

    void Awake()
    {
        if (mInstance)
        {
            Destroy(gameObject);
        }
        else
        {
            mInstance = this;

            timecallshowinter = Time.time;

            if (!FB.IsInitialized)
            {
                FB.Init(OnInitComplete, OnHideUnity);
            }
            else
            {
                FB.ActivateApp();
            }
            DontDestroyOnLoad(gameObject);
        }

    }

    void OnInitComplete()
    {
       
    }


    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("OnHideUnity");
    }
    

    public void SetAdmobGoogle()
    {
        RequestBanner();
        RequestInterstitial();
    }
    void Start()
    {
        SetAdmobGoogle();
    }

    void Update()
    {

    }
    private void RequestBanner()
    {
        bannerView = new BannerView(adUnitID, AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += this.HandleAdLoaded;
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
    public void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interUnitID);
        interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        interstitial.LoadAd(createAdRequest());
    }
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
    }
    public void hideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
    public void showBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }
    public void ShowInterstitial()
    {
        // The time of the last attempt is seeded in Awake. With the last attempt at 30 s, a call
        // at 60 s returns (30 < 45) but one at 80 s proceeds. A seed of exactly 0 skips the first
        // check.
        if (timecallshowinter > 0f && (Time.time - timecallshowinter) < 45f)
            return;

        // The stamp moves even when no ad is ready, so a failed attempt also starts a new
        // 45-second wait.
        timecallshowinter = Time.time;

        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
            print("Interstitial is not ready yet.");
            RequestInterstitial();
        }
    }

    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        showBanner();
        print("HandleAdLoaded event received.");
    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");

    }

}
