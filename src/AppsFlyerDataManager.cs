using System.Collections;
using LitJson;

/// <summary>
/// Holds the AppsFlyer keys and the attribution of this install. The attribution SDK hands its
/// conversion data to onConversionDataReceived.
/// </summary>
public class AppsFlyerDataManager : Singleton<AppsFlyerDataManager>
{
	public string AppsFlyerKey;
	public string iOSAppId;

	/// <summary>
	/// Raised when the conversion data brings another user category (af_status).
	/// </summary>
	public UserChannelDidConfirmed CategoryChangedCallBack;

	public AppsFlyerConversionInfo ConversionInfo;

	public void onConversionDataReceived(string json)
	{
		JsonData data = JsonMapper.ToObject(json);
		string oldCategory = ConversionInfo.UserCategory;
		ConversionInfo = new AppsFlyerConversionInfo
		{
			UserCategory = value(data, "af_status"),
			AFChannel = value(data, "af_channel"),
			CampaignID = value(data, "campaign_id"),
			MediaSource = value(data, "media_source"),
			AFSiteId = value(data, "af_siteid"),
		};
		if (ConversionInfo.UserCategory != oldCategory && CategoryChangedCallBack != null)
		{
			CategoryChangedCallBack();
		}
	}

	private static string value(JsonData data, string key)
	{
		if (!data.IsObject || !((IDictionary)data).Contains(key) || data[key] == null)
		{
			return null;
		}
		return data[key].IsString ? (string)data[key] : data[key].ToJson();
	}
}
