using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Native client interface for Custom Native Templates.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template id.
        string GetTemplateId();

        // Returns the image for a given asset from a Custom Native Template Ad.
        byte[] GetImageByteArray(string key);

        // Returns the asset names from a Custom Native Template Ad.
        List<string> GetAvailableAssetNames();

        // Returns the string for a given asset from a Custom Native Template Ad.
        string GetText(string key);

        // Performs the click action of a given asset from a Custom Native Template Ad.
        void PerformClick(string assetName);

        // Records the impression.
        void RecordImpression();
    }
}
