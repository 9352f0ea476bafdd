/*
 * Factory contract that supplies the video ad manager instance.
 */
using UnityEngine;
namespace GiftVideoAds {
    public interface IGiftVideoAdsManagerBuilder {
        IGiftVideoAdsManager VideoManager();
    }
}
