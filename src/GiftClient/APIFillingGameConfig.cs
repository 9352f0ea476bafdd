/*
 * Describes the two filling-game POST calls, play and refresh, and their results. Each operation
 * puts the current user's id at the end of its route, using the literal "no_user_id" when that id
 * is null. The input classes add no fields. Both outputs return a game_id and the FillingGameItem:
 * play also returns rewards and the updated user, and refresh also returns the game config.
 */
using GiftUnityNetwork;

namespace GiftClient
{
	public class FillingGamePlayAPIOperation : GiftAPIOperation
	{
		public FillingGamePlayAPIOperation ()
		{
			method = "POST";
			// Only user_id may be null here; CurrentUser itself is dereferenced, so a missing
			// current user throws a NullReferenceException before any route is built.
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (userID == null)
			{
				userID = "no_user_id";
			}
			route = "/game/filling_game/play/" + userID;
		}
	}

	public class FillingGamePlayAPIInput : GiftAPIInput
	{
		
	}

	public class FillingGamePlayAPIOutput
	{
		public string game_id;
		public FillingGameItem game_item;
		public int reward;
		public bool is_big_win;
		public int hint_reward;
		public GiftUser user;
	}

	public class FillingGameRefreshAPIOperation : GiftAPIOperation
	{
		public FillingGameRefreshAPIOperation()
		{
			method = "POST";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (userID == null)
			{
				userID = "no_user_id";
			}
			route = "/game/filling_game/refresh/" + userID;
		}
	}

	public class FillingGameRefreshAPIInput : GiftAPIInput
	{
		
	}

	public class FillingGameRefreshAPIOutput
	{
		public string game_id;
		public FillingGameItem game_item;
		public FillingGameConfig game_config;
	}
	
}
