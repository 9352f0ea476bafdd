namespace GiftFireHoseNetwork
{
	/// <summary>
	/// The tracker of the XiAd SDK event server (XiAdSDKAPIBaseInfo). Only the user id is configured
	/// here; nothing in this code reports through it.
	/// </summary>
	public class XiAdSDKTrack : global::MonoSingleton<XiAdSDKTrack>
	{
		private string userId;

		public void ConfigUserId(string user_id)
		{
			userId = user_id;
		}
	}
}
