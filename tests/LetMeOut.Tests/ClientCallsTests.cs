/*
 * Runs the game's own client calls against a local GiftServer and checks both the answers and the
 * server's state afterwards. Each test logs in first through StartLoggedIn. Each call goes through
 * the Call helper, which sends one request, runs the game until it succeeds or fails, and hands
 * back the output or null. Results are fed into the game's singleton caches (cards, mini-game
 * info, campaign) to check that those caches read them. Some steps save to PlayerPrefs and read
 * the saved data back.
 */
using System;
using System.Linq;
using GiftClient;
using GiftUnityNetwork;
using UnityEngine;
using Xunit;

namespace LetMeOut.Tests
{
    public class ClientCallsTests
    {
        /// <summary>Starts the game against a new server and runs it until the login has filled the user cache.</summary>
        public static GiftServer.Server StartLoggedIn()
        {
            var server = new GiftServer.Server(0);
            server.Start();
            Scene.StartGame(server.Url);
            // Login counts as done once the server knows the cached user id; the ?? gives a
            // non-null key while the cache has no id yet.
            Assert.True(Scene.RunUntil(() => server.Users.ContainsKey(GiftUserInfoCache.Instance.CurrentUser.user_id ?? ""), 2));
            return server;
        }

        /// <summary>One operation through the game's request, run until it answers; null when it failed.</summary>
        static Out Call<Op, In, Out>(Action<GiftAPI<Op, In, Out>> fill = null) where Op : GiftAPIOperation, new() where In : GiftAPIInput, new() where Out : class, new()
        {
            var request = new GiftClientRequest<Op, In, Out>();
            // fill sets the operation and input before sending, for example the coin amount or a
            // card's currency and worth.
            if (fill != null) fill(request.API);
            Out output = null;
            bool failed = false;
            // output stays null when the error callback fires, so a failed call returns null
            // rather than throwing; a call that answers neither way within the limit fails the
            // assertion.
            request.Request(o => output = o, e => failed = true);
            Assert.True(Scene.RunUntil(() => output != null || failed, 2));
            return output;
        }

        [Fact]
        public void WalletShopBonusCoinsAndUserDataCallsChangeTheUserOnTheServer()
        {
            var server = StartLoggedIn();
            try
            {
                string id = GiftUserInfoCache.Instance.CurrentUser.user_id;
                // Coins trace: the video reward takes the user to 5200, a 9000 deduction is
                // refused with error code 1, and a 100 deduction succeeds, leaving 5100.
                Assert.Equal(5200, Call<WatchVideoAPIOperation, WatchVideoAPIInput, WatchVideoAPIOutput>(a => a.input.game_reward = 5200).user.coins);
                Assert.Equal(1, Call<DeductCoinsAPIOperation, DeductCoinsAPIInput, DeductCoinsAPIOutput>(a => a.input.cost_coins = 9000).error_code);
                var cost = Call<DeductCoinsAPIOperation, DeductCoinsAPIInput, DeductCoinsAPIOutput>(a => a.input.cost_coins = 100);
                Assert.Equal(new[] { 0, 5100 }, new[] { cost.error_code, cost.user.coins });

                var status = Call<GiftRefreshWalletCardsOperation, GiftRefreshWalletCardsInput, GiftRefreshWalletCardsOutput>();
                GiftCardsDataCache cards = GiftCardsDataCache.Instance;
                // A throwaway cache loads the cards before any config, so that path runs without
                // touching the shared Instance, which then gets the config first and the cards
                // second.
                new GiftCardsDataCache().LoadCardsInfo(status.card_list, status.wallet);
                cards.LoadConfig(status.available_currency_list, status.available_card_type_list);
                cards.LoadCardsInfo(status.card_list, status.wallet);
                Assert.Equal(0, cards.wallet.redeemed_card_count);
                Assert.All(cards.redeemCards, c => Assert.Equal("USD", c.currency));

                GiftRedeemCardItem five = cards.redeemCards.First(c => c.worth == "5");
                var claim = Call<GiftRedeemCardOperation, GiftRedeemCardInput, GiftRedeemCardOutput>(a => { a.input.currency = five.currency; a.input.worth = five.worth; a.input.card_type = five.card_type; });
                // Claiming the card worth 5 takes the coins from 5100 to 100, so it cost 5000.
                Assert.Equal(100, claim.user.coins);
                // This second claim is expected to fail, which Call reports as null.
                Assert.Null(Call<GiftRedeemCardOperation, GiftRedeemCardInput, GiftRedeemCardOutput>(a => { a.input.currency = "USD"; a.input.worth = "5"; a.input.card_type = "amazon"; }));
                cards.LoadCardsInfo(claim.card_list, claim.wallet);
                GiftWalletCardItem card = cards.wallet.redeemed_card_list.Single();
                var code = Call<GiftWalletCardCodeOperation, GiftWalletCardCodeInput, GiftWalletCardCodeOutput>(a => a.input.card_timestamp = card.card_timestamp);
                // Only the timestamp, code and status from the code call are passed to the cache;
                // the code must also match the first card in the server's record of the user's
                // wallet.
                cards.UpdateWalletCardCode(new GiftWalletCardItem { card_timestamp = code.card_timestamp, claim_code = code.claim_code, status = code.status });
                Assert.StartsWith("LMO-", cards.wallet.redeemed_card_list[0].claim_code);
                Assert.Equal(code.claim_code, server.Users[id].wallet[0].claim_code);

                // A receipt-only check is expected to grant nothing and to reach the
                // iap_check_only path for this user.
                var purchase = Call<GiftShopPurchaseAPIOperation, GiftShopPurchaseAPIInput, GiftShopPurchaseAPIOutput>(a => { a.operation.CheckReceiptOnly(true); a.input.product_id = "com.letmeout.membership.week"; });
                Assert.Empty(purchase.user_package);
                Assert.Contains(server.Requests, r => r.Path == "/shop/purchase/iap_check_only/" + id);

                // The NoAds flag goes round trip: false at first, saved as true through
                // LoadUserData, then read back as true.
                Assert.False(Call<GetUserDataAPIOperation, GetUserDataAPIInput, GetUserDataAPIOutput>().is_Purchase_NoAds);
                Assert.NotNull(Call<LoadUserDataAPIOperation, LoadUserDataAPIInput, LoadUserDataAPIOutput>(a => a.input.data = new LoadUserDataConfig { is_Purchase_NoAds = true }));
                Assert.True(Call<GetUserDataAPIOperation, GetUserDataAPIInput, GetUserDataAPIOutput>().is_Purchase_NoAds);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void MiniGameCachesStartFromTheirDataFilesAndFollowTheServer()
        {
            var server = StartLoggedIn();
            try
            {
                BlockyGameInfoCache.Instance.loadLocalData();
                SlicesGameInfoCache.Instance.loadLocalData();
                FillingGameInfoCache.Instance.loadLocalData();
                // Read from the data files alone, every mini game starts at level 1; the rewards
                // checked next are values from those files.
                Assert.Equal(new[] { 1, 1, 1 }, new[] { BlockyGameInfoCache.Instance.GameItem.level, SlicesGameInfoCache.Instance.GameItem.level, FillingGameInfoCache.Instance.GameItem.level });
                Assert.Equal(new[] { 10, 50, 0 }, new[] { BlockyGameInfoCache.Instance.StageReward(2, 7), SlicesGameInfoCache.Instance.StageReward(3, 8), FillingGameInfoCache.Instance.StageReward(4, 1) });

                var refresh = Call<SlicesGameRefreshAPIOperation, SlicesGameRefreshAPIInput, SlicesGameRefreshAPIOutput>();
                SlicesGameInfoCache.Instance.LoadGameInfo(refresh.game_item, refresh.game_config);
                Assert.Equal(8, SlicesGameInfoCache.Instance.GameConfig.stage_count_for_level);
                var fill = Call<FillingGamePlayAPIOperation, FillingGamePlayAPIInput, FillingGamePlayAPIOutput>();
                FillingGameInfoCache.Instance.LoadGameInfo(fill.game_item);
                Assert.Equal(2, FillingGameInfoCache.Instance.GameItem.stage);
                // An item that comes before any config is kept, and saved.
                FillingGameInfoCache.UseLocalDataFirstWhenNoData = true;
                new FillingGameInfoCache().LoadGameInfo(fill.game_item);
                FillingGameInfoCache.UseLocalDataFirstWhenNoData = false;
                Assert.Contains("\"stage\":2", PlayerPrefs.GetString("fill_game_local_game_item_key"));
                new SlicesGameInfoCache().LoadGameInfo(refresh.game_item);

                BlockyGamePlayAPIOutput play = null;
                // Eight plays go to the server; only the last output is kept, and it must be a big
                // win.
                for (int i = 0; i < 8; i++)
                {
                    play = Call<BlockyGamePlayAPIOperation, BlockyGamePlayAPIInput, BlockyGamePlayAPIOutput>();
                }
                Assert.True(play.is_big_win);
                Assert.Equal(new[] { 50, 1, 7 * 10 + 50 + 10 }, new[] { play.reward, play.hint_reward, play.user.coins });
                // The returned item has already moved on a level, so level - 1 names the level
                // just finished; the big-win reward must equal that level's entry for 8.
                Assert.Equal(play.reward, BlockyGameInfoCache.Instance.StageReward(play.game_item.level - 1, 8));
                new BlockyGameInfoCache().LoadGameInfo(play.game_item);

                // Saved to PlayerPrefs, the played item comes before the data file on the next load.
                BlockyGameInfoCache.UseLocalDataFirstWhenNoData = true;
                BlockyGameInfoCache.Instance.LoadGameInfo(play.game_item);
                BlockyGameInfoCache.UseLocalDataFirstWhenNoData = false;
                var reloaded = new BlockyGameInfoCache();
                reloaded.loadLocalData();
                // This gives level 2 stage 1, where the data file alone gave level 1 at the start
                // of the test.
                Assert.Equal(new[] { 2, 1 }, new[] { reloaded.GameItem.level, reloaded.GameItem.stage });
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void CampaignFetchReadsTheEventAndRewardsItsLeaderBoard()
        {
            var server = StartLoggedIn();
            try
            {
                bool? newHigh = null;
                // The score is sent as a number part and a unit part. 901/2 is expected to be a
                // new high score, and the lower 5/1 below is not.
                Client.UpdateUserScoreInGameEvent(server.CurrentEventId, "901", "2", o => newHigh = o.is_new_high_score, e => { }, null);
                Assert.True(Scene.RunUntil(() => newHigh != null, 2) && newHigh.Value);
                newHigh = null;
                Client.UpdateUserScoreInGameEvent(server.CurrentEventId, "5", "1", o => newHigh = o.is_new_high_score, e => { }, null);
                Assert.True(Scene.RunUntil(() => newHigh != null, 2) && !newHigh.Value);

                SSGameCompaignModel model = null;
                // The fetch brings the event id, season config and leaderboard together. The
                // leaderboard's single entry must be the 901/2 score sent above, with a reward of
                // 500 and the user at rank 1.
                SSGameCompaignManager.Instance.FetchGameCompaignInfo(null, m => model = m, e => { });
                Assert.True(Scene.RunUntil(() => model != null, 2));
                Assert.Equal(server.CurrentEventId, model.event_id);
                Assert.Equal("Season 1", model.config.season.title1);
                LeaderBoardTopListInfo top = model.leaderBoardOutput.top_list.Single();
                Assert.Equal(new[] { "901", "2", "500" }, new[] { top.score_number_part, top.score_unit_part, top.reward_detail });
                Assert.Equal(1, model.leaderBoardOutput.user_rank);

                // With the server stopped, the same fetch must end in the error callback.
                server.Stop();
                bool failed = false;
                SSGameCompaignManager.Instance.FetchGameCompaignInfo(null, m => { }, e => failed = true);
                Assert.True(Scene.RunUntil(() => failed, 2));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
