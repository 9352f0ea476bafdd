/*
 * Uploads the current user's data with a POST to the "upload_user_data" route, whatever the class
 * name suggests. The input carries the no-ads purchase flag, and the response model is empty.
 */
using UnityEngine;
using GiftUnityNetwork;
using GiftClient.Utils;
using LitJson;

namespace GiftClient
{
  public class LoadUserDataConfig{
    public bool is_Purchase_NoAds;
  }

	public class LoadUserDataAPIOperation:GiftAPIOperation
	{
        public LoadUserDataAPIOperation():base()
        {
            method = "POST";
			string userId = Singleton<GiftUserInfoCache>.Instance.CurrentUser.user_id;
			if(userId==null)
			{
				userId = "no_user_id";
			}
			route = "/tbc/user/upload_user_data/"+userId;
        }
	}

	public class LoadUserDataAPIInput:GiftAPIInput{
		/// <summary>
		/// The constructor leaves data null, so the caller must set it before sending the request.
		/// </summary>
		public LoadUserDataConfig data;
	
		public LoadUserDataAPIInput():base(){
		}
	}

	public class LoadUserDataAPIOutput
	{
	}
}
