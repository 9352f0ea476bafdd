/*
 * Caches the Slices game state and rules, and tells native code when either changes. Data arrives
 * through LoadGameInfo, either from a server response or from loadLocalData. loadLocalData prefers
 * values saved in PlayerPrefs and falls back to bundled text assets. A new config is flattened by
 * parseReward into range records that StageReward searches. After every load where both parts are
 * present, level and stage limits are pushed to native code, and if the static flag is set, both
 * parts are also written back to PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using GiftClient.Utils;
using LitJson;
using System;

namespace GiftClient{
  public class SlicesGameInfoCache:Singleton<SlicesGameInfoCache> 
  { 
    /// <summary>
    /// Shared by every instance. When true, each LoadGameInfo call persists the current item and
    /// config, even a call that changed nothing.
    /// </summary>
    public static bool UseLocalDataFirstWhenNoData = false;
    public SlicesGameItem GameItem;
    public SlicesGameConfig GameConfig;

    /// <summary>
    /// Whole seconds since the Unix epoch, taken when a game item was last loaded.
    /// </summary>
    public long itemTimestamp;
    /// <summary>
    /// Rebuilt from GameConfig on each config load and never edited elsewhere.
    /// </summary>
    List<SlicesGameStageReward> rewardModels;
    /// <summary>
    /// Set once either part loads and never cleared.
    /// </summary>
    public bool GameInfoLoaded;
    public SlicesGameInfoCache():base(){
      rewardModels = new List<SlicesGameStageReward>();
    }


    /// <summary>
    /// Each part is read independently, and either one can end up null if neither source exists.
    /// Text that is present but is not valid JSON makes JsonMapper throw before LoadGameInfo is
    /// reached.
    /// </summary>
    public void loadLocalData(){
      string localGameItemString = PlayerPrefs.GetString("slices_game_local_game_item_key");
      SlicesGameItem localGameItem= null;
      if(!string.IsNullOrEmpty(localGameItemString)){
        localGameItem = JsonMapper.ToObject<SlicesGameItem>(localGameItemString);
      }else{

        TextAsset initialGameItemAsset = AssetUtils.Get<TextAsset>("slices_local_initial_game_item","Data");
        if(initialGameItemAsset!=null){
          localGameItem = JsonMapper.ToObject<SlicesGameItem>(initialGameItemAsset.text);
        }
      }

      string localGameConfigString = PlayerPrefs.GetString("slices_game_local_game_config_key");
      SlicesGameConfig localGameConfig = null;
      if(!string.IsNullOrEmpty(localGameConfigString)){
        localGameConfig = JsonMapper.ToObject<SlicesGameConfig>(localGameConfigString);
      }else{
        TextAsset initialGameConfigAsset = AssetUtils.Get<TextAsset>("slices_local_initial_game_config","Data");
        if(initialGameConfigAsset!=null){
          localGameConfig = JsonMapper.ToObject<SlicesGameConfig>(initialGameConfigAsset.text);
        }
      }
      LoadGameInfo(localGameItem,localGameConfig);
    }

    /// <summary>
    /// Writes only non-null parts, under the same keys that loadLocalData reads back.
    /// </summary>
    void saveToLocal(){
      if(GameItem!=null){
        string itemString = JsonMapper.ToJson(GameItem);
        PlayerPrefs.SetString("slices_game_local_game_item_key",itemString);
      }

      if(GameConfig!=null){
        string configString = JsonMapper.ToJson(GameConfig);
        PlayerPrefs.SetString("slices_game_local_game_config_key",configString);
      }
      PlayerPrefs.Save();
    }

    /// <summary>
    /// Null arguments keep the earlier values, so a call with only an item leaves the current
    /// config and its reward table in place.
    /// </summary>
    public void LoadGameInfo(SlicesGameItem gameItem,SlicesGameConfig gameConfig = null){
      //load game info
      if(gameItem !=null){
        GameItem = gameItem;
        // The span's TotalSeconds is a double, and Convert.ToInt64 rounds it to the nearest
        // second.
        TimeSpan diff = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        itemTimestamp = Convert.ToInt64(diff.TotalSeconds);
        GameInfoLoaded = true;
      }

      if(gameConfig !=null){
        GameConfig = gameConfig;
        // This must come after the assignment because parseReward reads the GameConfig field, not
        // the argument.
        parseReward();
        GameInfoLoaded = true;
      }

      if(UseLocalDataFirstWhenNoData){
        saveToLocal();
      }

      // This runs even when both arguments are null, and it reads both GameItem and GameConfig, so
      // it waits until each has been set at least once.
      if(GameItem!=null && GameConfig!=null){
        SlicesGameDataHasChanged();
      }

    }
    /// <summary>
    /// Returns the reward of the first record whose inclusive level and stage ranges both contain
    /// the inputs, or 0 if none does. With level key "1-5" and stage key "1-3" mapped to 10, level
    /// 4 stage 2 gives 10, while level 6 gives 0.
    /// </summary>
    public int StageReward(int level,int stage){
      foreach(SlicesGameStageReward reward in rewardModels){
        if(level>=reward.MinLevel && level<=reward.MaxLevel && stage>=reward.MinStage && stage <= reward.MaxStage){
          return reward.Reward;
        }
      } 
      return 0;
    }


    /// <summary>
    /// A fixed cost that does not depend on GameConfig.
    /// </summary>
    public int CoinsNeededForHint(){
      return 200;
    }

    /// <summary>
    /// Turns each level key and stage key pair into one record. Key "3" means 3 to 3, and "1-5"
    /// means 1 to 5. For example, {"1-5": {"1-3": 10, "4": 20}} yields levels 1 to 5 with stages 1
    /// to 3 for 10, and levels 1 to 5 with stage 4 for 20. Non-numeric key text makes
    /// Convert.ToInt32 throw.
    /// </summary>
    void parseReward(){
      rewardModels.Clear();
      Dictionary<string,Dictionary<string,int>> levelStageRewardModel = GameConfig.level_stage_reward_model;
      foreach(string key in levelStageRewardModel.Keys){
        string[] levelSplit = key.Split('-');
          int firstLevel = Convert.ToInt32(levelSplit[0]);
          int endLevel = firstLevel;
          if(levelSplit.Length>1){
            endLevel = Convert.ToInt32(levelSplit[1]);
          }
        Dictionary<string,int> stageReward = levelStageRewardModel[key];
        foreach(string stageRange in stageReward.Keys){
          string[] stageSplit = stageRange.Split('-');
          int firstStage = Convert.ToInt32(stageSplit[0]);
          int endStage = firstStage;
          if(stageSplit.Length>1){
            endStage = Convert.ToInt32(stageSplit[1]);
          } 
          int reward = stageReward[stageRange];
          SlicesGameStageReward rewardModel = new SlicesGameStageReward();

          rewardModel.MinLevel = firstLevel;
          rewardModel.MaxLevel = endLevel;
          rewardModel.MinStage = firstStage;
          rewardModel.MaxStage = endStage;
          rewardModel.Reward = reward;
          rewardModels.Add(rewardModel);
        }
      }
    }
    /// <summary>
    /// Sends one JSON object with the level, stage, max_level and stage_count keys to native code
    /// under the "slices_game_data_changed" message.
    /// </summary>
    void SlicesGameDataHasChanged(){
      JsonData sendData = new JsonData();
      sendData["level"] = GameItem.level;
      sendData["stage"] = GameItem.stage;
      sendData["max_level"] = GameConfig.max_level_count;
      sendData["stage_count"] = GameConfig.stage_count_for_level;

      MessageToNativeBridge.SendMessageToNative("slices_game_data_changed",sendData.ToJson());
    }


  }

  /// <summary>
  /// One flattened reward rule. All four bounds are inclusive.
  /// </summary>
  public class SlicesGameStageReward{
    public int MinLevel;
    public int MaxLevel;
    public int MinStage;
    public int MaxStage;
    public int Reward;
  }

  public class SlicesGameItem{
    public long cool_down_remain_time_for_new_level;
    public int hint;
    public int level;
    public int stage;
    public bool level_clear;
  }

}//GiftClient
