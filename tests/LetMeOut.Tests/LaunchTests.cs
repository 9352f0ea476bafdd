/*
 * Boots the game against a local test server and checks the login. The first start creates one
 * user with a POST under /user/, keeps its id in the user cache and in PlayerPrefs, reads the
 * remote config, and sends logged events on to the server. A second start reuses the saved id.
 * Without a server, the boot reports failure to WillIntoMainScene, but the home view still
 * appears.
 */
using System.Linq;
using GiftClient;
using UnityEngine;
using Xunit;

namespace LetMeOut.Tests
{
    public class LaunchTests
    {
        [Fact]
        public void LaunchLogsInAndFillsTheCaches()
        {
            var server = new GiftServer.Server(0);
            server.Start();
            try
            {
                bool? intoMainScene = null;
                // The handler records whether the boot succeeded. It is removed once heard so that
                // later starts don't write to this local.
                System.Action<string, bool> onBoot = (scene, success) => intoMainScene = success;
                GameSetup.WillIntoMainScene += onBoot;
                Scene.StartGame(server.Url);
                Assert.True(Scene.RunUntil(() => intoMainScene != null, 1));
                GameSetup.WillIntoMainScene -= onBoot;

                Assert.True(intoMainScene);
                var login = server.Requests.First(r => r.Method == "POST");
                Assert.StartsWith("/user/", login.Path);
                Assert.Equal(200, login.Status);
                // Single also proves that only one user was created.
                string userId = server.Users.Keys.Single();
                Assert.Equal(userId, GiftUserInfoCache.Instance.CurrentUser.user_id);
                Assert.Contains(userId, PlayerPrefs.GetString("unity_local_user_info"));
                Assert.Equal(3, GiftConfigCache.Instance.RemoteConfig.misc_config.new_user_free_hint);

                // The setup asset registers the Xi logger: a game event reaches the server's behaviour route.
                EventLogger.Instance.xiTrackBehavior("click_undo");
                Assert.True(Scene.RunUntil(() => server.FireHoseEvents.Any(e => e.Route == GiftServer.Server.BehaviorRoute && e.Json.Contains("click_undo")), 1));

                // A second start logs in with the saved id.
                PlayerPrefs.Save();
                // Saving first keeps the stored user id for the restarted scene. The new start
                // must then request that id's path exactly once and create no second user.
                Scene.StartGame(server.Url, restart: true);
                Assert.True(Scene.RunUntil(() => server.Requests.Count(r => r.Path == "/user/" + userId) == 1, 1));
                Assert.Single(server.Users);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void WithTheServerDownTheGameGoesOn()
        {
            bool? intoMainScene = null;
            System.Action<string, bool> onBoot = (scene, success) => intoMainScene = success;
            GameSetup.WillIntoMainScene += onBoot;
            // No server URL is given here.
            Scene.StartGame();
            Assert.True(Scene.RunUntil(() => intoMainScene != null, 1));
            GameSetup.WillIntoMainScene -= onBoot;

            // The boot reports failure, yet the home view reaches the top within six seconds.
            Assert.False(intoMainScene);
            Assert.True(Scene.RunUntil(() => WindowManagerV2.GetTopView(10).Name == "LetMeOutHomeView", 6));
        }
    }
}
