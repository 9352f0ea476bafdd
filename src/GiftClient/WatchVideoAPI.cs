/*
 * Video bonus call types: a POST routed by the current user id (or "no_user_id") that sends the
 * game reward and gets back the user, the reward and an error code.
 */
using GiftUnityNetwork;

namespace GiftClient
{

	public class WatchVideoAPIOperation : GiftAPIOperation
	{
		#region implemented abstract members of GiftAPIOperation

		public WatchVideoAPIOperation ()
		{
			this.method = "POST";

			string cuid = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (cuid == null) {
				cuid = "no_user_id";
			}
			this.route = "/bonus/video_bonus/" + cuid;
		}

		#endregion

	}

	public class WatchVideoAPIInput : GiftAPIInput
	{
		public int game_reward;

	}

	public class WatchVideoAPIOutput : GiftAPIOutput
	{
		public GiftUser user;
		public int reward;
		public int error_code = 0;
		public string error_msg;
	}

}
