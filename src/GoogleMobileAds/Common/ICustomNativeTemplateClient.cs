using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines common functionality for a custom native ad template.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        /// <summary>
        /// Gets the template id.
        /// </summary>
        /// <returns>The template id.</returns>
        string GetTemplateId();

        /// <summary>
        /// Get the image asset.
        /// </summary>
        /// <returns>Byte array representing the image</returns>
        /// <param name="key">The name of the image asset.</param>
        byte[] GetImageByteArray(string key);

        /// <summary>
        /// Get all available asset names of your custom ad
        /// </summary>
        /// <returns>The available asset names for the ad template</returns>
        List<string> GetAvailableAssetNames();

        /// <summary>
        /// Get the string for the given key. The key comes from the list of
        /// most recently requested assets, plus "templateID".
        /// </summary>
        /// <param name="key">Name of the asset to retrieve.</param>
        string GetText(string key);

        /// <summary>
        /// Call this when you want the MobileAds mediation pipeline to process
        /// this click.
        /// </summary>
        /// <param name="assetName">The asset key which was clicked.</param>
        void PerformClick(string assetName);

        /// <summary>
        /// Call this once when you want the MobileAds mediation pipeline
        /// to record this impression. This must only be called once.
        /// </summary>
        void RecordImpression();
    }
}
