/*
 * Drives the debug overlay and the privacy consent dialog by tapping their objects. The overlay
 * test uses the server from ClientCallsTests.StartLoggedIn and checks each action against that
 * server's user record and the local cache, including after the server is stopped. The dialog test
 * captures console output to see the link being opened, and counts the confirm and cancel
 * callbacks.
 */
using System;
using System.IO;
using GiftClient;
using Jalsarix.GDPR;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace LetMeOut.Tests
{
    public class OverlayAndDialogTests
    {
        const string Page = "GiftClientDebug(Clone)/DebugPage/";

        static string Info() { return GameObject.Find(Page + "UserInfoText").GetComponent<Text>().text; }

        [Fact]
        public void DebugOverlayChangesTheUserTypeDeletesTheUserAndOpensTheAdLog()
        {
            var server = ClientCallsTests.StartLoggedIn();
            try
            {
                string id = GiftUserInfoCache.Instance.CurrentUser.user_id;
                // Attached with false, the overlay has no entrance, so it is destroyed before
                // being attached again with one.
                GiftClientDebug.AttachDebug(false);
                Engine.RunFrame();
                Assert.Null(GameObject.Find("GiftClientDebug(Clone)/DebugEntrance"));
                UnityEngine.Object.DestroyImmediate(GameObject.Find("GiftClientDebug(Clone)"));

                GiftClientDebug.AttachDebug(true);
                Engine.RunFrame();
                Scene.Tap("GiftClientDebug(Clone)/DebugEntrance");
                Assert.Contains(id, Info());
                // Changing to l updates the server's user record. Asking again reports that the
                // user is already l and changes nothing.
                Scene.Tap(Page + "ChangeToLButton");
                Assert.True(Scene.RunUntil(() => Info().Contains("Change->l OK"), 2));
                Assert.Equal("l", server.Users[id].ut);
                Scene.Tap(Page + "ChangeToLButton");
                Assert.Contains("Aready l User", Info());
                // With the server stopped, the change to g fails and the cached type stays l.
                server.Stop();
                Scene.Tap(Page + "ChangeToGButton");
                Assert.True(Scene.RunUntil(() => Info().Contains("Change->g fail"), 2));
                Assert.Equal("l", GiftUserInfoCache.Instance.CurrentUser.ut);

                Scene.Tap(Page + "DeleteUserButton");
                Assert.False(PlayerPrefs.HasKey("unity_local_user_info"));
                // The ad log opens as a pop-up and the debug page closes.
                Scene.Tap(Page + "AdsLogButton");
                Assert.Equal("DebugEventLogView", WindowManagerV2.GetTopView(WindowManagerV2.PopUpWindowDistance).Name);
                Assert.Null(GameObject.Find(Page + "UserInfoText"));
            }
            finally
            {
                // Stopping here as well covers runs where an assert ends the test before the stop
                // above.
                server.Stop();
            }
        }

        [Fact]
        public void GdprDialogOpensThePrivacyLinkAndClosesOnConfirmOrCancel()
        {
            Scene.New();
            int confirmed = 0, cancelled = 0;
            new GDPRManager().Show("https://example.com/privacy", () => confirmed++, () => cancelled++);
            TextWriter stdout = Console.Out;
            var printed = new StringWriter();
            // Console output is captured around the tap because opening the link prints an OpenURL
            // line. The old writer is put back in finally.
            Console.SetOut(printed);
            try
            {
                Scene.Tap("gdpr(Clone)/PrivacyLink");
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.Contains("OpenURL: https://example.com/privacy", printed.ToString());
            Scene.Tap("gdpr(Clone)/ConfirmBtn");
            Assert.Null(GameObject.Find("gdpr(Clone)"));

            new GDPRManager().Show("https://example.com/privacy", () => confirmed++, () => cancelled++);
            Scene.Tap("gdpr(Clone)/CancelBtn");
            Assert.Null(GameObject.Find("gdpr(Clone)"));
            // Each dialog closed itself, and each callback ran once.
            Assert.Equal(new[] { 1, 1 }, new[] { confirmed, cancelled });
        }
    }
}
