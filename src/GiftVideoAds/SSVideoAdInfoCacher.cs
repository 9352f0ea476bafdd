/*
 * Callbacks for reading a cached ready video ad and for saving one, reporting a cap limit.
 */
using UnityEngine;
namespace GiftVideoAds {
    public delegate void GetReadyVideoAdModelFromCacheCenterWithPlacementKeyBlock (SSVideoAdModel videoAdModel, bool cacheStillAvailable);
    public delegate void SaveReadyVideoAdToCacheBlock (bool capLimited);
}
