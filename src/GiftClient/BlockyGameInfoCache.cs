/*
 * Holds the blocky game item and config, restores them from PlayerPrefs or a bundled text asset,
 * and turns the config's reward table into range records. Both loading paths end in LoadGameInfo,
 * which stores whichever value arrives, stamps the item time and rebuilds the reward list when a
 * config arrives. It can also write both values back to PlayerPrefs, and it notifies the native
 * side once both are held. StageReward returns 0 until a config has been parsed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GiftClient;

namespace GiftClient
{
public class BlockyGameInfoCache : Singleton<BlockyGameInfoCache>
    {
		/// <summary>
		/// Static, so it applies to all instances; when true, each LoadGameInfo call writes the
		/// held values to PlayerPrefs so a later loadLocalData finds them there.
		/// </summary>
		public static bool UseLocalDataFirstWhenNoData;
        public BlockyGameItem GameItem;
        public BlockyGameConfig GameConfig;
        /// <summary>
        /// Seconds since the Unix epoch (UTC) at which the last non-null item was stored; loads
        /// that carry only a config leave it unchanged.
        /// </summary>
        public long itemTimestamp;
        private List<BlockyGameStageReward> rewardModels;
		public bool GameInfoLoaded = false;
		
		public BlockyGameInfoCache()
		{
			// Starts empty so StageReward can run, returning 0, before any config is parsed.
			rewardModels = new List<BlockyGameStageReward>();
		}

		public void loadLocalData() {
			// always use cached first
			string itemJson = PlayerPrefs.GetString("blocky_game_local_game_item_key");
			BlockyGameItem item = null;
			if (!string.IsNullOrEmpty(itemJson)) {
				item = LitJson.JsonMapper.ToObject<BlockyGameItem>(itemJson);
			} else {
				// With no saved JSON this falls back to the shipped asset; if the lookup gives
				// null, item stays null and LoadGameInfo keeps the current GameItem.
				TextAsset localData = AssetUtils.Get<TextAsset>("blocky_local_initial_game_item", "Data");
				if (localData != null) {
					item = LitJson.JsonMapper.ToObject<BlockyGameItem>(localData.text);
				}
			}

			string configJson = PlayerPrefs.GetString("blocky_game_local_game_config_key");
			BlockyGameConfig config = null;
			if (!string.IsNullOrEmpty(configJson)) {
				config = LitJson.JsonMapper.ToObject<BlockyGameConfig>(configJson);
			} else {
				TextAsset localData = AssetUtils.Get<TextAsset>("blocky_local_initial_game_config", "Data");
				if (localData != null) {
					config = LitJson.JsonMapper.ToObject<BlockyGameConfig>(localData.text);
				}
			}

			// The native notification reads both GameItem and GameConfig, so it is sent once both
			// are set by this call or an earlier one.
			LoadGameInfo(item, config);
		}

		private void saveToLocal() {
            if (GameItem != null) {
                string gameItemJson = LitJson.JsonMapper.ToJson(GameItem);
                PlayerPrefs.SetString("blocky_game_local_game_item_key", gameItemJson);
            }
           
            if (GameConfig != null) {
                string gameconfigJson = LitJson.JsonMapper.ToJson(GameConfig);
                PlayerPrefs.SetString("blocky_game_local_game_config_key", gameconfigJson);
            }

            PlayerPrefs.Save();
		}

        /// <summary>
        /// A null argument leaves its field unchanged, so the item and the config can be updated
        /// separately.
        /// </summary>
        public void LoadGameInfo(BlockyGameItem gameItem, BlockyGameConfig gameConfig = null){
            if (gameItem != null) {
                GameItem = gameItem;
                // Convert.ToInt64 rounds to the nearest whole second, so 1.6 s past a second
                // boundary is stored as the next second.
                var timeSpan = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                itemTimestamp = Convert.ToInt64(timeSpan.TotalSeconds);
				GameInfoLoaded = true;
            }
            
			if (gameConfig != null) {
				GameConfig = gameConfig;
                parseReward();
				GameInfoLoaded = true;
			}

			// Runs even when both arguments are null; saveToLocal skips whichever field is still
			// null.
			if (UseLocalDataFirstWhenNoData) {
				saveToLocal();
			}

			// Sent on every call once both the item and the config are held.
			if (GameItem != null && GameConfig != null) {
				BlockyGameDataHasChanged();
			}
       }

        /// <summary>
        /// Inclusive bounds, and the first matching range in list order wins. With a key of "1-5"
        /// mapping "1-8" to 10, level 3 at stage 8 returns 10, and level 6 returns 0.
        /// </summary>
        public int StageReward(int level, int stage){
            foreach (BlockyGameStageReward stageReward in rewardModels) {
                if (level >= stageReward.MinLevel && level <= stageReward.MaxLevel && stage >= stageReward.MinStage && stage <= stageReward.MaxStage) {
                    return stageReward.Reward;
                }
            }
    
            return 0;
        }

        public int CoinsNeededForHint() {
            return 200;
        }

        public int HintReward(int level, int stage) 
        {
            // One hint on every eighth stage: stage 8 or 16 gives 1, stage 9 gives 0, and stage 0
            // also gives 1.
            return stage % 8 == 0 ? 1 : 0;
        }

        /// <summary>
        /// Clears first so a new config replaces the old ranges instead of adding to them. Keys are
        /// "min-max" or a single number: "1-5" gives 1..5, "3" gives 3..3, and any part after a
        /// second dash is ignored. An empty or non-numeric part makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        private void parseReward(){
			rewardModels.Clear();
			Dictionary<string, Dictionary<string, int>> level2rewardModel = GameConfig.level_stage_reward_model;
			foreach (string levelStr in level2rewardModel.Keys) {
				string[] levelComponents = levelStr.Split('-');

				int minLevel = Convert.ToInt32(levelComponents[0]);
				int maxLevel = minLevel;
				if (levelComponents.Length > 1) {
					maxLevel = Convert.ToInt32(levelComponents[1]);
				}
					
				Dictionary<string, int> stage2Reward = level2rewardModel [levelStr];
				foreach (string stageStr in stage2Reward.Keys) {
					string[] stageComponents = stageStr.Split('-');

					int minStage = Convert.ToInt32(stageComponents[0]);
					int maxStage = minStage;
					if (stageComponents.Length > 1) {
						maxStage = Convert.ToInt32(stageComponents[1]);
					}

					int reward = stage2Reward [stageStr];

					var pair = new BlockyGameStageReward();
					pair.MinLevel = minLevel;
					pair.MaxLevel = maxLevel;
					pair.MinStage = minStage;
					pair.MaxStage = maxStage;
					pair.Reward = reward;
					rewardModels.Add(pair);
				}
			}
        }

		/// <summary>
		/// Reads GameItem and GameConfig without checks; LoadGameInfo calls this only after
		/// confirming both are non-null.
		/// </summary>
		private void BlockyGameDataHasChanged() {
			LitJson.JsonData json = new LitJson.JsonData();
			json ["level"] = this.GameItem.level;
			json ["stage"] = this.GameItem.stage;
			json ["max_level"] = this.GameConfig.max_level_count;
			json ["stage_count"] = this.GameConfig.stage_count_for_level;
			MessageToNativeBridge.SendMessageToNative ("blocky_game_data_changed", json.ToJson ());
		}
	}

    public class BlockyGameStageReward
    {
        public int MinLevel;
        public int MaxLevel;
        public int MinStage;
        public int MaxStage;
        public int Reward;
    }
}
