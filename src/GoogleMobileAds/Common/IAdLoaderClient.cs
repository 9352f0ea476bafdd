using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to mock AdLoader for unit tests.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Results arrive through these events after LoadAd, which returns nothing.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
