/*
 * Sends the cached current user in a POST to "/user/" followed by that user's id, together with a
 * caller-set action string. The response model returns the user.
 */
using UnityEngine;
using GiftUnityNetwork;
using GiftClient.Utils;
using LitJson;


namespace GiftClient
{
	public class UpdateCurrentUserAPIOperation:GiftAPIOperation
	{
        public UpdateCurrentUserAPIOperation():base()
        {
            method = "POST";
			string userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
			if(userId==null)
			{
				userId = "no_user_id";
			}
			route = "/user/"+userId;
        }
	}

	public class UpdateCurrentUserAPIInput:GiftAPIInput{
		public string action;
		public GiftUser user;
		/// <summary>
		/// The user is read from the cache when the input is constructed, so later cache changes
		/// are not picked up by this input.
		/// </summary>
		public UpdateCurrentUserAPIInput():base(){
			user = Singleton<GiftUserInfoCache>.Instance.CurrentUser;
		}
	}

	public class UpdateCurrentUserAPIOutput:GiftAPIOutput{
		public GiftUser user;
	}
}
