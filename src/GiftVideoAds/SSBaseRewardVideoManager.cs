/*
 * Per-platform video adapter exposing CanLoad, Load and Play per placement, and reporting events
 * through videoDelegate.
 */
using UnityEngine;
namespace GiftVideoAds {
    public interface SSBaseRewardVideoManager {
        IZFRewardVideoManager videoDelegate { get; set; }
        GiftVideoAdType platformName { get; }
        bool CanLoad(string placement);
        void Load(string placement);
        void Play(string placement);
    }
}
