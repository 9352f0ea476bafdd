/*
 * Defines two POST requests for the Slices game, play and refresh, each routed by the cached
 * current user's id or a placeholder when that id is null. Both inputs are empty. A play returns
 * the reward, a big-win flag, a hint reward, the updated game item and the user. A refresh returns
 * the game item and game config, which match the two arguments of
 * SlicesGameInfoCache.LoadGameInfo.
 */
using UnityEngine;
using GiftUnityNetwork;
using GiftClient.Utils;
using LitJson;

namespace GiftClient{
	public class SlicesGamePlayAPIOperation:GiftAPIOperation
	{
        public SlicesGamePlayAPIOperation():base()
        {
            method = "POST";
			string userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
			if(userId==null)
			{
				userId = "no_user_id";
			}
			route = "/game/slices_game/play/"+userId;
        }
	}


	/// <summary>
	/// Has no fields, so the request body holds only what GiftAPIInput defines.
	/// </summary>
	public class SlicesGamePlayAPIInput:GiftAPIInput{
	}
	public class SlicesGamePlayAPIOutput:GiftAPIOutput{
      public string game_id;
      public int reward;
      public bool is_big_win;
      public int hint_reward;
      public SlicesGameItem game_item;
      public GiftUser user;
	}



	/// <summary>
	/// Differs from the play operation only in its route's last segment.
	/// </summary>
	public class SlicesGameRefreshAPIOperation:GiftAPIOperation
	{
        public SlicesGameRefreshAPIOperation():base()
        {
            method = "POST";
			string userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
			if(userId==null)
			{
				userId = "no_user_id";
			}
			route = "/game/slices_game/refresh/"+userId;
        }
	}


	public class SlicesGameRefreshAPIInput:GiftAPIInput{
	}
	public class SlicesGameRefreshAPIOutput:GiftAPIOutput{
      public string game_id;
      public SlicesGameItem game_item;
      public SlicesGameConfig game_config;
	}
}
