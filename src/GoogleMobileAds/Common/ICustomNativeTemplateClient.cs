using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Assets are looked up by string name. The names from GetAvailableAssetNames are the keys for
    /// GetText, GetImageByteArray and PerformClick.
    /// </summary>
    public interface ICustomNativeTemplateClient
    {
        // Returns the template ID.
        string GetTemplateId();

        // Returns an array representing the image. Caller needs to parse it and create an Image.
        byte[] GetImageByteArray(string key);

        // Returns all asset names in a list format.
        List<string> GetAvailableAssetNames();

        // Returns the string value that is mapped to the key.
        string GetText(string key);

        // Tells Google Mobile Ads SDK that a click happened on the specified asset.
        void PerformClick(string assetName);

        // Tells Google Mobile Ads SDK that this native ad was displayed to the user.
        void RecordImpression();
    }
}
