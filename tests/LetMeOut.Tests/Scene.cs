using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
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

        /// <summary>A new scene started as the player starts the game (its first scene).</summary>
        public static void StartGame()
        {
            New();
            Player.Program.LoadFirstScene();
        }
    }
}
