namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines common methods for the mobile ads client.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Call to initialize the mobile ads SDK from Unity.
        /// </summary>
        /// <param name="appId">Application id from the AdMob backend.</param>
        void Initialize(string appId);
    }
}
