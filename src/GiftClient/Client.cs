/*
 * Every call creates a GiftClientRequest typed by operation, input and output, fills
 * request.API.input (or, for the leaderboard, request.API.operation), and returns what Request
 * returns without waiting for the reply. Where the caches are updated, the lambda handed to
 * Request does it, so a failed request reaches onFail and leaves the caches as they were, while a
 * null onSuccess still lets the caches update.
 */
using GiftUnityNetwork;
using LitJson;

namespace GiftClient
{
	/// <summary>
	/// The API calls. Login and ChangeUT put the returned user (and config) into GiftUserInfoCache
	/// and GiftConfigCache before calling back. Each returns the request id.
	/// </summary>
	public static class Client
	{
		/// <summary>
		/// Sends the install's attribution but no ut, so the server keeps the user's.
		/// </summary>
		public static string Login(RequestSuccess<LoginAPOutput> onSuccess, RequestFail onFail)
		{
			GiftClientRequest<LoginAPIOperation, LoginAPInput, LoginAPOutput> request = new GiftClientRequest<LoginAPIOperation, LoginAPInput, LoginAPOutput>();
			// Attribution is read from the AppsFlyerDataManager singleton at the moment of the
			// call, so a login sent before conversion data arrives carries whatever ConversionInfo
			// holds at that time.
			AppsFlyerConversionInfo conversion = Singleton<AppsFlyerDataManager>.Instance.ConversionInfo;
			request.API.input.action = "login";
			request.API.input.user.category = conversion.UserCategory;
			request.API.input.user.media_source = conversion.MediaSource;
			request.API.input.user.af_channel = conversion.AFChannel;
			request.API.input.user.campaign_id = conversion.CampaignID;
			return request.Request((LoginAPOutput output) =>
			{
				GiftUserInfoCache.Instance.ReloadUser(output.user);
				GiftConfigCache.Instance.ReloadConfig(output.remote_config);
				if (onSuccess != null)
				{
					onSuccess(output);
				}
			}, onFail);
		}

		/// <summary>
		/// The cached user changes only when the server has taken the new ut.
		/// </summary>
		public static string ChangeUT(string ut, RequestSuccess<UpdateCurrentUserAPIOutput> onSuccess, RequestFail onFail)
		{
			GiftClientRequest<UpdateCurrentUserAPIOperation, UpdateCurrentUserAPIInput, UpdateCurrentUserAPIOutput> request = new GiftClientRequest<UpdateCurrentUserAPIOperation, UpdateCurrentUserAPIInput, UpdateCurrentUserAPIOutput>();
			request.API.input.action = "update_user";
			// The JSON round trip builds a new GiftUser with the same serialized fields as the one
			// the input started with, so the ut set on the next line goes on that new object and
			// not on the earlier instance.
			request.API.input.user = JsonMapper.ToObject<GiftUser>(JsonMapper.ToJson(request.API.input.user));
			request.API.input.user.ut = ut;
			// Only output.user is reloaded here; the config cache keeps what the last login put
			// there.
			return request.Request((UpdateCurrentUserAPIOutput output) =>
			{
				GiftUserInfoCache.Instance.ReloadUser(output.user);
				if (onSuccess != null)
				{
					onSuccess(output);
				}
			}, onFail);
		}

		/// <summary>
		/// The score travels as two strings, a number part and a unit part, and is passed on
		/// unchanged; no cache is touched.
		/// </summary>
		public static string UpdateUserScoreInGameEvent(string event_id, string score_number_part, string score_unit_part, RequestSuccess<EventUpdateScoreAPIOutput> onSuccess, RequestFail onFail, string sub_event_id)
		{
			GiftClientRequest<EventUpdateScoreAPIOperation, EventUpdateScoreAPInput, EventUpdateScoreAPIOutput> request = new GiftClientRequest<EventUpdateScoreAPIOperation, EventUpdateScoreAPInput, EventUpdateScoreAPIOutput>();
			request.API.input.event_id = event_id;
			request.API.input.score_number_part = score_number_part;
			request.API.input.score_unit_part = score_unit_part;
			request.API.input.sub_event_id = sub_event_id;
			return request.Request(onSuccess, onFail);
		}

		public static string FetchGameEventInfo(RequestSuccess<EventFeedsAPIOutput> onSuccess, RequestFail onFail)
		{
			return new GiftClientRequest<EventFeedsAPIOperation, EventFeedsAPInput, EventFeedsAPIOutput>().Request(onSuccess, onFail);
		}

		public static string FetchLeaderBoardInfo(string event_id, RequestSuccess<LeaderBoardAPIOutput> onSuccess, RequestFail onFail, string sub_event_id)
		{
			GiftClientRequest<LeaderBoardAPIOperation, LeaderBoardAPInput, LeaderBoardAPIOutput> request = new GiftClientRequest<LeaderBoardAPIOperation, LeaderBoardAPInput, LeaderBoardAPIOutput>();
			// The event ids go to the operation through ConfigLeaderBoardPath rather than into
			// input fields as in UpdateUserScoreInGameEvent.
			request.API.operation.ConfigLeaderBoardPath(event_id, sub_event_id);
			return request.Request(onSuccess, onFail);
		}
	}
}
