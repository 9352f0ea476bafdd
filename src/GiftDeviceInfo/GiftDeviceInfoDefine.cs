namespace GiftDeviceInfo {

	/// <summary>
	/// success reports whether the fetch started by StartFetch completed.
	/// </summary>
	public delegate void GiftDeviceFetchResult(bool success);

	public interface IDeviceCommonInfo {

		void StartFetch(GiftDeviceFetchResult resultHanlder);

        // 国家
        string CountryCode();
		// 时区
		int TimeZone();

        // 设备 ID
        string DeviceId();
        // 广告 ID
        string AdvertiseId();

        // 设备 ID
        string OriginalDeviceId();
        // 广告 ID
        string OriginalAdvertiseId();

		// 手机本地类型
		string LocalizedModel();
		// 手机类型
		string DeviceModel();
		// 手机操作系统类型
		string OSTypeVersion();

		// 网络
		bool IsDeviceOutOfControl();

		// 平台：是 android 还是 ios
		string Platform();

        // 网络类型
        string NewtworkConfig();
        // 运营商
        string Carrier();

		// 设备记录的用户名
		string DeviceSavedUserName();

        /// <summary>
        /// Language code of the device locale, returned as a string.
        /// </summary>
        string LocalLanguageCode();

        // 删除保存的用户信息
        void DeleteUserFromDevice();
	}
}
