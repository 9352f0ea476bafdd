/*
 * Tests older helpers on a bare scene: the loading alert and its timeout, the older WindowManager,
 * the guide steps kept by LetMeOutGuideManager, and the TimeUtils, GameUIUtils,
 * GiftNotificationCenter and PlayPrefsSaver utilities. Each test builds only what it needs, such
 * as a camera for the window code. It reads results straight from the scene or from return values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace LetMeOut.Tests
{
    public class OlderViewsAndUtilsTests
    {
        [Fact]
        public void LoadingAlertStaysForItsTimeOrUntilDismissed()
        {
            Scene.New();
            new GameObject("Main Camera").AddComponent<Camera>();
            // With a time of one second the alert leaves on its own, well inside the 1.2 second
            // wait.
            LetMeOutLoadingAlert.ShowLoading(1);
            Assert.Equal("LetMeOutLoadingAlert", WindowManagerV2.GetTopView(WindowManagerV2.PopUpWindowDistance).Name);
            Assert.True(Scene.RunUntil(() => WindowManagerV2.GetTopView(WindowManagerV2.PopUpWindowDistance) == null, 1.2f));

            // With no time given, the alert is still up after three seconds and leaves only on
            // DismissLoading.
            LetMeOutLoadingAlert.ShowLoading();
            Engine.RunSeconds(3);
            Assert.NotNull(GameObject.Find("Window(Pop)/LetMeOutLoadingAlert/Loading"));
            LetMeOutLoadingAlert.DismissLoading();
            Assert.Null(WindowManagerV2.GetTopView(WindowManagerV2.PopUpWindowDistance));
        }

        [Fact]
        public void OldWindowManagerKeepsOneViewEachAndBlocksInputUnderAPopUp()
        {
            Scene.New();
            new GameObject("Main Camera").AddComponent<Camera>();
            GameObject view = WindowManager.ShowView("DebugEventLogView");
            // A name that is already shown returns the same object, so there is one view per name.
            Assert.Same(view, WindowManager.ShowWindow("DebugEventLogView"));
            Assert.Equal("Window(Normal)", view.transform.parent.name);

            GameObject popUp = WindowManager.ShowPopUpWindow("LetMeOutLoadingAlert");
            // A pop-up blocks input to the normal window beneath it.
            Assert.Equal("input is blocked at Window(Normal)", PointerInput.Blocked(view));
            Assert.Same(popUp, WindowManager.GetView("LetMeOutLoadingAlert"));
            // Closing another view leaves the pop-up's block in place. Only closing the pop-up
            // itself lifts the block and removes it from GetView.
            WindowManager.CloseWindow(WindowManager.ShowView("LetMeOutStageLockPopupView"));
            Assert.NotNull(PointerInput.Blocked(view));
            WindowManager.CloseWindow(popUp);
            Assert.Null(PointerInput.Blocked(view));
            Assert.Null(WindowManager.GetView("LetMeOutLoadingAlert"));

            WindowManager.CloseAllViews();
            // Destroyed objects go away at the end of the frame, so the frame must run before the
            // old reference compares equal to null. ShowView then builds a new view.
            Engine.RunFrame();
            Assert.True(view == null);
            Assert.NotSame(view, WindowManager.ShowView("DebugEventLogView"));
        }

        [Fact]
        public void GuideManagerStepsThroughTheGuidesOfGamesZeroAndFourOnce()
        {
            Scene.New();
            PlayingManager playing = PlayingManager.getInstance();
            playing.chapter = 0;
            playing.stage = 1;
            playing.game = 0;
            LetMeOutGuideManager guide = LetMeOutGuideManager.Instance;
            Engine.RunFrame();
            foreach (int game in new[] { 0, 4 })
            {
                playing.game = game;
                // Games 0 and 4 of chapter 0, stage 1 each have a guide whose first step moves
                // vehicle 1 by 2, and three completed steps end that guide for good. Game 1 has no
                // guide.
                Assert.True(guide.ShouldShowGuideOnCrtGame());
                guide.BeginGuidingOnCrtGame();
                Assert.Equal(new[] { 1, 2 }, new[] { guide.GetCurrentGuideModel().vId, guide.GetCurrentGuideModel().vMove });
                for (int step = 0; step < 3; step++)
                {
                    Assert.True(guide.IsCurrentGameDuringGuiding());
                    guide.CompleteOneGuideStepOnCrtGame();
                }
                Assert.False(guide.IsCurrentGameDuringGuiding());
                Assert.Null(guide.GetCurrentGuideModel());
                Assert.False(guide.ShouldShowGuideOnCrtGame());
            }
            playing.game = 1;
            Assert.False(guide.ShouldShowGuideOnCrtGame());
        }

        [Fact]
        public void UtilitiesFormatTimesCollectViewsAndSaveValues()
        {
            // 90061 s is 25 h 1 min 1 s, printed without wrapping at a day. 3725 s is 1 h 2 min 5
            // s, which GetRemainTimeString prints as 01:02:05 and getTime as 02:05. 62.5 s is
            // printed as 2.50".
            Assert.Equal(new[] { "25:01:01", "02:05", "01:02:05", "02:05", "2.50\"" }, new[] { TimeUtils.GetTimeFormat(90061.0), TimeUtils.GetTimeFormat(TimeSpan.FromSeconds(125)),
                TimeUtils.GetRemainTimeString(3725), TimeUtils.getTime(3725), TimeUtils.Parse2FloatSecond(TimeSpan.FromMilliseconds(62500)) });
            // Times 2.5 days apart count as 2 whole days. Day0 of 90000 s is 86400, the start of
            // that day. One hour past the epoch start converts to 3600.
            Assert.Equal(new[] { 2L, 86400L, 3600L }, new[] { TimeUtils.DiffDay(0, 86400 * 2.5), TimeUtils.Day0(86400 + 3600), TimeUtils.ConvertDateTimeToUTC(new DateTime(1970, 1, 1, 1, 0, 0)) });
            // 0 and 86399 fall on the same day, while 86400 starts the next one.
            Assert.True(TimeUtils.isSameDay(0, 86399) && !TimeUtils.isSameDay(0, 86400));
            // The millisecond and second clocks each agree with GetTimeStamp to within a second
            // either way.
            Assert.InRange(TimeUtils.GetCurrentUTCMilliSeconds() - TimeUtils.GetTimeStamp(), -1000, 1000);
            Assert.InRange(TimeUtils.GetCurrentUTSeconds() - TimeUtils.GetTimeStamp(true), -1, 1);

            Scene.New();
            var root = new GameObject("root");
            var prefab = Resources.Load<GameObject>("Prefabs/View/DebugEventLogView");
            GameUIUtils.AddViewByPrefab(prefab, root);
            // With index 0 the new view becomes the root's first child. A null prefab adds nothing
            // and returns null.
            GameObject first = GameUIUtils.AddViewByPrefab(prefab, root, 0);
            Assert.Same(first, root.transform.GetChild(0).gameObject);
            Assert.Null(GameUIUtils.AddViewByPrefab(null, root));
            var all = GameUIUtils.CollectAllGameObjects(root);
            // Keys come root first and then descendants by name. With two clones of the view each
            // name appears only once, and LogText maps to the one under child 1.
            Assert.Equal(new[] { "root", "DebugEventLogView(Clone)", "LogText", "CloseButton" }, all.Keys);
            Assert.Same(root.transform.GetChild(1).Find("LogText").gameObject, all["LogText"]);

            // A handler may drop its own subscription while its name is posted; the others still hear it.
            var center = new GiftNotificationCenter();
            var heard = new List<object>();
            object leaving = "leaving", staying = 2;
            // The first post reaches both handlers, although the first one removes itself during
            // the post. The second post reaches only the handler that is left.
            center.AddNotification(leaving, "n", (n, p) => { heard.Add(leaving); center.RemoveNotification(leaving, "n"); });
            center.AddNotification(staying, "n", (n, p) => heard.Add(staying));
            center.PostNotification("n");
            center.PostNotification("n");
            Assert.Equal(new[] { leaving, staying, staying }, heard);

            var saver = new PlayPrefsSaver();
            saver.Save("n", 5);
            saver.Save("b", true);
            saver.Save("l", 5000000000L);
            saver.Save("d", 1.5);
            saver.Save("f", 0.25f);
            // With false, the value is stored under a key that carries the active scene's name.
            // Reading it without the flag gives the default, and reading it with false gives the
            // value back.
            saver.Save("s", "scene", false);
            // A missing key returns the default passed in, 7 here.
            Assert.Equal(new object[] { 5, true, 5000000000L, 1.5, 0.25f, "", "scene", 7 }, new object[] { saver.GetValue("n", 0), saver.GetValue("b", false), saver.GetValue("l", 0L),
                saver.GetValue("d", 0.0), saver.GetValue("f", 0f), saver.GetValue("s", ""), saver.GetValue("s", "", false), saver.GetValue("missing", 7) });
            Assert.Equal("scene", PlayerPrefs.GetString("unity_s_" + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
        }
    }
}
