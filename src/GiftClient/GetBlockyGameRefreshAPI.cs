/*
 * Blocky game refresh call types, a POST routed by the current user id, plus the game config whose
 * reward table BlockyGameInfoCache parses into ranges.
 */
using System.Collections.Generic;
using GiftUnityNetwork;

namespace GiftClient
{

	public class BlockyGameRefreshAPIOperation : GiftAPIOperation
	{
		#region implemented abstract members of GiftAPIOperation

		public BlockyGameRefreshAPIOperation ()
		{
			this.method = "POST";

			string cuid = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (cuid == null) {
				cuid = "no_user_id";
			}
			this.route = "/game/blocky_game/refresh/" + cuid;
		}

		#endregion

	}

	public class BlockyGameRefreshAPIInput : GiftAPIInput
	{
	}

	public class BlockyGameRefreshAPIOutput : GiftAPIOutput
	{
		public string game_id;
		public BlockyGameItem game_item;
		public BlockyGameConfig game_config;
	}

    public class BlockyGameConfig {
		public int stage_count_for_level;
		public int max_level_count;
		/// <summary>
		/// Outer keys are level ranges and inner keys are stage ranges, each written as "min-max"
		/// or a single number, and each inner value is a reward.
		/// </summary>
		public Dictionary<string, Dictionary<string, int>> level_stage_reward_model;
	}
}
