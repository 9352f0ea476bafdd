/*
 * Keeps the current user, first rebuilt from JSON saved in PlayerPrefs, and replaces it with fresh
 * data from callers or native messages. Observers are multicast Action delegates. ReloadUser can
 * fire first-load, reload and coins-changed events, while UpdateCoinsInfo changes only coins.
 * Native set_user and user_card_claimed messages reach this class only after
 * RegisterAsAnObserveToReceiveNativeUser has been called.
 */
using System;
using UnityEngine;

using GiftClient;
using GiftDeviceInfo;

namespace GiftClient
{
	public class GiftUserInfoCache : Singleton<GiftUserInfoCache>
	{
		private const string UNITY_LOCAL_SAVED_USER_INFO_KEY = "unity_local_user_info";

		private Action userFirstLoadedObservers;
		private Action userReLoadedObservers;
		private Action coinsChangedObservers;
		private Action userClaimCardObservers;

		private GiftUser currentUser;

		public GiftUserInfoCache ()
		{
			// findLocalUser always returns an object, so currentUser starts non-null and later
			// methods read its fields without checking it.
			currentUser = findLocalUser ();
		}

		public GiftUser CurrentUser {
			get {
				return currentUser;
			}
		}

		public void RegisterAsAnObserveToReceiveNativeUser() {
			MessageConnectUnityClient.Instance.AddMessageReceiver (GiftMessageSetUser, setUser);
			MessageConnectUnityClient.Instance.AddMessageReceiver (GiftMessageUserCardClaimed, userCardClaimed);
		}


		#region User observers

		public void AddUserFirstLoadedObserver(Action observer) {
			userFirstLoadedObservers += observer;
		}

		public void RemoveUserFirstLoadedObserver(Action observer) {
			userFirstLoadedObservers -= observer;
		}

		
		public void AddUserReLoadedObservers(Action observer) {
			userReLoadedObservers += observer;
		}

		public void RemoveUserReLoadedObservers(Action observer) {
			userReLoadedObservers -= observer;
		}


        public void AddUserClaimCardObservers(Action observer)
        {
            userClaimCardObservers += observer;
        }

        public void RemoveUserClaimCardObservers(Action observer)
        {
            userClaimCardObservers -= observer;
        }


        #endregion


        #region Coins observers

        public void AddCoinsChangedObserver(Action observer) {
			coinsChangedObservers += observer;
		}

		public void RemoveCoinsChangedObserver(Action observer) {
			coinsChangedObservers -= observer;
		}

		#endregion


		/// <summary>
		/// Reload user with freah user data, include login
		/// </summary>
		/// <param name="user">User.</param>
		public void ReloadUser(GiftUser user) {
			// Users without an id are ignored. First-load observers fire only when the previous
			// user had no id, reload observers fire on every accepted call, and coin observers
			// fire only if the count changed, for example from 100 to 120.
			if (user.user_id != null) {
				bool firstTimeUser = currentUser.user_id == null;
				int previousCoins = currentUser.coins;

				currentUser = user;
				// Sets the PlayerPrefs value but does not call PlayerPrefs.Save, unlike
				// DeleteUserFromDevice.
				saveUserInfo (user);

				if (firstTimeUser && userFirstLoadedObservers != null) {
					userFirstLoadedObservers ();
				}
				if (userReLoadedObservers != null) {
					userReLoadedObservers ();
				}

				if (user.coins != previousCoins) {
					if (coinsChangedObservers != null) {			
						coinsChangedObservers ();
					}
				}
			}
		}


		/// <summary>
		/// Coins info changed, eg. answer question
		/// </summary>
		/// <param name="user">User.</param>
		public void UpdateCoinsInfo(GiftUser user) {
			// Copies only the coin count into the held user and does not persist it; a null
			// argument or an unchanged count does nothing.
			if (user != null && user.coins != currentUser.coins) {
				currentUser.coins = user.coins;
				if (coinsChangedObservers != null) {			
					coinsChangedObservers ();
				}
			}
		}


		public void DeleteUserFromDevice() {
			PlayerPrefs.DeleteKey(UNITY_LOCAL_SAVED_USER_INFO_KEY);
			PlayerPrefs.Save();

            // Also clears the native layer's copy; the in-memory currentUser stays as it is.
            GiftDeviceCommonInfoFetcher.DeleteUserFromDevice();
		}


		private GiftUser findLocalUser() {
			var user = fetchLocalSavedUser ();
			if (user == null) {
				user = new GiftUser ();
			}

			// The name is filled from the device only when missing, but the country code is
			// overwritten from the device on every load.
			if (user.name == null) {
				user.name = GiftDeviceCommonInfoFetcher.DeviceSavedUserName ();
			}
            user.country_code = GiftDeviceCommonInfoFetcher.CountryCode();
            return user;
		}


		private void saveUserInfo(GiftUser user) {
			string json = null;
			try {
				json = LitJson.JsonMapper.ToJson (user);
			} catch(Exception e) {
				Debug.Log ("serilize local user info exception " + e.ToString ());
			}

			if (json != null) {
				PlayerPrefs.SetString (UNITY_LOCAL_SAVED_USER_INFO_KEY, json);
			}
		}

		private GiftUser fetchLocalSavedUser() {
			string json = PlayerPrefs.GetString (UNITY_LOCAL_SAVED_USER_INFO_KEY);

			// A parse exception is logged and turned into null, so findLocalUser builds a blank
			// user.
			try {
				return LitJson.JsonMapper.ToObject<GiftUser> (json);
			} catch(Exception e) {
				Debug.Log ("deserilize local user info exception " + e.ToString ());
				return null;
			}
		}



		private const string GiftMessageSetUser = "set_user";

		private const string GiftMessageUserCardClaimed = "user_card_claimed";

		private string setUser(string userJson) {
			Debug.Log ("Did Set User " + userJson);

            GiftUser user = LitJson.JsonMapper.ToObject<GiftUser>(userJson);
            ReloadUser(user);

            return "complete";
		}

		private string userCardClaimed (string userJson) {

			Debug.Log ("Did Claim card, User " + userJson);

            GiftUser user = LitJson.JsonMapper.ToObject<GiftUser>(userJson);
            ReloadUser(user);

            // Runs whether or not ReloadUser accepted the user.
            if (userClaimCardObservers != null) {
				userClaimCardObservers ();
			}

            return "complete";
		}
	}
}
