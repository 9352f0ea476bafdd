/*
 * Each public Track or Log call starts from eventData, which stamps the event name, the stored
 * user id, the app version and a UTC millisecond timestamp, then adds its own fields. It passes
 * the object to send, which wraps it in a new GiftFireHoseRequest; the Operation type chosen there
 * sets the route and method. Nothing is batched, retried or awaited: each call makes one Request
 * with no callbacks, and its result is never read.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace GiftFireHoseNetwork
{
	/// <summary>
	/// Reports launch and behaviour events to the behaviour route, ad and purchase events to the
	/// ad-event route. Each event carries the user id given to ConfigUserId (null before login).
	/// </summary>
	public class GiftFireHoseTrack : MonoSingleton<GiftFireHoseTrack>
	{
		/// <summary>
		/// eventData reads this when an event is built, so an event built before ConfigUserId
		/// carries the earlier value.
		/// </summary>
		private string userId;

		public void ConfigUserId(string user_id)
		{
			userId = user_id;
		}

		public void TrackLaunchEvent()
		{
			LogBehaviorEvent("launch");
		}

		public void TrackFirstLaunchEvent()
		{
			LogBehaviorEvent("first_launch");
		}

		public void TrackIAPEvent(double price, string transactionId, string currencyCode, string productId)
		{
			// The purchase is named by the iap member of the ad-event enum and goes to the
			// ad-event route, not the behaviour route.
			JsonData data = eventData(GiftAdEventNameEnum.iap.ToString());
			data["price"] = price;
			data["transaction_id"] = transactionId;
			data["currency_code"] = currencyCode;
			data["product_id"] = productId;
			send<GiftFireHoseAdEventOperation>(data);
		}

		public void TrackAdEvent(GiftAdEventNameEnum eventName, GiftAdPlatformNameEnum platform, string placementKey, string placementId)
		{
			JsonData data = eventData(eventName.ToString());
			data["platform"] = platform.ToString();
			data["placement_key"] = placementKey;
			data["placement_id"] = placementId;
			send<GiftFireHoseAdEventOperation>(data);
		}

		/// <summary>
		/// Pairs with a null key are left out.
		/// </summary>
		public void LogBehaviorEvent(string eventName, string key1 = null, string value1 = null, Dictionary<string, string> extraParams = null)
		{
			// The type is set to Object before any key is added, so params is still an object when
			// extraParams is null and key1 is null.
			JsonData pairs = new JsonData();
			pairs.SetJsonType(JsonType.Object);
			if (extraParams != null)
			{
				foreach (KeyValuePair<string, string> pair in extraParams)
				{
					pairs[pair.Key] = pair.Value;
				}
			}
			// key1 is written after extraParams, so on a duplicate key value1 wins: extraParams
			// {"a":"1"} with key1 "a" and value1 "2" gives params {"a":"2"}.
			if (key1 != null)
			{
				pairs[key1] = value1;
			}
			JsonData data = eventData(eventName);
			data["params"] = pairs;
			send<GiftFireHoseBehaviorOperation>(data);
		}

		private JsonData eventData(string eventName)
		{
			JsonData data = new JsonData();
			data["event_name"] = eventName;
			data["user_id"] = userId;
			data["app_version"] = Application.version;
			// Milliseconds since the Unix epoch in UTC; the cast to long drops any fraction of a
			// millisecond.
			data["timestamp"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
			return data;
		}

		private static void send<Operation>(JsonData data) where Operation : GiftFireHoseAPIOperation, new()
		{
			// The new() constraint lets the Operation's parameterless constructor run, which is
			// where the two subclasses below set their route and POST.
			GiftFireHoseRequest<Operation, GiftFireHoseEventInput, GiftFireHoseAPIOutput> request = new GiftFireHoseRequest<Operation, GiftFireHoseEventInput, GiftFireHoseAPIOutput>();
			request.API.input.data = data;
			request.Request();
		}
	}

	public class GiftFireHoseBehaviorOperation : GiftFireHoseAPIOperation
	{
		public GiftFireHoseBehaviorOperation()
		{
			route = GiftFireHoseAPIBaseHelper.gift_fire_hose_behavior_route;
			method = GiftFireHoseConst.POST;
		}
	}

	public class GiftFireHoseAdEventOperation : GiftFireHoseAPIOperation
	{
		public GiftFireHoseAdEventOperation()
		{
			route = GiftFireHoseAPIBaseHelper.gift_fire_hose_ad_event_route;
			method = GiftFireHoseConst.POST;
		}
	}

	/// <summary>
	/// One event as a JSON object.
	/// </summary>
	public class GiftFireHoseEventInput : GiftFireHoseAPIInput
	{
		public JsonData data;

		public override string GetString()
		{
			// The request body is the event object written as JSON text.
			return data.ToJson();
		}
	}
}
