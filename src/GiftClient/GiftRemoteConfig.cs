/*
 * Describes the remote-config tree returned by login as GiftRemoteConfig. It covers ad display
 * rules per place, native, video and interstitial ad settings, feature switches, in-app purchase
 * items, and bonus and miscellaneous values. These classes have no behavior, only fields, so
 * anything left unset keeps the C# default: null for objects, zero or false for values. The
 * exception is save_life_times, which starts at 2.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GiftClient
{
	public class GiftAdDisplayPlaceConfig
	{
		public bool enable;
		/// <summary>
		/// This is the namespace-level EffectRequirementConfig, with day and level. It differs from
		/// the nested one in GiftBonusConfig.
		/// </summary>
		public EffectRequirementConfig effect_requirement;
		/// <summary>
		/// display_order and stage_periods are plain strings; nothing here parses them.
		/// </summary>
		public string display_order;
	}

	public class GiftAdDisplayConfig
	{
		public GiftAdDisplayPlaceConfig big_win;
		public GiftAdDisplayPlaceConfig fill_big_win;
		public GiftAdDisplayPlaceConfig after_reward;
		public GiftAdDisplayPlaceConfig idle_bonus_display;
		public GiftAdDisplayPlaceConfig after_stars;
		/// <summary>
		/// Four fixed period slots sit beside the stage_periods string, which is not tied to them
		/// in code.
		/// </summary>
		public GiftAdDisplayPlaceConfig stage_period_1;
		public GiftAdDisplayPlaceConfig stage_period_2;
		public GiftAdDisplayPlaceConfig stage_period_3;
		public GiftAdDisplayPlaceConfig stage_period_4;
		public string stage_periods;
		public GiftAdDisplayPlaceConfig after_upgrade;
		public GiftAdDisplayPlaceConfig after_game_over;
	}

	public class EffectRequirementConfig
	{
		public int day;
		public int level;
	}

	public class GiftBonusConfig
	{
		/// <summary>
		/// The only bonus type declared so far.
		/// </summary>
		public LikeBonusConfig like_bonus;

		public class LikeBonusConfig
		{
			public bool enable;
			public int reward;
			/// <summary>
			/// Inside GiftBonusConfig this name resolves to the nested class below, which has only
			/// level, not the namespace-level one.
			/// </summary>
			public EffectRequirementConfig effect_requirement;
		}

		/// <summary>
		/// Hides the namespace-level EffectRequirementConfig within GiftBonusConfig.
		/// </summary>
		public class EffectRequirementConfig 
		{
			public int level;
		}
	}




	public class GiftIAPConfig
	{
		public List<GiftIAPInfo> iap_list;
	}

	public class GiftIAPInfo
	{
		public string product_id;
		public string sku;
		/// <summary>
		/// A double, while reward_count is an int.
		/// </summary>
		public double price;
		public string place;
		public int reward_count;
	}

	public class GiftInterstitialAdsConfig
	{
		public GiftInterstitialPlacementConfig placement_config;
		public GiftInterstitialPlatformSDKConfig sdk_config;
		public GiftInterstitialVideoManagementConfigModel management_config;
	}

	public class GiftInterstitialManagementCacheConfigModel
	{
		/// <summary>
		/// A single cache count for the global placement.
		/// </summary>
		public int global;
	}

	public class GiftInterstitialVideoManagementConfigModel
	{
		public GiftInterstitialManagementCacheConfigModel placement_cache_count;
		/// <summary>
		/// An int with no unit given here.
		/// </summary>
		public int request_window_slide;
	}

	public class GiftInterstitialPlatformSDKConfig
	{
		public GiftInterstitialSingleSDKConfig ironsource;
		public GiftInterstitialSingleSDKConfig admob;
		public GiftInterstitialSingleSDKConfig tapjoy;
		public GiftInterstitialSingleSDKConfig facebook;

		public GiftInterstitialSingleSDKConfig applovin;
		public GiftInterstitialSingleSDKConfig fyber;
	}

	public class GiftInterstitialSingleSDKConfig
	{
		public string app_id;
		public string client_secret;
		/// <summary>
		/// These three flags are on every SDK entry and start false, whichever SDK the entry is
		/// for.
		/// </summary>
		public bool ironSourceSDKDidStart = false;
		public bool adMobSDKDidStart = false;
		public bool tpjIsAlreadyConnected = false;
	}

	public class GiftInterstitialPlacementConfig
	{
		/// <summary>
		/// Each placement holds a list of string ids rather than a single id.
		/// </summary>
		public List<string> global;
		public List<string> fb_so;
	}



	public class GiftMiscConfig
	{
		public int event_open_level;
		public int free_stars;
		public string feedback_email;
		/// <summary>
		/// Starts at 2, so it keeps that value unless it is set.
		/// </summary>
		public int save_life_times = 2;
		public int show_noads_frequence;
		public int show_hint_time;
		public int new_user_free_hint;
		public LetMeConfigVIPConfig vip_config;
	}

	public class GiftNativeAdConfig
	{
		public GiftNativeAdPlatformConfig fb;
		public GiftNativeAdPlatformConfig mv;
		public GiftNativeAdPlatformConfig weinis;
		public GiftNativeAdPlatformConfig mopub;
		public GiftNativeAdPlatformConfig admob;
		public GiftNativeAdPlatformConfig yeahmobi;
		public GiftNativeAdPlatformConfig lightmobi;
		public GiftNativeAdPlatformConfig baidu;
	}

	public class GiftNativeAdPlatformConfig 
	{
		public bool enable;
		/// <summary>
		/// priority is a plain int; nothing here says which order it ranks in.
		/// </summary>
		public int priority;
		public GiftNativeAdPlatformSDKConfig config;
		public GiftNativeAdPlatformPlacementConfig placement;
	}

	public class GiftNativeAdPlatformSDKConfig
	{
		public string app_id;
		public string token;
	}

	public class GiftNativeAdPlatformPlacementConfig
	{
		/// <summary>
		/// Each placement is a single string per screen or moment.
		/// </summary>
		public string launch;
		public string big_win;
		public string get_coins;
		public string negative;
		public string home_top_banner;
		public string main_game_banner;
		public string game_pause;
	}
		
	/// <summary>
	/// Declares no fields, so it keeps no values.
	/// </summary>
	public class GiftOwConfig
	{
	}

	public class GiftRemoteConfig
	{
		/// <summary>
		/// The root reached through LoginAPOutput.remote_config; any branch may be null if it is
		/// not set.
		/// </summary>
		public GiftAdDisplayConfig ads_display_config;
		public GiftNativeAdConfig native_ads_config;
		public GiftVideoAdsConfig video_config;
		public GiftInterstitialAdsConfig interstitial_ads_config;
		public GiftOwConfig ow_config;
		public GiftSwitcherConfig switchers_config;
		public GiftIAPConfig iap_config;
		public GiftMiscConfig misc_config;
		public GiftUIParamsConfig ui_params_config;
		public GiftBonusConfig bonus_config;
	}

	public class GiftSwitcherConfig
	{
		public GiftSingleSwitcher special_home;
		public GiftSingleSwitcher harmless_style;
		public GiftSingleSwitcher redeem;
		public GiftSingleSwitcher rank;
		public GiftSingleSwitcher restore;
		public GiftSingleSwitcher feedback;
		public GiftSingleSwitcher reward_reminder;
		public GiftSingleSwitcher bgm;
		/// <summary>
		/// Uses a different type from the GiftSingleSwitcher entries above.
		/// </summary>
		public LetMeOutRestartInterstitialSwitcher click_replacement;
	}

	public class GiftSingleSwitcher
	{
		/// <summary>
		/// A single on/off flag per feature.
		/// </summary>
		public bool enable;
	}





	/// <summary>
	/// Declares no fields, so it keeps no values.
	/// </summary>
	public class GiftUIParamsConfig
	{
	}





	public class GiftVideoAdsConfig
	{
		public GiftVideoPlatformSDKConfig sdk_config;
		public GiftVideoPlacementConfig placement_config;
		public GiftVideoManagementConfigModel management_config;
	}
}
