/// <summary>
/// Unset fields stay null, so readers must handle null on either platform.
/// </summary>
public struct AppsFlyerConversionInfo {

	//iOS 独有部分
	public string UserCategory;
	public string AFChannel;
	public string CampaignID;

	//安卓&iOS 相同部分
    public string MediaSource;
	public string AFSiteId;

}
