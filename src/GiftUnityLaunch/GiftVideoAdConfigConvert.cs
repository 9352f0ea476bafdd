/*
 * Converts a downloaded video-ad config into the initialization model the video ad layer starts
 * from. The SDK and management sections become typed models by serializing them to JSON with
 * LitJson and reading that JSON back as the target type, so their field names must line up.
 * Placement lists become a "global" model and a "negative" model, each built from strings of the
 * form source#placementId#weight, with unrecognized sources dropped along the way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using GiftClient;
using GiftVideoAds;

namespace GiftUnityLaunch
{
	public class GiftVideoAdConfigConvert
	{
		static string PlacementKey_Global = "global";
		static string PlacementKey_Negative = "negative";

		/// <summary>
		/// Tos the initilzating model.
		/// </summary>
		/// <returns>The initilzating model.</returns>
		/// <param name="videoConfig">Video config.</param>
		public static GiftVideoInitializationModel toInitializationModel(GiftVideoAdsConfig videoConfig)
		{
			// Only a missing sdk_config aborts; the caller then gets null and must check for it
			// before using the model.
			if (videoConfig.sdk_config == null) {
				Debug.LogError("video config is null or empty");
				return null;
			}
			string sdk_json = JsonMapper.ToJson(videoConfig.sdk_config);
			Debug.Log("sdk config " + sdk_json);
			GiftVideoInitializationSDKModels sdks = JsonMapper.ToObject<GiftVideoInitializationSDKModels>(sdk_json);

			GiftVideoInitializationModel initilzatingModel = new GiftVideoInitializationModel();
			initilzatingModel.SDKs = sdks;

			List<GiftVideoPlacementModel> placementModels = new List<GiftVideoPlacementModel>();
			// Global is added before negative; a null global list is read as empty, so a "global"
			// model with no ids is still added.
			GiftVideoPlacementModel goablModel = globalPacementModel(videoConfig.placement_config);
			if (goablModel != null) {
				placementModels.Add(goablModel);
			}

			GiftVideoPlacementModel negativeModel = negativePlacementModel(videoConfig.placement_config);
			if (negativeModel != null) {
				placementModels.Add(negativeModel);
			}
			initilzatingModel.placementModels = placementModels;

			string management_config_json = JsonMapper.ToJson(videoConfig.management_config);
			Debug.Log("management_config " + management_config_json);
			initilzatingModel.management_config = JsonMapper.ToObject<GiftVideoManagementConfigModel>(management_config_json);

			return initilzatingModel;
		}

		/// <summary>
		/// 全局自由放置的投放位配置
		/// </summary>
		/// <returns>The packement model.</returns>
		/// <param name="placementConfig">Placement config.</param>
		static GiftVideoPlacementModel globalPacementModel(GiftVideoPlacementConfig placementConfig) {
			List<string> globalConfig = placementConfig.global == null ?  new List<string>() : placementConfig.global;
			if (globalConfig == null) {
				return null;
			}
			List<GiftVideoPlacementIdModel> placementIdModes = placementIdModels(globalConfig);
			return new GiftVideoPlacementModel(PlacementKey_Global, placementIdModes);
		}

		/// <summary>
		/// 异常情况下（比如AB test捞取失败）兜底的兜底策略投放位的配置.
		/// </summary>
		/// <returns>The negative model.</returns>
		/// <param name="placementConfig">Placement config.</param>
		static GiftVideoPlacementModel negativePlacementModel(GiftVideoPlacementConfig placementConfig) {
			// A null negative list likewise yields a model with no ids rather than no model.
			List<string> negativeConfig = placementConfig.negative == null ?  new List<string>() : placementConfig.negative;
			List<GiftVideoPlacementIdModel> placementIdModes = placementIdModels(negativeConfig);
			return new GiftVideoPlacementModel (PlacementKey_Negative, placementIdModes);
		}

		/// <summary>
		/// Keeps the order of the config strings and skips any entry placementIdModel rejects, so
		/// an all-unknown list gives an empty result.
		/// </summary>
		static List<GiftVideoPlacementIdModel> placementIdModels(List<string> config) {
			List<GiftVideoPlacementIdModel> placementIdModes = new List<GiftVideoPlacementIdModel>();
			foreach (string str in config) {
				GiftVideoPlacementIdModel idModel = placementIdModel(str);
				if (idModel != null) {
					placementIdModes.Add(idModel);
				}
			}
			return placementIdModes;
		}

		public static GiftVideoPlacementIdModel placementIdModel(string placementConfig) {
			// Splits on the '#' character; e.g. "admob#abc#3" gives source admob, id "abc", weight
			// 3, while "vungle" alone gives an empty id and weight 1. Parts past the third are
			// ignored.
			string[] strs = placementConfig.Split("#"[0]);
			string source = strs[0];
			int weight = 1;
			string placementId = string.Empty;
			if (strs.Length >= 2) {
				placementId = strs[1];
			}

			if (strs.Length >= 3) {
				// A weight that is not an integer makes Convert.ToInt32 throw, and the exception
				// escapes through placementIdModels and toInitializationModel.
				weight = Convert.ToInt32(strs[2]);
			}

			GiftVideoAdType videoType = videoSource(source);

			// count marks a source videoSource did not recognize; returning null lets
			// placementIdModels drop the entry.
			if (videoType == GiftVideoAdType.count) {
				return null;
			}
			return new GiftVideoPlacementIdModel(videoType, placementId, weight, 0);
		}

		/// <summary>
		/// Matches exact, case-sensitive names; "facebook" maps to fb_an and "yeahmobi" to yeahmob,
		/// and anything else, including "Vungle", falls through to count.
		/// </summary>
		static GiftVideoAdType videoSource(string platform) {
			if (platform == "vungle") {
				return GiftVideoAdType.vungle;
			} else if (platform == "admob") {
				return GiftVideoAdType.admob;
			} else if (platform == "ironsource") {
				return GiftVideoAdType.ironsource;
			} else if (platform == "facebook") {
				return GiftVideoAdType.fb_an;
			} else if (platform == "applovin") {
				return GiftVideoAdType.applovin;
			} else if (platform == "adcolony") {
				return GiftVideoAdType.adcolony;
			} else if (platform == "mobvista") {
				return GiftVideoAdType.mobvista;
			} else if (platform == "appnext") {
				return GiftVideoAdType.appnext;
			} else if (platform == "unity") {
				return GiftVideoAdType.unity;
			} else if (platform == "yeahmobi") {
				return GiftVideoAdType.yeahmob;
			} else if (platform == "apponboard") {
				return GiftVideoAdType.apponboard;
			} else if (platform == "chartboost") {
				return GiftVideoAdType.chartboost;
			} else {
				return GiftVideoAdType.count;
			}
		}
	}
}
