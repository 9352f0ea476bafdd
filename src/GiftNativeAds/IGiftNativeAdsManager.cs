/*
 * Contract for the native ad manager. StartNativeAds receives the placement models, show and
 * dismiss calls address ads by place, and three setters attach the register, click and close
 * callbacks. Banner, big-win and card show calls return a bool; standard banner and So calls
 * return nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GiftNativeAds{
    public interface IGiftNativeAdsManager {
        void StartNativeAds(List<GiftUnityNativeAdsPlacementModel> placementModels);

        bool ShowBannerAdAtPlace(string place);

        void DismissBannerAdAtPlace(string place);

        void ShowStandardBannerAds(string place);

        void DismissStandardBannerAds(string place);

        void ShowSoAds(string place);

        bool ShowBigWinAds(int reward, string place, string adStyle, string chestStyle);

        bool ShowCardAd(string style, string place);

        void SetNativeAdsDidRegesterHandler(NativeAdsDidRegester handler);

        void SetNativeAdsDidClickHandler(NativeAdsDidClick handler);
        void SetNativeAdsDidCloseHandler(NativeAdsDidClose handler);
    }
}
