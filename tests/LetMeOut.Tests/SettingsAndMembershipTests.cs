/*
 * Drives the home and setting views with scripted taps. It checks that the music and sound
 * switches survive a restart, that the feedback button builds a mail link from user and device
 * details, and that ten quick debug taps turn on the ad log. It also checks that a declined store
 * purchase grants no membership while debug mode grants it on a plan tap. Each test starts at the
 * home view and reads results from the view stack, GameObject paths, PlayerPrefs and the recorded
 * sound calls. Shared state such as the cached user, the console writer and the setup config is
 * changed inside try blocks and restored in finally, so later tests see the defaults.
 */
using System;
using System.IO;
using System.Linq;
using EazyTools.SoundManager;
using GiftClient;
using GiftGameSetup;
using GiftUnityAdsHelper;
using LetMeOutPurchase;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace LetMeOut.Tests
{
    public class SettingsAndMembershipTests
    {
        /// <summary>
        /// Hierarchy path prefixes; appending a child name gives the path GameObject.Find needs for
        /// a control.
        /// </summary>
        const string Home = "Window(Normal)/LetMeOutHomeView/";
        const string Setting = "Window(Normal)/LetMeOutSetting/";

        /// <summary>
        /// Returns the sprite name of the Image at the path; a missing object or Image throws,
        /// which fails the test.
        /// </summary>
        static string Sprite(string path) { return GameObject.Find(path).GetComponent<Image>().sprite.name; }

        [Fact]
        public void MusicAndSoundSwitchesSilenceTheGameAndAreKeptAcrossStarts()
        {
            Scene.StartAtHome();
            Scene.Tap(Home + "settingButton");
            Assert.Equal("LetMeOutSetting", Scene.TopView());
            // Clearing after the setting tap leaves only the sounds caused by the switches and the
            // later taps in the record.
            SoundManager.Played.Clear();
            Scene.Tap(Setting + "musicSwitch");
            Scene.Tap(Setting + "soundSwitch");
            Scene.Tap(Setting + "backButton");
            Assert.Equal("LetMeOutHomeView", Scene.TopView());

            // The restart makes the game start again from home, so the switch states checked next
            // must have outlived it.
            Scene.StartAtHome(restart: true);
            Scene.Tap(Home + "settingButton");
            Engine.RunFrames(2);
            // After the restart the music knob sits left of centre, which is the off side that was
            // set before the restart.
            Assert.True(GameObject.Find(Setting + "musicSwitch/_ToggleImage").transform.localPosition.x < 0);
            // Both switches are turned back on, so the back tap is heard as a click.
            Scene.Tap(Setting + "musicSwitch");
            Scene.Tap(Setting + "soundSwitch");
            Scene.Tap(Setting + "backButton");
            // Off, nothing played after the restart; on again, the music and the click.
            Assert.Equal(new[] { "stop music Sounds/bgm", "play music Sounds/bgm", "play ui Sounds/button_click" }, SoundManager.Played);
        }

        [Fact]
        public void FeedbackMailsTheUserAndDeviceAndTenQuickTapsOpenTheAdLog()
        {
            // A player who has never logged in has no user id.
            GiftUser user = GiftUserInfoCache.Instance.CurrentUser;
            // The real id is kept so the finally block can give it back to the cached user that
            // other tests share.
            string userId = user.user_id;
            user.user_id = null;
            TextWriter console = Console.Out;
            var output = new StringWriter();
            try
            {
                Scene.StartAtHome();
                Scene.Tap(Home + "settingButton");
                // Console output is captured only around the feedback tap, because the OpenURL
                // line is read from what that tap writes.
                Console.SetOut(output);
                Scene.Tap(Setting + "feedbackButton");
            }
            finally
            {
                Console.SetOut(console);
                user.user_id = userId;
            }
            // Single fails the test if the tap wrote no OpenURL line or more than one, and Trim
            // drops a trailing carriage return.
            string url = output.ToString().Split('\n').Single(line => line.StartsWith("OpenURL: ")).Trim();
            Assert.StartsWith("OpenURL: mailto:feedback@studio.example?subject=Feedback&body=", url);
            // The body is URL-escaped, so the link is unescaped before comparing; the null id
            // shows as Anonymous and the resolution as width*height.
            Assert.EndsWith("User ID: Anonymous\nOs version: " + SystemInfo.operatingSystem + "\nDevice Model: " + SystemInfo.deviceModel
                + "\nDevice Resolution: " + Screen.currentResolution.width + "*" + Screen.currentResolution.height, Uri.UnescapeDataString(url));

            // A pause of over half a second starts the count again.
            for (int i = 0; i < 9; i++) Scene.Tap(Setting + "debugButton");
            // One second is longer than the half-second gap, so the nine taps before it no longer
            // count.
            Engine.RunSeconds(1);
            for (int i = 0; i < 9; i++) Scene.Tap(Setting + "debugButton");
            // Nine taps after the pause are one short, and the next tap turns logging on.
            Assert.False(DebugEventLogManager.isDebugLogEnabled());
            Scene.Tap(Setting + "debugButton");
            Assert.True(DebugEventLogManager.isDebugLogEnabled());
            // The tap that enables logging opens no view; only a further tap opens the log pop-up,
            // which is then closed.
            Assert.Null(GameObject.Find("Window(Pop)/DebugEventLogView"));
            Scene.Tap(Setting + "debugButton");
            Scene.Tap("Window(Pop)/DebugEventLogView/CloseButton");

            Scene.Tap(Setting + "backButton");
            Assert.Equal("LetMeOutHomeView", Scene.TopView());
        }

        [Fact]
        public void TheRemoveAdsAlertOffersTheMembershipThatAnUnpaidPurchaseDoesNotGive()
        {
            const string Alert = "Window(Normal)/LetMeOutRemoveAdsAlert/container/";
            Scene.StartAtHome();
            // False shows the alert without hiding the home view, like the see-through view in
            // WindowManagerTests.
            WindowManagerV2.ShowView("LetMeOutRemoveAdsAlert", 10, false);
            Engine.RunSeconds(0.5f);
            // Two taps in one frame close the alert alone.
            UnityEngine.EventSystems.PointerInput.Tap(GameObject.Find(Alert + "closeButton"));
            // The home view must still be on top afterwards, so the second tap in the same frame
            // did not close it as well.
            Scene.Tap(Alert + "closeButton");
            Engine.RunSeconds(0.5f);
            Assert.Equal("LetMeOutHomeView", Scene.TopView());

            WindowManagerV2.ShowView("LetMeOutRemoveAdsAlert", 10, false);
            Engine.RunSeconds(0.5f);
            Scene.Tap(Alert + "unlockButton");
            // RunUntil returns false when its limit passes without the membership view reaching
            // the top, failing the assert.
            Assert.True(Scene.RunUntil(() => Scene.TopView() == "MembershipView_Week", 1));
            Assert.Equal(1, WindowManagerV2.GetViewIndex("MembershipView_Week"));
            // Tapping the week plan closes the membership view at once, before any purchase result
            // arrives.
            Scene.Tap("Window(Normal)/MembershipView_Week/weekButton");
            Assert.Equal("LetMeOutHomeView", Scene.TopView());

            // The store declines the payment; a purchase it completes has a receipt that fails validation.
            StandInStore.CompletePurchaseForTest(PurchaseManager.Instance.IapUnits[0].ids);
            // None of the membership signs change: the flag, the stored key, the locked game and
            // the disabled sprite.
            Assert.False(PurchaseManager.Instance.Is_Vip);
            Assert.Equal(0, PlayerPrefs.GetInt("LetMeOutLocalVIPKey", 0));
            Assert.False(LetMeOutGameSelectionDataManager.Instance.CanPlayGame(0, 1, 0));
            Assert.Equal("Sprites/common_vip_disable", Sprite(Home + "membershipButton"));
        }

        [Fact]
        public void InDebugModeBuyingAPlanMakesAMember()
        {
            // The loaded config is shared by the game, so the flag is reset in finally to keep
            // other tests out of debug mode.
            var config = Resources.Load<GameSetupRawConfig>("GameSetupDefaultConfig");
            config.InDebugMode = true;
            try
            {
                Scene.StartAtHome();
                Scene.Tap(Home + "membershipButton");
                // In debug mode the year plan tap makes the player a member and closes the view
                // without any store purchase completing.
                Scene.Tap("Window(Normal)/MembershipView_Week/yearButton");
                Assert.Equal("LetMeOutHomeView", Scene.TopView());
                Assert.True(PurchaseManager.Instance.Is_Vip);
                Assert.Equal("Sprites/common_vip_enable", Sprite(Home + "membershipButton"));

                // As a member the player can open this game, and its hint count reads Max.
                Scene.Tap(Home + "stages/stage2");
                Engine.RunSeconds(0.5f);
                Scene.Tap("Window(Normal)/LetMeOutSelectGameView/rows/row2/item3");
                Engine.RunSeconds(0.5f);
                Assert.Equal("LetMeOutGamingView", Scene.TopView());
                Assert.Equal("Max", GameObject.Find("Window(Normal)/LetMeOutGamingView/hintButton/container/content").GetComponent<Text>().text);

                Scene.Tap("Window(Normal)/LetMeOutGamingView/homeButton");
                // Once a member, the membership button opens the success view instead of the plan
                // view.
                Scene.Tap(Home + "membershipButton");
                Assert.Equal("MembershipSuccessView", Scene.TopView());
            }
            finally
            {
                config.InDebugMode = false;
            }
        }
    }
}
