namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumerates a list of native ad types.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// A native ad defined by the developer and not the AdMob Backend.
        /// </summary>
        CustomTemplate,
    }
}
