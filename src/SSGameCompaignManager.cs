/*
 * Chains two requests into one campaign result. It first fetches the event feed and copies the
 * current event into an SSGameCompaignModel. It then fetches that event's leaderboard and fills
 * each top entry's reward_detail from the event's reward tiers. The success callback runs once:
 * after both requests, or early with null when there is no current event. A failure in either
 * request goes to the fail callback. Both callbacks are optional.
 */
using GiftClient;
using GiftUnityNetwork;

public class SSGameCompaignManager : Singleton<SSGameCompaignManager>
{
	public delegate void GameCompaignFailCallBack(NetworkError error);
	public delegate void GameCompaignSuccessCallBack(SSGameCompaignModel model);

	public SSGameCompaignManager()
	{
	}

	// fetch the current event first, then its leaderboard, and fill in the reward of each rank
	public void FetchGameCompaignInfo(string sub_event_id = null, GameCompaignSuccessCallBack successCallBack = null, GameCompaignFailCallBack failCallBack = null)
	{
		Client.FetchGameEventInfo((EventFeedsAPIOutput eventOutput) =>
		{
			SSGameCompaignModel compaignModel = new SSGameCompaignModel();
			// Having no current event counts as success with a null model; the leaderboard is not
			// requested.
			if (eventOutput.current_event == null)
			{
				if (successCallBack != null)
				{
					successCallBack(null);
				}
				return;
			}

			compaignModel.event_id = eventOutput.current_event.event_id;
			compaignModel.start_timestamp = eventOutput.current_event.start_timestamp;
			compaignModel.deadline_timestamp = eventOutput.current_event.deadline_timestamp;
			compaignModel.title = eventOutput.current_event.title;
			compaignModel.desc = eventOutput.current_event.desc;
			compaignModel.config = eventOutput.current_event.config;

			// Nested so the leaderboard request only starts after the event id is known.
			Client.FetchLeaderBoardInfo(eventOutput.current_event.event_id, (LeaderBoardAPIOutput leaderBoardOutput) =>
			{
				compaignModel.leaderBoardOutput = leaderBoardOutput;
				// Each rank takes the first tier with upper_rank <= rank <= floor_rank. For
				// example, with tiers 1-1 and 2-10, rank 4 gets the second tier's first
				// reward_detail. A matching tier with an empty reward list still stops the search
				// and leaves reward_detail as it was. A null top_list or reward_config throws.
				foreach (LeaderBoardTopListInfo topItem in leaderBoardOutput.top_list)
				{
					foreach (EventRewardItemInfo rewardItem in eventOutput.current_event.reward_config.reward_list)
					{
						if (topItem.rank >= rewardItem.upper_rank && topItem.rank <= rewardItem.floor_rank)
						{
							if (rewardItem.reward.Count > 0)
							{
								topItem.reward_detail = rewardItem.reward[0].reward_detail;
							}
							break;
						}
					}
				}

				if (successCallBack != null)
				{
					successCallBack(compaignModel);
				}
			}, (NetworkError error) =>
			{
				if (failCallBack != null)
				{
					failCallBack(error);
				}
			}, sub_event_id);
		}, (NetworkError error) =>
		{
			if (failCallBack != null)
			{
				failCallBack(error);
			}
		});
	}
}

public class SSGameCompaignModel
{
	public string event_id;
	public long start_timestamp;
	public long deadline_timestamp;
	public string title;
	public string desc;
	public EventCurrentEventConfigInfo config;
	/// <summary>
	/// The leaderboard output with reward_detail already filled in for each top entry.
	/// </summary>
	public LeaderBoardAPIOutput leaderBoardOutput;
}
