/*
 * Plain record of the player's blocky game progress, filled from JSON.
 */
using GiftUnityNetwork;

namespace GiftClient
{
	public class BlockyGameItem
	{
		public long cool_down_remain_time_for_new_level;
		public int hint;
		public int level;
		public int stage;
		public bool level_clear;
	}
}
