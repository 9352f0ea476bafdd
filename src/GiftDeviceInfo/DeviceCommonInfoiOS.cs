/*
 * Implements IDeviceCommonInfo on iOS, with each query forwarded to a native function linked into
 * the app binary. StartFetch has nothing to load and reports success at once. IsDeviceOutOfControl
 * is the only method that converts the native value; every other method returns it unchanged.
 */
using System.Runtime.InteropServices;
using System;

namespace GiftDeviceInfo {

	public class DeviceCommonInfoiOS : IDeviceCommonInfo 
	{

		#region DLLImport

		/// <summary>
		/// "__Internal" binds to functions statically linked into the iOS player, so each declared
		/// name must match an exported C symbol there.
		/// </summary>
		[DllImport("__Internal")]
		private static extern string country_code ();

		[DllImport("__Internal")]
		private static extern int current_timezone();

		[DllImport("__Internal")]
		private static extern string device_id();

		[DllImport("__Internal")]
		private static extern string advertise_id();



        [DllImport("__Internal")]
        private static extern string original_device_id();

        [DllImport("__Internal")]
        private static extern string original_advertise_id();

        [DllImport("__Internal")]
        private static extern string localizedModel();

        [DllImport("__Internal")]
        private static extern string device_model();

        [DllImport("__Internal")]
        private static extern string os_TypeVersion();

        [DllImport("__Internal")]
        private static extern string needWuPower();

        [DllImport("__Internal")]
        private static extern string platform();

        [DllImport("__Internal")]
        private static extern string network_config();

        [DllImport("__Internal")]
        private static extern string carrier();

        [DllImport("__Internal")]
        private static extern string device_saved_user_name();

        [DllImport("__Internal")]
        private static extern string local_language_code();

        [DllImport("__Internal")]
        private static extern void delete_user_info_from_device();



        [DllImport("__Internal")]
        private static extern string current_IDFA();

		[DllImport("__Internal")]
		private static extern string current_vendor_ID();

		#endregion


        #region implement IDeviceCommonInfo

        /// <summary>
        /// Calls the handler synchronously with true; a null handler is skipped.
        /// </summary>
        public void StartFetch(GiftDeviceFetchResult resultHanlder) {
            if (resultHanlder != null) {
                resultHanlder(true);
            }
        }

        public string CountryCode() {
			return country_code ();
		}

		public int TimeZone () {
			return current_timezone ();
		}

		public string DeviceId () {
			return device_id ();
		}

		public string AdvertiseId () {
			return advertise_id ();
		}

        public string OriginalDeviceId () {
            return original_device_id ();
        }

        public string OriginalAdvertiseId () {
            return original_advertise_id ();
        }

        public string LocalizedModel () {
            return localizedModel ();
        }

        public string DeviceModel () {
            return device_model ();
		}

		public string OSTypeVersion () {
			return os_TypeVersion ();
		}

		public bool IsDeviceOutOfControl () {
			// Only the exact string "YES" yields true; any other value, including null, gives
			// false.
			return needWuPower() == "YES";
		}


		public string Platform() {
			return platform ();
		}

		public string NewtworkConfig() {
			return network_config ();
		}

		public string Carrier() {
			return carrier ();
		}

		public string DeviceSavedUserName () {
			return device_saved_user_name ();
		}

		public string LocalLanguageCode() {
			return local_language_code();
		}

        /// <summary>
        /// Reached through GiftDeviceCommonInfoFetcher after GiftUserInfoCache removes its
        /// PlayerPrefs entry.
        /// </summary>
        public void DeleteUserFromDevice()
        {
            delete_user_info_from_device();
        }
        #endregion

    }

}
