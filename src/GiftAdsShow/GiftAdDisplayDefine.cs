namespace GiftAdsShow {

	/// <summary>
	/// String keys for where an ad shows and in which style. Values do not always mirror constant
	/// names: GiftAdPlaceIdleBonus is "idle_bonus_display", the StagePeriod constants drop
	/// "Passed", and the interstitial style is "interstitial_third_party".
	/// </summary>
	public static class GiftAdDisplayDefine {

		// 广告展示地方
		// after reward
		public const string GiftAdPlaceAfterReward              = "after_reward";
		// open chest
		public const string GiftAdPlaceOpenChest                = "open_chest";
		// idle bonus
		public const string GiftAdPlaceIdleBonus                = "idle_bonus_display";
		// big win
		public const string GiftAdPlaceBigWin                   = "big_win";
		// fill big win
		public const string GiftAdPlaceFillBigWin               = "fill_big_win";
		// stage period 1
		public const string GiftAdPlaceStagePeriod1Passed       = "stage_period_1";
		// stage period 2
		public const string GiftAdPlaceStagePeriod2Passed       = "stage_period_2";
		// stage period 3
		public const string GiftAdPlaceStagePeriod3Passed       = "stage_period_3";
		// stage period 4
		public const string GiftAdPlaceStagePeriod4Passed       = "stage_period_4";
		// after game over
		public const string GiftAdPlaceAfterGameOver            = "after_game_over";
		// after upgrade
		public const string GiftAdPlaceAfterUpgrade             = "after_upgrade";

		// Interstitia
		public const string GiftAdStyleInterstitial             = "interstitial_third_party";

        // Video
        public const string GiftAdStyleVideo                    = "video";

        // Cards
        public const string GiftAdStyleCards                    = "card";
	}
}
