/*
 * Coin-cost call types: the operation POSTs to a route ending in the current user's id, or
 * "no_user_id" when none is set, with the cost and a reason as input.
 */
using GiftUnityNetwork;

namespace GiftClient
{

	public class DeductCoinsAPIOperation : GiftAPIOperation
	{
		#region implemented abstract members of GiftAPIOperation

		public DeductCoinsAPIOperation ()
		{
			this.method = "POST";

			string cuid = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (cuid == null) {
				cuid = "no_user_id";
			}
			this.route = "/coins/cost/" + cuid;
		}

		#endregion

	}

	public class DeductCoinsAPIInput : GiftAPIInput
	{
		public long cost_coins;
		public string reason;

	}

	public class DeductCoinsAPIOutput : GiftAPIOutput
	{
		public GiftUser user;
		public int error_code = 0;
		public string error_msg;
	}

}
