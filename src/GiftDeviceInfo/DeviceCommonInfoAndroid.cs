using System;
using System.Globalization;
using UnityEngine;

namespace GiftDeviceInfo
{

	/// <summary>
	/// The non-iOS implementation: answers from SystemInfo and the runtime. There is no advertising
	/// id, carrier or saved user name here, and nothing is kept natively.
	/// </summary>
	public class DeviceCommonInfoAndroid : IDeviceCommonInfo
	{
		public void StartFetch(GiftDeviceFetchResult resultHanlder)
		{
			if (resultHanlder != null)
			{
				resultHanlder(true);
			}
		}

		/// <summary>
		/// The current region, or "US" under the invariant culture (whose region "IV" is no country).
		/// </summary>
		public string CountryCode()
		{
			string code = RegionInfo.CurrentRegion.TwoLetterISORegionName;
			return code == "IV" ? "US" : code;
		}

		/// <summary>
		/// The local offset from UTC in whole hours.
		/// </summary>
		public int TimeZone()
		{
			return (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalHours;
		}

		public string DeviceId()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		public string AdvertiseId()
		{
			return string.Empty;
		}

		public string OriginalDeviceId()
		{
			return DeviceId();
		}

		public string OriginalAdvertiseId()
		{
			return AdvertiseId();
		}

		public string LocalizedModel()
		{
			return SystemInfo.deviceModel;
		}

		public string DeviceModel()
		{
			return SystemInfo.deviceModel;
		}

		public string OSTypeVersion()
		{
			return SystemInfo.operatingSystem;
		}

		public bool IsDeviceOutOfControl()
		{
			return false;
		}

		public string Platform()
		{
			return "android";
		}

		public string NewtworkConfig()
		{
			return Application.internetReachability.ToString();
		}

		public string Carrier()
		{
			return string.Empty;
		}

		/// <summary>
		/// Null, so the server names the user.
		/// </summary>
		public string DeviceSavedUserName()
		{
			return null;
		}

		public string LocalLanguageCode()
		{
			return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		}

		public void DeleteUserFromDevice()
		{
		}
	}
}
