/*
 * Defines the GET operation for an event leaderboard and its response. The constructor sets the
 * route with the user id, and ConfigLeaderBoardPath must then be called once to add the query
 * string that selects the event.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using GiftUnityNetwork;

namespace GiftClient
{
    public class LeaderBoardAPIOperation : GiftAPIOperation
	{
		public LeaderBoardAPIOperation()
		{
			method = "GET";
			string userID = GiftUserInfoCache.Instance.CurrentUser.user_id;
			if (userID == null)
			{
				userID = "no_user_id";
			}
			route = "/tbc/game_event/leader_board/" + userID;
		}

        // event_id config the path and refer to whether you want get the 
        // total leaderboard or the personal leaderboard ,if you want get the total leaderboard
        // just pass in the event_id . if you want get the Personal leaderboard , Just pass the 
        // sub_event_id too
        public void ConfigLeaderBoardPath(string event_id , string sub_event_id = null)
        {
            // Appends on every call, so a second call adds another query string. Values go in as
            // given, with no URL encoding. For example, "e1" and "s2" give
            // "?event_id=e1&sub_event_id=s2".
            route += "?event_id=" + event_id;
            if (sub_event_id != null)
            {
                route += "&sub_event_id=" + sub_event_id;
            }
        }

    }

    public class LeaderBoardAPInput : GiftAPIInput
    {

    }

    public class LeaderBoardAPIOutput : GiftAPIOutput
    {
        public List<LeaderBoardTopListInfo> top_list;
        /// <summary>
        /// The user's own rank, given apart from top_list.
        /// </summary>
        public int user_rank;
        public int total_player_count;
    }

    public class LeaderBoardTopListInfo
    {
        public string user_id;
        public string user_name;
        public string piture_url;
        /// <summary>
        /// Filled on the client by SSGameCompaignManager from the event's reward tiers, not read
        /// from the tier data here.
        /// </summary>
        public string reward_detail;
        public int rank;
        public string score_number_part;
        public string score_unit_part;
    }

}
