/*
 * Two video status values: Ready, which is 0, or Loading.
 */
using UnityEngine;
namespace GiftVideoAds {
    public enum ZFRewardVideoStatus {
        Ready,
        Loading
    }
}
