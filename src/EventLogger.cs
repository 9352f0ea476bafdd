/*
 * Collects analytics calls from game and ad code and fans each one out to every registered logger.
 * Loggers registered with AddEventLogger receive the generic and game-track events, and loggers
 * registered with AddXiEventLogger receive the launch, purchase, behavior and ad-tracking calls.
 * Ad helpers such as LogClickNativeAd build strings from place, placement and platform, log them
 * through LogEvent, forward to the second list, and queue an ad campaign support event on
 * UnityMainThreadDispatcher. Those support events send a JSON message over MessageToNativeBridge
 * and keep per-kind counters in PlayerPrefs, which trigger extra milestone messages.
 * IOSEventLogger turns calls into native bridge messages, and UnityXiEventLogger forwards them to
 * GiftFireHoseTrack.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Runtime.InteropServices;

public class EventLogger : Singleton<EventLogger>
{
    /// <summary>
    /// Message name shared by every ad campaign support payload. Each payload is a JSON object
    /// whose only field is "event_name".
    /// </summary>
    private static string AdCampaignSupportEventMessage = "unity_ad_campaign_support_event";
    /// <summary>
    /// Milestone counts. A counter triggers its suffixed event only when it equals one of these
    /// values, so after the 50th game no further "play_game_N" event is sent.
    /// </summary>
    private static List<int> AdCampaignSupportKeyPlayGameTimes = new List<int>(){5, 10, 20, 30, 40, 50};
    private static List<int> AdCampaignSupportKeyWatchVideoTimes = new List<int>(){3, 5};
    private static List<int> AdCampaignSupportKeyInterstitialImpressionTimes = new List<int>(){3, 6, 9};

    /// <summary>
    /// Maps the current user's ut code to a bucket name that prefixes ad log keys. It is filled
    /// once in the constructor and only read afterward.
    /// </summary>
    private Dictionary<string, string> utMap;

    /// <summary>
    /// Loggers are called in registration order. Adding the same type twice creates two instances,
    /// and each of them receives every event.
    /// </summary>
    private List<IEventLogger> EventLoggers = new List<IEventLogger>();
	/// <summary>
	/// A separate list. Methods that dispatch to EventLoggers never reach these loggers, and the
	/// reverse is also true.
	/// </summary>
	private List<IXiEventLogger> XiEventLoggers = new List<IXiEventLogger>();

	public EventLogger()
	{
		// "m" and "m2" both map to "money_user". UTString returns "unknown" for any code not
		// listed here.
		utMap = new Dictionary<string, string>();
		utMap["g"] = "good_user";
		utMap["m"] = "money_user";
		utMap["m2"] = "money_user";
		utMap["l"] = "lady_user";
	}

	/// <summary>
	/// Reads the current user from the cache on each call. For example, ut "m2" gives "money_user",
	/// and ut "x" or an empty ut gives "unknown". An empty ut skips the lookup, so bucket stays
	/// null.
	/// </summary>
	public string UTString() {
		GiftClient.GiftUser user = Singleton<GiftClient.GiftUserInfoCache>.Instance.CurrentUser;
		string bucket = null;
		if (!string.IsNullOrEmpty (user.ut)) 
		{
			utMap.TryGetValue (user.ut, out bucket);
		}
		if (bucket != null) {
			return bucket;
		}
		return "unknown";
	}

	/// <summary>
	/// Creates the logger with its parameterless constructor. No instance is passed in, so callers
	/// cannot configure it before registration.
	/// </summary>
	public void AddEventLogger<T>() where T : IEventLogger, new() {
		EventLoggers.Add (new T ());
	}

	public void AddXiEventLogger<T>() where T : IXiEventLogger, new() {
		XiEventLoggers.Add (new T ());
	}

    /// <summary>
    /// With logOnlyOnceKey set, the event goes out at most once per PlayerPrefs store. The flag is
    /// written and saved before dispatch, so later calls with that key return before Debug.Log.
    /// </summary>
    public void LogEvent(string eventName, string key, string value, string logOnlyOnceKey = null)
    {
        if (logOnlyOnceKey != null) {
            // The same flag is used by calEvent. A key that has already been used in either method
            // suppresses both methods.
            if (PlayerPrefs.GetInt (logOnlyOnceKey) == 1) {
                return ;
            }
            PlayerPrefs.SetInt(logOnlyOnceKey, 1);
            PlayerPrefs.Save();
        }
        Debug.Log(string.Format("EventLogger: {0}, key:{1}, value:{2}", eventName, key, value));
        _logEvent (eventName, key, value);
    }

    /// <summary>
    /// An event with no parameter: the loggers get an empty key and value.
    /// </summary>
    public void LogEvent(string eventName)
    {
        Debug.Log(string.Format("EventLogger: {0}", eventName));
        _logEvent (eventName, string.Empty, string.Empty);
    }

    /// <summary>
    /// Same once-only gate as LogEvent, but it writes no Debug.Log line and forwards a numeric
    /// count alongside the key and value.
    /// </summary>
    public void calEvent(string eventName, string key, string value, int number, string logOnlyOnceKey = null) {
         if (logOnlyOnceKey != null) {
            if (PlayerPrefs.GetInt (logOnlyOnceKey) == 1) {
                return ;
            }
            PlayerPrefs.SetInt(logOnlyOnceKey, 1);
            PlayerPrefs.Save();
        }
        _calEvent(eventName, key, value, number);
    }

    /// <summary>
    /// Dispatches synchronously. If one logger throws an exception, the loggers after it in the
    /// list do not receive the event.
    /// </summary>
    private void _logEvent(string eventName, string key, string value) {
        foreach(IEventLogger e in EventLoggers) {
            e.LogEvent (eventName, key, value);            
        }
    }

    private void _calEvent(string eventName, string key, string value, int number) {
        foreach(IEventLogger e in EventLoggers) {
            e.calEvent (eventName, key, value, number);
        }
    }

    /**
     * 
     * For Ad campaign support events
     */
    /**
     * This method should be called after playing a game; it also reports the 5/10/20/30/40/50 games milestones.
     */
    public void LogAdCampaignSupportEventPlayGame(string game) {
        // The per-game message goes out on every call, for example "play_puzzle_game" for game
        // "puzzle". The counter check then decides whether a milestone message follows.
        JsonData data = new JsonData();
        data["event_name"] = string.Format("play_{0}_game", game);
        MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data.ToJson());
        // Worked example: a stored value of 4 becomes 5, which is in the list, so "play_game_5" is
        // sent and 5 is stored. A stored value of 5 becomes 6, so only the per-game message is
        // sent.
        int g = PlayerPrefs.GetInt("ad_campaign_support_event_game_times", 0);
        g++;
        if(AdCampaignSupportKeyPlayGameTimes.Contains(g)) {
            JsonData data1 = new JsonData();
            data1["event_name"] = "play_game_" + g;
            MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data1.ToJson());
        }
        PlayerPrefs.SetInt("ad_campaign_support_event_game_times", g);
    }

    /**
     * This method should be called after watching a video.
     */
    public void LogAdCampaignSupportEventWatchVideo() {
        JsonData data = new JsonData();
        data["event_name"] = "watch_video";
        MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data.ToJson());
        int v = PlayerPrefs.GetInt("ad_campaign_support_event_watch_video_times", 0);
        v++;
        // Milestones fire at the 3rd and 5th video. The counter keeps growing after that, but no
        // further suffixed events are sent.
        if(AdCampaignSupportKeyWatchVideoTimes.Contains(v)) {
            JsonData data1 = new JsonData();
            data1["event_name"] = "watch_video_" + v;
            MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data1.ToJson());
        }
        PlayerPrefs.SetInt("ad_campaign_support_event_watch_video_times", v);
    }

    /**
     * This method should be called after seeing an interstitial ad.
     */
    public void LogAdCampaignSupportEventInterstitialRegister() {
        JsonData data = new JsonData();
        data["event_name"] = "interstitial_register";
        MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data.ToJson());
        int r = PlayerPrefs.GetInt("ad_campaign_support_event_interstitial_register_times", 0);
        r++;
        // Milestones fire at the 3rd, 6th and 9th interstitial impression, for example
        // "interstitial_register_6".
        if(AdCampaignSupportKeyInterstitialImpressionTimes.Contains(r)) {
            JsonData data1 = new JsonData();
            data1["event_name"] = "interstitial_register_" + r;
            MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data1.ToJson());
        }
        PlayerPrefs.SetInt("ad_campaign_support_event_interstitial_register_times", r);
    }

    /**
     * This method should be called after clicking a interstitial ad.
     */
    public void LogAdCampaignSupportEventInterstitialClick() {
        // Sends one message and keeps no counter, so click events carry no milestone.
        JsonData data = new JsonData();
        data["event_name"] = "interstitial_click";
        MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data.ToJson());
    }
    
    /**
     * This method should be called after clicking a native ad.
     */
    public void LogAdCampaignSupportEventNativeAdClick(string platform) {
        // Each native ad click sends a generic "click_ad" message followed by a platform message,
        // for example "click_admob_ad".
        JsonData data = new JsonData();
        data["event_name"] = "click_ad";
        MessageToNativeBridge.SendMessageToNative(AdCampaignSupportEventMessage, data.ToJson());

        JsonData data1 = new JsonData();
        data1["event_name"] = string.Format("click_{0}_ad", platform);
        MessageToNativeBridge.SendMessageToNative (AdCampaignSupportEventMessage, data1.ToJson ());

        int c = PlayerPrefs.GetInt("ad_campaign_support_event_click_ad_times", 0);
        c++;
        // The test is equality, so "click_ad_twice" is sent exactly once: on the second click
        // recorded in PlayerPrefs. The counter keeps rising afterward.
        if (c == 2) {
            JsonData data2 = new JsonData();
            data2["event_name"] = "click_ad_twice";
            MessageToNativeBridge.SendMessageToNative (AdCampaignSupportEventMessage, data2.ToJson ());
        }
        PlayerPrefs.SetInt("ad_campaign_support_event_click_ad_times", c);
    }

	/// <summary>
	/// This method and the seven game-track methods after it log to the console and then pass their
	/// arguments unchanged to every EventLoggers entry. They never reach XiEventLoggers.
	/// </summary>
	public void SetUserLevel(int level) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-SetUserLevel: level->{0}", level));
		foreach(IEventLogger e in EventLoggers) {
			e.SetUserLevel (level);
		}
	}

	public void OnStartGameLevel(string level) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnStartGameLevel: level->{0}", level));
		foreach(IEventLogger e in EventLoggers) {
			e.OnStartGameLevel (level);
		}
	}

	public void OnFinishGameLevel(string level) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnFinishGameLevel: level->{0}", level));
		foreach(IEventLogger e in EventLoggers) {
			e.OnFinishGameLevel (level);
		}
	}

	public void OnFailGameLevel(string level) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnFailGameLevel: level->{0}", level));
		foreach(IEventLogger e in EventLoggers) {
			e.OnFailGameLevel (level);
		}
	}

	public void OnGameBuy(string item, int number, double price) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnGameBuy: item->{0}, number->{1}, price->{2}", item, number, price));
		foreach(IEventLogger e in EventLoggers) {
			e.OnGameBuy (item, number, price);
		}
	}

	public void OnGameUse(string item, int number, double price) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnGameUse: item->{0}, number->{1}, price->{2}", item, number, price));
		foreach(IEventLogger e in EventLoggers) {
			e.OnGameUse (item, number, price);
		}
	}

	public void OnGamePay(double money, double coin, int source) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnGamePay: money->{0}, coin->{1}, source->{2}", money, coin, source));
		foreach(IEventLogger e in EventLoggers) {
			e.OnGamePay (money, coin, source);
		}
	}

	/// <summary>
	/// num and item default to 0 and null. Those defaults are passed on to each logger rather than
	/// omitted.
	/// </summary>
	public void OnGameBonus(double price, int trigger, int num = 0, string item = null) 
	{
		Debug.Log(string.Format("[EventLogger_GameTrack]-OnGameBonus: price->{0}, trigger->{1}, num->{2}, item->{3}", price, trigger, num, item));
		foreach(IEventLogger e in EventLoggers) {
			e.OnGameBonus (price, trigger, num, item);
		}
	}

	/// <summary>
	/// A null game is skipped entirely, with no log and no counter update. The campaign event runs
	/// later, when the dispatcher drains its queue, not inside this call.
	/// </summary>
	public void LogPlayGame(string game) {
		if (game != null) {
			LogEvent ("play_games", "gameinfo", game);
			MonoSingleton<UnityMainThreadDispatcher>.Instance.Enqueue (() => {
				LogAdCampaignSupportEventPlayGame(game);
			});
		}
	}

	public void LogClickNativeAd(string platform, string place, string placementKey, string placementId)
	{
		// Example: place "home", placementKey "k1", placementId "123" and platform "admob" give
		// "click_home_k1_admob" and "click_home_123_admob".
		string keyInfo = string.Format("click_{0}_{1}_{2}", place, placementKey, platform);
		string idInfo = string.Format("click_{0}_{1}_{2}", place, placementId, platform);
		// The key is prefixed with the user bucket, for example "money_user_keyinfo", so the same
		// click is logged twice under two keys of one event name.
		LogEvent("native_ad_action", UTString() + "_keyinfo", keyInfo);
		LogEvent("native_ad_action", UTString() + "_idinfo", idInfo);

		// The click reaches the second logger list directly, in addition to the LogEvent calls
		// above.
		xiTrackNativeAdsClick (platform, placementKey, placementId);

		// Queued so the native message and PlayerPrefs click counter are handled by the dispatcher
		// instead of inside the ad callback.
		MonoSingleton<UnityMainThreadDispatcher>.Instance.Enqueue (() => {
			LogAdCampaignSupportEventNativeAdClick(platform);
		});
	}

	public void LogCloseNativeAd(string platform, string place, string placementKey, string placementId)
	{
		// Same shapes as the click strings, but with a "close_" prefix. No second-list call or
		// campaign event is made for a close.
		string keyInfo = string.Format("close_{0}_{1}_{2}", place, placementKey, platform);
		string idInfo = string.Format("close_{0}_{1}_{2}", place, placementId, platform);
		LogEvent("native_ad_action", UTString() + "_keyinfo", keyInfo);
		LogEvent("native_ad_action", UTString() + "_idinfo", idInfo);
	}

	public void LogRegisterNativeAd(string platform, string place, string placementKey, string placementId)
	{
		// The keys carry the same values as in the click logs.
		string idInfo = string.Format("{0}_{1}_{2}", place, placementId, platform);
		string keyInfo = string.Format("{0}_{1}_{2}", place, placementKey, platform);
		// Register values have no action prefix, for example "home_k1_admob", and the event name
		// alone marks them as impressions.
		LogEvent("native_ad_register", UTString() + "_keyinfo", keyInfo);
		LogEvent("native_ad_register", UTString() + "_idinfo", idInfo);

		// Impressions go to the second list here. No campaign counter exists for native ad
		// impressions.
		xiTrackNativeAdsImpression (platform, placementKey, placementId);
	}

	public void LogClickStandardBanner(string platform, string place, string placementKey, string placementId)
	{
		// Banner clicks and registrations are logged only through LogEvent. They make no
		// second-list call and no campaign event.
		string keyInfo = string.Format("click_{0}_{1}_{2}", place, placementKey, platform);
		string idInfo = string.Format("click_{0}_{1}_{2}", place, placementId, platform);
		LogEvent("banner_action", UTString() + "_keyinfo", keyInfo);
		LogEvent("banner_action", UTString() + "_idinfo", idInfo);
	}

	public void LogRegisterStandardBanner(string platform, string place, string placementKey, string placementId)
	{
		string idInfo = string.Format("{0}_{1}_{2}", place, placementId, platform);
		string keyInfo = string.Format("{0}_{1}_{2}", place, placementKey, platform);
		LogEvent("banner_register", UTString() + "_keyinfo", keyInfo);
		LogEvent("banner_register", UTString() + "_idinfo", idInfo);
	}

	public void LogVideoDidLoad(string placementId, string platform, string result) 
	{
		// Field order differs from the ad strings: placementId comes first, for example
		// "123_admob_loaded".
		string idInfo = string.Format("{0}_{1}_{2}", placementId, platform, result);
		LogEvent("video_load_result", "idinfo", idInfo);
	}

	public void LogVideoStatus(string place, bool ready)
	{
		// The ready flag is encoded as a digit, for example place "shop" with ready true gives
		// "shop_1".
		string load = string.Format ("{0}_{1}", place, ready ? 1 : 0);
		LogEvent("video_states", "resultinfo", load);
	}

	public void LogWatchVideo(string platform, string placementId, string where) 
	{
		string act = string.Format("{0}_{1}_{2}", where, platform, placementId);
		// This key uses a hyphen separator, for example "good_user-keyinfo". Queries that match
		// the underscore keys of the native ad events will not match it.
		LogEvent ("watch_video", EventLogger.Instance.UTString () + "-keyinfo", act);

		// The literal "global" is passed as the placement key. The placementId argument fills the
		// third position.
		xiTrackWatchingVideo (platform, "global", placementId);

		MonoSingleton<UnityMainThreadDispatcher>.Instance.Enqueue (() => {
			LogAdCampaignSupportEventWatchVideo();
		});
	}


	public void LogInterstitialStatus(string place, bool ready)
	{
		// Same digit encoding as LogVideoStatus, logged under "interstitial_imp_result".
		string resultInfo = string.Format("{0}_{1}", place, ready ? 1 : 0);
		LogEvent("interstitial_imp_result", "resultinfo", resultInfo);
	}

	public void LogInterstitialDidImpression(string where, string placementKey, string placementId, string platform) 
	{
		string idInfo = string.Format("{0}_{1}_{2}", where, placementId, platform);
		// Only the id form is logged here, under a hyphenated key such as "lady_user-idinfo".
		LogEvent ("interstitial_register", EventLogger.Instance.UTString () + "-idinfo", idInfo);
        
		xiTrackInterstitialImpression (platform, placementKey, placementId);

		MonoSingleton<UnityMainThreadDispatcher>.Instance.Enqueue(() => {
			LogAdCampaignSupportEventInterstitialRegister();
		});
    }

	public void LogDidClickInterstitial(string where, string placementKey, string placementId, string platform) 
	{
		// The value carries only where and platform, for example "click_level_end_admob".
		string keyInfo = string.Format("click_{0}_{1}", where, platform);
		LogEvent ("interstitial_action", EventLogger.Instance.UTString () + "-keyinfo", keyInfo);
		MonoSingleton<UnityMainThreadDispatcher>.Instance.Enqueue(() => {
			LogAdCampaignSupportEventInterstitialClick();
		});
	}

	public void LogDidCloseInterstitial(string where, string placementKey, string placementId, string platform) 
	{
		// Same key and value shape as the click log, with a "close_" prefix. No campaign event
		// follows.
		string keyInfo = string.Format("close_{0}_{1}", where, platform);
		LogEvent ("interstitial_action", EventLogger.Instance.UTString () + "-keyinfo", keyInfo);
	}

	/// <summary>
	/// This method and the next three public methods fan out only to XiEventLoggers, with no
	/// console log.
	/// </summary>
	public void xiTrackFirstLaunch() 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackFirstLaunch ();
		}
	}

	public void xiTrackLaunch() 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackLaunch ();
		}
	}

	public void xiTrackIAPPurchase(string productId, double price, string currency_code)
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackIAPPurchase (productId, price, currency_code);
		}
	}

	public void xiTrackBehavior(string eventName, string key1=null, string value1=null, string key2=null, string value2=null, string key3=null, string value3=null) 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackBehavior (eventName, key1, value1, key2, value2, key3, value3);
		}
	}

	/// <summary>
	/// The four private forwarders below are reached only through the ad logging methods above.
	/// </summary>
	private void xiTrackNativeAdsImpression(string platform, string placementKey, string placementId) 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
            e.xiTrackNativeAdsImpression (platform, placementKey, placementId);
		}
	}

	private void xiTrackNativeAdsClick(string platform, string placementKey, string placementId) 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackNativeAdsClick (platform, placementKey, placementId);
		}
	}

	private void xiTrackInterstitialImpression(string platform, string placementKey, string placementId) 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackInterstitialImpression (platform, placementKey, placementId);
		}
	}

	private void xiTrackWatchingVideo(string platform, string placementKey, string placementId) 
	{
		foreach (IXiEventLogger e in XiEventLoggers) {
			e.xiTrackWatchingVideo (platform, placementKey, placementId);
		}
	}
}

/// <summary>
/// Registers with both lists. Every message it builds goes through MessageToNativeBridge, tagged
/// with a fixed message name.
/// </summary>
public class IOSEventLogger : IEventLogger, IXiEventLogger
{
	public IOSEventLogger() 
	{

	}

    /// <summary>
    /// Payload example:
    /// {"key":"good_user_keyinfo","value":"click_home_k1_admob","event_name":"native_ad_action"}.
    /// An empty key and value from the one-argument LogEvent are sent as empty strings.
    /// </summary>
    public void LogEvent(string eventName, string key, string value) 
	{
        JsonData data = new JsonData();
        data["key"] = key;
        data["value"] = value;
		data["event_name"] = eventName;
		MessageToNativeBridge.SendMessageToNative("unity_log_event", data.ToJson());
    }

    public void calEvent(string eventName, string key, string value, int number) 
	{
        JsonData data = new JsonData();
        data["key"] = key;
        data["value"] = value;
        // The count is stored as a JSON number under "count", next to the string fields.
        data["count"] = number;
		data["event_name"] = eventName;
		MessageToNativeBridge.SendMessageToNative("unity_cal_event", data.ToJson());
    }

    // Game track methods
    public void SetUserLevel(int level) {}
    /// <summary>
    /// The game-track calls have empty bodies here, so they reach only the other registered
    /// EventLoggers.
    /// </summary>
    public void OnStartGameLevel(string level) {}
    public void OnFinishGameLevel(string level) {}
    public void OnFailGameLevel(string level) {}
    public void OnGameBuy(string item, int number, double price) {}
    public void OnGameUse(string item, int number, double price) {}
    public void OnGamePay(double money, double coin, int source) {}
    public void OnGameBonus(double price, int trigger, int num = 0, string item = null) {}

	public void xiTrackFirstLaunch() 
	{
		// The message carries an empty string rather than a JSON object.
		MessageToNativeBridge.SendMessageToNative ("xi_first_launch", string.Empty);
	}

	public void xiTrackLaunch() 
	{
	}

	public void xiTrackIAPPurchase(string productId, double price, string currency_code)
	{
		JsonData d = new JsonData();
		d ["productId"] = productId;
		// The price is wrapped in JsonData so it is serialized as a JSON number and not as a
		// string.
		d ["price"] = new JsonData (price);
		d ["currency_code"] = currency_code;

		MessageToNativeBridge.SendMessageToNative ("xi_iap_purchase", d.ToJson());
	}

	public void xiTrackNativeAdsImpression(string platform, string placementKey, string placementId)
	{
		// The three ad methods below build the same three-field object and differ only in the
		// message name.
		JsonData d = new JsonData ();
		d ["platform"] = platform;
		d ["placementKey"] = placementKey;
		d ["placementId"] = placementId;

		MessageToNativeBridge.SendMessageToNative ("xi_native_ad_impression", d.ToJson());
    }

	public void xiTrackNativeAdsClick(string platform, string placementKey, string placementId)
	{
		JsonData d = new JsonData ();
		d ["platform"] = platform;
		d ["placementKey"] = placementKey;
		d ["placementId"] = placementId;

		MessageToNativeBridge.SendMessageToNative ("xi_native_ad_click", d.ToJson());
    }

	public void xiTrackInterstitialImpression(string platform, string placementKey, string placementId)
	{
		JsonData d = new JsonData ();
		d ["platform"] = platform;
		d ["placementKey"] = placementKey;
		d ["placementId"] = placementId;

		MessageToNativeBridge.SendMessageToNative ("xi_interstitial_impression", d.ToJson());
	}

	public void xiTrackWatchingVideo(string platform, string placementKey, string placementId)
	{
		JsonData d = new JsonData ();
		d ["platform"] = platform;
		d ["placementKey"] = placementKey;
		d ["placementId"] = placementId;

		MessageToNativeBridge.SendMessageToNative ("xi_watch_video", d.ToJson());
    }

	public void xiTrackBehavior(string eventName, string key1=null, string value1=null, string key2=null, string value2=null, string key3=null, string value3=null)
	{
		// A null or empty eventName sends nothing.
		if (string.IsNullOrEmpty (eventName)) {
			return;
		}

		JsonData d = new JsonData ();

		d ["eventName"] = eventName;
		// A pair is added only when both its key and value are non-empty. A key equal to
		// "eventName" or to an earlier key overwrites that field.
		if (!string.IsNullOrEmpty (key1) && !string.IsNullOrEmpty (value1)) {
			d [key1] = value1;
		}
		if (!string.IsNullOrEmpty (key2) && !string.IsNullOrEmpty (value2)) {
			d [key2] = value2;
		}
		if (!string.IsNullOrEmpty (key3) && !string.IsNullOrEmpty (value3)) {
			d [key3] = value3;
		}

		MessageToNativeBridge.SendMessageToNative ("xi_behavior_event", d.ToJson());
	}
}
	
/// <summary>
/// Registers only with the second list. It forwards each call to the GiftFireHoseTrack instance,
/// read from MonoSingleton on every call.
/// </summary>
public class UnityXiEventLogger : IXiEventLogger
{
	public UnityXiEventLogger()
	{

	}

	public void xiTrackLaunch() 
	{
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackLaunchEvent ();
	}

	public void xiTrackFirstLaunch() 
	{
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackFirstLaunchEvent ();
	}

	public void xiTrackIAPPurchase(string productId, double price, string currency_code)
	{
		// The second argument is always the literal "unknown", and productId is passed last.
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackIAPEvent (price, "unknown", currency_code, productId);
	}

	public void xiTrackNativeAdsImpression(string platform, string placementKey, string placementId)
	{
		// Enum.Parse is case-sensitive and throws ArgumentException when platform does not name a
		// GiftAdPlatformNameEnum member. That exception leaves EventLogger's loop, so later
		// loggers skip the call.
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackAdEvent (
			GiftFireHoseNetwork.GiftAdEventNameEnum.ad_imp, 
			(GiftFireHoseNetwork.GiftAdPlatformNameEnum)System.Enum.Parse(typeof(GiftFireHoseNetwork.GiftAdPlatformNameEnum), platform), 
			placementKey, 
			placementId);
	}

	public void xiTrackNativeAdsClick(string platform, string placementKey, string placementId)
	{
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackAdEvent (
			GiftFireHoseNetwork.GiftAdEventNameEnum.ad_click, 
			(GiftFireHoseNetwork.GiftAdPlatformNameEnum)System.Enum.Parse(typeof(GiftFireHoseNetwork.GiftAdPlatformNameEnum), platform), 
			placementKey, 
			placementId);
	}

	public void xiTrackInterstitialImpression(string platform, string placementKey, string placementId)
	{
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackAdEvent (
			GiftFireHoseNetwork.GiftAdEventNameEnum.interstitial_imp, 
			(GiftFireHoseNetwork.GiftAdPlatformNameEnum)System.Enum.Parse(typeof(GiftFireHoseNetwork.GiftAdPlatformNameEnum), platform), 
			placementKey,
			placementId);
	}

	public void xiTrackWatchingVideo(string platform, string placementKey, string placementId)
	{
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.TrackAdEvent (
			GiftFireHoseNetwork.GiftAdEventNameEnum.video_imp, 
			(GiftFireHoseNetwork.GiftAdPlatformNameEnum)System.Enum.Parse(typeof(GiftFireHoseNetwork.GiftAdPlatformNameEnum), platform), 
			placementKey,
			placementId);
	}

	public void xiTrackBehavior(string eventName, string key1=null, string value1=null, string key2=null, string value2=null, string key3=null, string value3=null)
	{
		// Only key1 and value1 are forwarded, with null as the final argument. key2, value2, key3
		// and value3 do not reach LogBehaviorEvent.
		GiftFireHoseNetwork.MonoSingleton<GiftFireHoseNetwork.GiftFireHoseTrack>.Instance.LogBehaviorEvent (eventName, key1, value1, null);
	}
}
