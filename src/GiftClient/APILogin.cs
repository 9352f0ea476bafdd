/*
 * Builds the login call: a POST to "/user/" plus the user id (or "no_user_id"). Its input bundles
 * user, device and common info objects. Most of their members are get-only properties that call
 * GiftDeviceCommonInfoFetcher, Unity or the user cache each time they are read, so their values
 * are taken when read rather than when the object is built. The output carries the user and the
 * GiftRemoteConfig tree.
 */
using System;

using GiftUnityNetwork;
using GiftDeviceInfo;

using UnityEngine;

using LitJson;

namespace GiftClient
{
	public class LoginAPIOperation : GiftAPIOperation
	{
		public LoginAPIOperation()
		{
			method = "POST";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (userID == null)
			{
				userID = "no_user_id";
			}
			route = "/user/" + userID;
		}
	}

	public class LoginAPInput : GiftAPIInput
	{
		/// <summary>
		/// The only top-level value the caller sets; the three nested objects are created by the
		/// constructor.
		/// </summary>
		public string action;
		public LoginInputUserInfo user;
		public LoginInputDeviceInfo device_info;
		public LoginInputCommonInfo login_info;

		public LoginAPInput()
		{
			// Creating all three here means none of them is null when the input is read.
			user = new LoginInputUserInfo ();
			device_info = new LoginInputDeviceInfo ();
			login_info = new LoginInputCommonInfo ();
		}
	}

    public class LoginAPOutput
	{
		public GiftUser user;
		public GiftRemoteConfig remote_config;
	}

	/// <summary>
	/// LoginAPInput.login_info
	/// </summary>
	public class LoginInputCommonInfo
	{
		public LoginInputCommonInfo () {}

		/// <summary>
		/// Also exposed by LoginInputUserInfo; both read the same fetcher.
		/// </summary>
		public string country_code { get {return GiftDeviceCommonInfoFetcher.CountryCode();} }

		public string device_id { get { return GiftDeviceCommonInfoFetcher.DeviceId ();} }
		public string device_model { get { return  GiftDeviceCommonInfoFetcher.DeviceModel();} }

		/// <summary>
		/// The name of Unity's NetworkReachability value, such as "NotReachable" or
		/// "ReachableViaLocalAreaNetwork".
		/// </summary>
		public string network_type { get { return Application.internetReachability.ToString() ;} }
		public string network_config { get { return GiftDeviceCommonInfoFetcher.NewtworkConfig(); } }

		public string carrier { get { return GiftDeviceCommonInfoFetcher.Carrier(); } }

		public string os_TypeVersion { get { return GiftDeviceCommonInfoFetcher.OSTypeVersion(); } }
	}

	/// <summary>
	/// LoginAPInput.device_info
	/// </summary>
	public class LoginInputDeviceInfo
	{
		/// <summary>
		/// The only settable field in this class; everything else is computed.
		/// </summary>
		public string message_name;

		public LoginInputDeviceInfo()
		{
		}

		public string device_id
		{
			get 
			{
				return GiftDeviceCommonInfoFetcher.DeviceId ();
			}
		}

		public string advertise_id
		{
			get
			{
				return GiftDeviceCommonInfoFetcher.AdvertiseId ();
			}
		}

		/// <summary>
		/// in android platform it is brand name
		/// </summary>
		/// <value>The name of the device.</value>
		public string localizedModel
		{
			get
			{
				return GiftDeviceCommonInfoFetcher.LocalizedModel ();
			}
		}

		public string device_model
		{
			get
			{
				return GiftDeviceCommonInfoFetcher.DeviceModel ();
			}
		}

		public string os_TypeVersion
		{
			get
			{
				return GiftDeviceCommonInfoFetcher.OSTypeVersion ();
			}
		}

		public string needWuPower
		{
			get
			{
				// Turns the fetcher's bool into the strings "YES" and "NO".
				return GiftDeviceCommonInfoFetcher.IsDeviceOutOfControl()? "YES" : "NO";
			}
		}

		public string platform
		{
			get
			{
				return GiftDeviceCommonInfoFetcher.Platform();
			}
		}
	}

	/// <summary>
	/// LoginAPInput.user
	/// </summary>
	public class LoginInputUserInfo
	{
		/// <summary>
		/// The caller fills these fields; name, country_code and timezone below are computed.
		/// </summary>
		public string category;
		public string media_source;
		public string af_channel;
		public string campaign_id;
		public string ut;

		public LoginInputUserInfo ()
		{
		}

		/// <summary>
		/// Dereferences CurrentUser on every read, so it must be set before this property is read.
		/// </summary>
		public string name		{ get {return GiftUserInfoCache.Instance.CurrentUser.name;} }
		public string country_code { get {return GiftDeviceCommonInfoFetcher.CountryCode();} }
		/// <summary>
		/// An int, unlike the string-valued device fields.
		/// </summary>
		public int timezone			{ get {return GiftDeviceCommonInfoFetcher.TimeZone();} }
	}

}
