using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using GiftFireHoseNetwork;
using GiftUnityNetwork;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LetMeOut.Tests
{
    /// <summary>A new, empty scene with no views open, and fresh PlayerPrefs or (a restart) those last saved.</summary>
    static class Scene
    {
        public static void New(bool restart = false)
        {
            Engine.Reset();
            PlayerPrefs.FilePath = restart ? PlayerPrefs.FilePath : Path.Combine(Path.GetTempPath(), "LetMeOutTests", Path.GetRandomFileName(), "PlayerPrefs.txt");
            foreach (string name in new[] { "windows", "viewStacks" })
            {
                var field = typeof(WindowManagerV2).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
                ((System.Collections.IDictionary)field.GetValue(null)).Clear();
            }
        }

        /// <summary>
        /// A new scene started as the player starts the game (its first scene), with the boot's server settings
        /// pointed at the given server (by default a port where nothing listens) before the launch starts.
        /// Unless it is the very first launch, the player has done the tutorial.
        /// </summary>
        public static void StartGame(string serverUrl = "http://127.0.0.1:9", bool restart = false, bool firstLaunch = false)
        {
            New(restart);
            if (!restart && !firstLaunch)
            {
                PlayerPrefs.SetString("LetMeOutGuide", "Completed");
            }
            Player.Program.LoadFirstScene();
            GiftAPIBaseHelper.ConfigAPIBaseInfo(new GiftAPIBaseInfo { gift_domain_development = serverUrl, gift_domain_production = serverUrl, gift_client_name = GameSetup.appConfig.ClientName });
            GiftFireHoseAPIBaseHelper.gift_fire_hose_domain_development = serverUrl;
            GiftFireHoseAPIBaseHelper.gift_fire_hose_domain_production = serverUrl;
        }

        /// <summary>Starts the game offline, as a non-member, and runs it to the home view.</summary>
        public static void StartAtHome(bool restart = false)
        {
            StartGame(restart: restart);
            LetMeOutGameSelectionDataManager.Instance.LockUnfinishedGames();
            Assert.True(RunUntil(() => WindowManagerV2.GetTopView(10) != null && WindowManagerV2.GetTopView(10).Name == "LetMeOutHomeView", 6));
        }

        /// <summary>A tap as the player makes it, then a frame; fails where input is refused.</summary>
        public static void Tap(string path)
        {
            Assert.Null(UnityEngine.EventSystems.PointerInput.Tap(GameObject.Find(path)));
            Engine.RunFrame();
        }

        public static string TopView()
        {
            return WindowManagerV2.GetTopView(10).Name;
        }

        /// <summary>Runs frames until the condition holds or the simulated seconds run out.</summary>
        public static bool RunUntil(System.Func<bool> condition, float seconds = 10)
        {
            for (int frame = 0; frame < seconds * 60 && !condition(); frame++)
            {
                Engine.RunFrame();
            }
            return condition();
        }
    }
}
