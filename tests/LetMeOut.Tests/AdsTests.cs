/*
 * Checks the interstitial ad path through the game's ad manager. Against a local server, the
 * global interstitial becomes ready after login, a stage-end ad reports its result through the
 * callback, and the server records an impression event. With the builder turned off, nothing
 * becomes ready and the callback answers at once with false.
 */
using System.Linq;
using GiftAdsShow;
using GiftGameSetup;
using GiftInterstitialAds;
using UnityEngine;
using Xunit;

namespace LetMeOut.Tests
{
    public class AdsTests
    {
        [Fact]
        public void AfterLoginTheStageAdBecomesReadyShowsAndCallsBack()
        {
            var server = new GiftServer.Server(0);
            server.Start();
            try
            {
                Scene.StartGame(server.Url);
                Assert.True(Scene.RunUntil(() => GiftInterstitialHelper.Instance.IsInterstitialReady("global"), 3));

                bool? shown = null;
                GiftAdsShowManager.Instance.ShowAdAfterFinishStage("finish_stage", 0, ok => shown = ok);
                // The callback must not fire at once here; the ad result arrives only as the game
                // is run.
                Assert.Null(shown);
                Assert.True(Scene.RunUntil(() => shown != null, 3));
                Assert.True(shown);
                Assert.True(Scene.RunUntil(() => server.FireHoseEvents.Any(e => e.Route == GiftServer.Server.AdEventRoute && e.Json.Contains("interstitial_imp")), 1));
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WithNoBuilderNothingIsReadyAndTheStageAdCallsBackAtOnce()
        {
            var config = Resources.Load<GameSetupRawConfig>("GameSetupDefaultConfig");
            // The loaded config is shared with later tests, so the finally block puts the builder
            // back to Unity.
            config.GiftInterstitialBuilder = GiftInterstitialBuilderType.None;
            try
            {
                Scene.StartGame();
                Engine.RunSeconds(3);
                Assert.False(GiftInterstitialHelper.Instance.IsInterstitialReady("global"));

                bool? shown = null;
                GiftAdsShowManager.Instance.ShowAdAfterFinishStage("finish_stage", 0, ok => shown = ok);
                // No run is needed: with nothing ready, the callback has already been given false.
                Assert.False(shown);
            }
            finally
            {
                config.GiftInterstitialBuilder = GiftInterstitialBuilderType.Unity;
            }
        }
    }
}
