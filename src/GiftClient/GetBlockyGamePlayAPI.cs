/*
 * Blocky game play call types: a POST whose route ends in the current user id, with an empty input
 * and an output carrying the reward, hint reward, updated item and user.
 */
using GiftUnityNetwork;

namespace GiftClient
{

	public class BlockyGamePlayAPIOperation : GiftAPIOperation
	{
		#region implemented abstract members of GiftAPIOperation

		public BlockyGamePlayAPIOperation ()
		{
			this.method = "POST";

			string cuid = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (cuid == null) {
				cuid = "no_user_id";
			}
			this.route = "/game/blocky_game/play/" + cuid;
		}

		#endregion

	}

	public class BlockyGamePlayAPIInput : GiftAPIInput
	{
	}

	public class BlockyGamePlayAPIOutput : GiftAPIOutput
	{
		public string game_id;
		public int reward;
		public bool is_big_win;
		public int hint_reward;
		public BlockyGameItem game_item;
		public GiftUser user;
	}
}
