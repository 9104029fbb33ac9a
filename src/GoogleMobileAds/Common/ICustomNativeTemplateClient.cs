namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    // Interface for a Native Custom Template Ad client that wraps the iOS and Android
    // native client objects.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template identifier for this custom template ad.
        string GetTemplateId();

        // Returns the image bytes of the asset indexed by the passed in key.
        byte[] GetImageByteArray(string key);

        // Returns a list of the available assets on the Native Ad. These correspond to
        // the keys available in GetImageByteArray(), GetText(), and PerformClick().
        List<string> GetAvailableAssetNames();

        // Returns the text string associated with the key that was passed.
        string GetText(string key);

        // Performs the click action that is associated with the key that was passed.
        void PerformClick(string assetName);

        // Records the impression.
        void RecordImpression();
    }
}
