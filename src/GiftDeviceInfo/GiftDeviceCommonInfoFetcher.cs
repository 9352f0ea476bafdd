using System;

namespace GiftDeviceInfo {

	public class GiftDeviceCommonInfoFetcher 
	{
        #if UNITY_IOS
		private static IDeviceCommonInfo commonInfo = new DeviceCommonInfoiOS ();
        #else
		private static IDeviceCommonInfo commonInfo = new DeviceCommonInfoAndroid ();
        #endif


        public static void StartFetch(GiftDeviceFetchResult resultHanlder) {
            commonInfo.StartFetch(resultHanlder);
        }

        public static string CountryCode () {
			return commonInfo.CountryCode ();
		}

		public static int TimeZone () {
			return commonInfo.TimeZone();
		}

		public static string DeviceId () {
			return commonInfo.DeviceId ();
		}

		public static string AdvertiseId () {
			return commonInfo.AdvertiseId ();
		}

        public static string LocalizedModel()
        {
            return commonInfo.LocalizedModel();
        }


        public static string OriginalDeviceId () {
            return commonInfo.OriginalDeviceId ();
        }

        public static string OriginalAdvertiseId () {
            return commonInfo.OriginalAdvertiseId ();
        }

        public static string DeviceModel () {
			return commonInfo.DeviceModel ();
		}

		public static string OSTypeVersion () {
			return commonInfo.OSTypeVersion ();
		}

		public static bool IsDeviceOutOfControl () {
			return commonInfo.IsDeviceOutOfControl ();
		}

		public static string Platform () {
			return commonInfo.Platform();
		}

		public static string NewtworkConfig () {
			return commonInfo.NewtworkConfig();
		}

		public static string Carrier () {
			return commonInfo.Carrier();
		}

		public static string DeviceSavedUserName () {
			return commonInfo.DeviceSavedUserName ();
		}

		public static string LocalLanguageCode() {
			return commonInfo.LocalLanguageCode();
		}

        public static void DeleteUserFromDevice()
        {
            commonInfo.DeleteUserFromDevice();
        }
    }
}
