/*
 * Holds the filling game's current item and config in a singleton and turns the config's reward
 * table into range rows for lookups. loadLocalData takes each part from PlayerPrefs JSON, or from
 * a bundled "Data" text asset when the saved string is empty, and passes both to LoadGameInfo. API
 * results enter through LoadGameInfo as well. LoadGameInfo replaces only the parts it is given,
 * re-parses rewards whenever a config arrives, notifies the native side, and writes back to
 * PlayerPrefs only when the static UseLocalDataFirstWhenNoData flag is set. StageReward and
 * HintReward answer reward queries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace GiftClient
{
	public class FillingGameConfig
	{
		public int stage_count_for_level;
		public int max_level_count;
		public Dictionary<string, Dictionary<string, int>> level_stage_reward_model;
	}

	public class FillingGameInfoCache : Singleton<FillingGameInfoCache>
	{
		/// <summary>
		/// Static, so one setting covers every use. While it is false LoadGameInfo never saves, and
		/// loadLocalData can only see earlier saves or the bundled assets.
		/// </summary>
		public static bool UseLocalDataFirstWhenNoData = false;

		public FillingGameItem GameItem;
		public FillingGameConfig GameConfig;

		/// <summary>
		/// Unix seconds of the last time LoadGameInfo accepted a non-null item; it stays 0 until
		/// then, and config updates leave it unchanged.
		/// </summary>
		public long itemTimestamp = 0L;
		/// <summary>
		/// Set by either a non-null item or a non-null config, and never set back to false in this
		/// class.
		/// </summary>
		public bool GameInfoLoaded = false;

		public FillingGameInfoCache()
		{
			// Created up front so StageReward returns 0 instead of throwing before any config has
			// been parsed.
			rewardModels = new List<FillingGameStageReward>();
		}

		public void loadLocalData()
		{
			string itemCache = PlayerPrefs.GetString("fill_game_local_game_item_key");
			FillingGameItem itemModel = null;
			if (!string.IsNullOrEmpty(itemCache))
			{
				// A saved string takes priority over the bundled asset. Any exception from
				// JsonMapper propagates out of loadLocalData.
				itemModel = JsonMapper.ToObject<FillingGameItem>(itemCache);
			}
            else
            {
                // Used only when nothing was saved. If the asset is missing, itemModel stays null
                // and the current GameItem is kept.
                TextAsset _jsonFile = AssetUtils.Get<TextAsset>("filling_local_initial_game_item", "Data");
                if (_jsonFile != null)
                {
                    itemModel = JsonMapper.ToObject<FillingGameItem>(_jsonFile.text);
                }
            }

			string configCache = PlayerPrefs.GetString("fill_game_local_game_config_key");
			FillingGameConfig configModel = null;
			if (!string.IsNullOrEmpty(configCache))
			{
				configModel = JsonMapper.ToObject<FillingGameConfig>(configCache);
			}
            else
            {
                TextAsset _jsonFile = AssetUtils.Get<TextAsset>("filling_local_initial_game_config", "Data");
                if (_jsonFile != null)
                {
                    configModel = JsonMapper.ToObject<FillingGameConfig>(_jsonFile.text);
                }
            }

			// Either model may be null here. LoadGameInfo skips null arguments, so the existing
			// values survive.
			LoadGameInfo (itemModel, configModel);
		}

		private void saveToLocal ()
		{
			if (GameItem != null) {
				string itemCache = JsonMapper.ToJson (GameItem);
				PlayerPrefs.SetString ("fill_game_local_game_item_key", itemCache);
			}

			if (GameConfig != null) {
                // Logs the raw reward table on every save.
                Debug.Log(JsonMapper.ToJson(GameConfig.level_stage_reward_model));
				string configCache = JsonMapper.ToJson (GameConfig);
				PlayerPrefs.SetString ("fill_game_local_game_config_key", configCache);
			}

			PlayerPrefs.Save ();
		}

		// update gameItem and gameConfig from API, set gameInfoLoaded flag

		public void LoadGameInfo(FillingGameItem gameItem, FillingGameConfig gameConfig = null)
		{
			// A null item leaves GameItem and itemTimestamp as they were.
			if (gameItem != null) {
				GameItem = gameItem;
				// Seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fractional part.
				TimeSpan t = DateTime.UtcNow - new DateTime (1970, 1, 1, 0, 0, 0, 0);
				itemTimestamp = Convert.ToInt64 (t.TotalSeconds);
				GameInfoLoaded = true;
			}
			if (gameConfig != null)
			{
				GameConfig = gameConfig;
				// Must follow the assignment because parseReward reads GameConfig. A config whose
				// level_stage_reward_model is null throws there.
				parseReward ();
				GameInfoLoaded = true;
			}

			// The native side is told once both the item and the config are held.
			if (GameItem != null && GameConfig != null) {
				// Runs on every call once both parts are held, including a call with two null
				// arguments.
				FillGameDataHasChanged ();
			}

			if (UseLocalDataFirstWhenNoData)
			{
				// Saves the current fields, not just the arguments, so a config-only call also
				// rewrites the stored item.
				saveToLocal ();
			}
		}

		// reward

		private class FillingGameStageReward
		{
			/// <summary>
			/// All four bounds are inclusive. Each row comes from one level-range key paired with
			/// one stage-range key.
			/// </summary>
			public int MinLevel;
			public int MaxLevel;
			public int MinStage;
			public int MaxStage;
			public int Reward;
		}

		/// <summary>
		/// Rebuilt by parseReward in dictionary enumeration order, which decides the winner when
		/// ranges overlap.
		/// </summary>
		private List<FillingGameStageReward> rewardModels;

		public int StageReward (int level, int stage)
		{
			// The first matching row wins. For example, rows level 1-5/stage 1-3 → 10 and level
			// 1-5/stage 4-9 → 20 give 20 for level 2, stage 6. No match returns 0.
			foreach (var model in rewardModels) {
				if (level >= model.MinLevel && level <= model.MaxLevel && stage >= model.MinStage && stage <= model.MaxStage) {
					return model.Reward;
				}
			}
			return 0;
		}

		public int CoinsNeededForHint ()
		{
			// Fixed at 200; the config is not consulted.
			return 200;
		}

		public int HintReward (int level, int stage)
		{
			// The level is ignored. Stages 8, 16, 24 give 1 hint, and so does stage 0, because 0 %
			// 8 is 0.
			if (stage % 8 == 0) {
				return 1;
			}
			else {
				return 0;
			}
		}

		// parse reward

		private void parseReward()
		{
			// Cleared first so a new config replaces the rows instead of adding to them.
			rewardModels.Clear();
			var reward_model = GameConfig.level_stage_reward_model;
			foreach (var level_key in reward_model.Keys)
			{
				// Keys are "N" or "N-M". For example, "3-7" gives levels 3 to 7 and "4" gives 4 to
				// 4. Parts after the second are ignored, and non-numeric text makes
				// Convert.ToInt32 throw a FormatException.
				string[] level_parsed = level_key.Split('-');
				int minLevel = Convert.ToInt32(level_parsed[0]);
				int maxLevel = minLevel;
				if (level_parsed.Length > 1)
				{
					maxLevel = Convert.ToInt32(level_parsed[1]);
				}

				Dictionary<string, int> stage_reward = reward_model[level_key];
				foreach (var stage_key in stage_reward.Keys)
				{
					// Stage keys follow the same "N" or "N-M" format as level keys.
					string[] stage_parsed = stage_key.Split('-');
					int minStage = Convert.ToInt32(stage_parsed[0]);
					int maxStage = minStage;
					if (stage_parsed.Length > 1)
					{
						maxStage = Convert.ToInt32(stage_parsed[1]);
					}

					int reward = stage_reward[stage_key];

					FillingGameStageReward model = new FillingGameStageReward();
					model.MinLevel = minLevel;
					model.MaxLevel = maxLevel;
					model.MinStage = minStage;
					model.MaxStage = maxStage;
					model.Reward = reward;
					rewardModels.Add(model);
				}
			}
		}

		// notify game view

		private void FillGameDataHasChanged()
		{
			// Reads both GameItem and GameConfig, so it must only run after LoadGameInfo has
			// checked that neither is null.
			JsonData tagValueJson = new JsonData();
			tagValueJson ["level"] = GameItem.level;
			tagValueJson ["stage"] = GameItem.stage;
			tagValueJson ["max_level"] = GameConfig.max_level_count;
			tagValueJson ["stage_count"] = GameConfig.stage_count_for_level;
			MessageToNativeBridge.SendMessageToNative ("fo_game_data_changed", tagValueJson.ToJson ());
		}
	}

	public class FillingGameItem
	{
		public long cool_down_remain_time_for_new_level;
		public int hint;
		public int level;
		public int stage;
		public bool level_clear;
	}
	
}
