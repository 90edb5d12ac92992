using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // Interface for a CustomNativeTemplateAd.
    public interface ICustomNativeTemplateClient
    {
        /// <summary>Returns the id of the template used to render this ad.</summary>
        string GetTemplateId();

        /// <summary>Returns an image asset as a byte array.</summary>
        byte[] GetImageByteArray(string key);

        /// <summary>Returns a list of all available asset names.</summary>
        List<string> GetAvailableAssetNames();

        /// <summary>Returns a text asset.</summary>
        string GetText(string key);

        /// <summary>Programatically performs a click on an asset with the given assetName.</summary>
        void PerformClick(string assetName);

        /// <summary>Programatically records impression when an ad is displayed.</summary>
        /// The video asset, if any, will be paused when this function is called.
        void RecordImpression();
    }
}
