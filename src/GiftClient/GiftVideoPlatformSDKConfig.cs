/*
 * JSON-mapped shapes for configuring video ad networks. GiftVideoPlatformSDKConfig has one entry
 * for each of thirteen named networks, and each entry holds ids, keys, two behavior flags, a retry
 * interval and a maximum failure count. Placement lists are split into global and negative sets.
 * The management model pairs a per-placement cache count with a request window size.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GiftClient;


namespace GiftClient{
  public class GiftVideoPlatformSDKConfig{
  	public GiftVideoSingleSDKConfig vungle;
  	public GiftVideoSingleSDKConfig unity;
  	public GiftVideoSingleSDKConfig adcolony;
  	public GiftVideoSingleSDKConfig yeahmobi;
  	public GiftVideoSingleSDKConfig apponboard;
  	public GiftVideoSingleSDKConfig mopub;
  	public GiftVideoSingleSDKConfig mobvista;
  	public GiftVideoSingleSDKConfig ironsource;
  	public GiftVideoSingleSDKConfig applovin;
  	public GiftVideoSingleSDKConfig appnext;
  	public GiftVideoSingleSDKConfig facebook;
  	public GiftVideoSingleSDKConfig admob;
  	public GiftVideoSingleSDKConfig chartboost;
  }
  /// <summary>
  /// One shared shape serves every network, so fields that a given network does not use simply stay
  /// at their defaults.
  /// </summary>
  public class GiftVideoSingleSDKConfig{
    public string app_id;
    public string api_key;
    public bool mvSDKDidStartByNativeAd;
    public bool yeahmobiUseRewardVideo;
    public double placement_id_failure_retry_interval;
    public int placement_id_max_failure_count;
  }


  public class GiftVideoPlacementConfig{
  	public List<string> global; 
  	public List<string> negative;
  }

  /// <summary>
  /// Marked Serializable so that Unity's serializer can handle these two models, unlike the
  /// unmarked classes above.
  /// </summary>
  [Serializable]
  public class GiftVideoManagementCacheConfigModel
  {
    public int global;
  }

  [Serializable]
  public class GiftVideoManagementConfigModel{
    public GiftVideoManagementCacheConfigModel placement_cache_count;
    public int request_window_slide;
  }
}
