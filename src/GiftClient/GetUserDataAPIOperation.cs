/*
 * Defines a GET request for a user's stored data, routed by the cached current user's id. The
 * response model carries a single no-ads purchase flag.
 */
using UnityEngine;
using GiftUnityNetwork;
using GiftClient.Utils;
using LitJson;

namespace GiftClient
{
	public class GetUserDataAPIOperation:GiftAPIOperation
	{
        public GetUserDataAPIOperation():base()
        {
            method = "GET";
			string userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
			// A null id becomes a fixed placeholder, so the route is still well formed, for
			// example "/tbc/user/user_data/no_user_id".
			if(userId==null)
			{
				userId = "no_user_id";
			}
			route = "/tbc/user/user_data/"+userId;
        }
	}

	public class GetUserDataAPIInput:GiftAPIInput{
		public GetUserDataAPIInput():base(){
		}
	}

	public class GetUserDataAPIOutput
	{
      public bool is_Purchase_NoAds;
	}
}
