namespace GiftClient
{
	/// <summary>
	/// switchers_config.click_replacement: the interstitial shown after a restart, from the level
	/// game_level_limit on, rotated by display_order.
	/// </summary>
	public class LetMeOutRestartInterstitialSwitcher
	{
		public bool enable;
		public int game_level_limit;
		public string display_order;
	}
}
