/*
 * Describes the game-event data: the current event with its rule and season text and its
 * rank-based reward tiers. It also defines two operations: EventFeedsAPIOperation GETs the event
 * feed and EventUpdateScoreAPIOperation POSTs a score. Both end their route with the user id, or
 * "no_user_id" when the id is null. A score always travels as two strings, a number part and a
 * unit part, both in the update input and in the returned user record.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using GiftUnityNetwork;

namespace GiftClient
{
	public class CurrentEventConfigRuleInfo
	{
		public string type;
		public string message;
	}

	public class CurrentEventConfigSeasonInfo
	{
		public string id;
		public string title1;
		public string title2;
	}

	public class EventCurrentEventConfigInfo
	{
		public CurrentEventConfigRuleInfo rule;
		public CurrentEventConfigSeasonInfo season;
	}

	public class EventCurrentEventInfo
	{
		public string event_id;
		/// <summary>
		/// Timestamps are plain longs; their unit is not set here.
		/// </summary>
		public long start_timestamp;
		public long deadline_timestamp;
		public string title;
		public string desc;
		public string status;
		public EventRewardConfigInfo reward_config;
		public EventCurrentEventConfigInfo config;
	}

	public class EventFeedsAPIOperation : GiftAPIOperation
	{
		public EventFeedsAPIOperation()
		{
			method = "GET";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (userID == null)
			{
				userID = "no_user_id";
			}
			// CurrentUser is dereferenced, so it must be set before this operation is built.
			route = "/tbc/game_event/event_feeds/" + userID;
		}
	}

	public class EventFeedsAPInput : GiftAPIInput
	{

	}

	public class EventFeedsAPIOutput : GiftAPIOutput
	{
		public EventCurrentEventInfo current_event;
	}

	public class EventRewardConfigInfo
	{
		public List<EventRewardItemInfo> reward_list;
	}

	public class EventRewardDetailsInfo
	{
		public string reward_type;
		public string reward_detail;
	}

	public class EventRewardItemInfo
	{
		/// <summary>
		/// SSGameCompaignManager treats a rank as matching when upper_rank &lt;= rank &lt;=
		/// floor_rank, so upper_rank holds the smaller number. For example, 1 and 3 cover ranks 1,
		/// 2 and 3.
		/// </summary>
		public int upper_rank;
		public int floor_rank;
		public List<EventRewardDetailsInfo> reward;
	}

	public class EventUpdateScoreAPIOperation : GiftAPIOperation
	{
		public EventUpdateScoreAPIOperation()
		{
			method = "POST";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (userID == null)
			{
				userID = "no_user_id";
			}
			route = "/tbc/game_event/update_score/" + userID;
		}
	}

	public class EventUpdateScoreAPInput : GiftAPIInput
	{
		public string event_id;
		public string score_number_part;
		public string score_unit_part;
		public string sub_event_id;
	}

	public class EventUpdateScoreAPIOutput : GiftAPIOutput
	{
		public bool is_new_high_score;
		public EventUserRecordInfo user_record;
	}

	public class EventUserRecordInfo
	{
		public string user_id;
		public string score_number_part;
		public string score_unit_part;
		public string event_id;
		/// <summary>
		/// An int flag rather than a bool.
		/// </summary>
		public int has_got_reward;
	}

}
