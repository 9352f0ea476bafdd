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
    /// <summary>A new, empty scene with fresh PlayerPrefs and no views open.</summary>
    static class Scene
    {
        public static void New()
        {
            Engine.Reset();
            PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "LetMeOutTests", Path.GetRandomFileName(), "PlayerPrefs.txt");
            foreach (string name in new[] { "windows", "viewStacks" })
            {
                var field = typeof(WindowManagerV2).GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
                ((System.Collections.IDictionary)field.GetValue(null)).Clear();
            }
        }

        /// <summary>
        /// A new scene started as the player starts the game (its first scene), with the boot's server settings
        /// pointed at the given server (by default a port where nothing listens) before the launch starts.
        /// </summary>
        public static void StartGame(string serverUrl = "http://127.0.0.1:9")
        {
            New();
            Player.Program.LoadFirstScene();
            GiftAPIBaseHelper.ConfigAPIBaseInfo(new GiftAPIBaseInfo { gift_domain_development = serverUrl, gift_domain_production = serverUrl, gift_client_name = GameSetup.appConfig.ClientName });
            GiftFireHoseAPIBaseHelper.gift_fire_hose_domain_development = serverUrl;
            GiftFireHoseAPIBaseHelper.gift_fire_hose_domain_production = serverUrl;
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
