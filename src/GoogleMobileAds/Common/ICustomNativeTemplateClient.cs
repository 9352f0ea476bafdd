using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface is required to mock Native Express (a.k.a custom native) ads for unit tests.
    public interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Image and text assets are fetched by key; GetAvailableAssetNames lists the names.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
