using System.Collections.Generic;
using UnityEngine;

namespace GiftUnityAdsHelper
{
    /// <summary>
    /// The ads debug log. Once enabled (a PlayerPrefs flag, so it stays on across starts) the ad helpers' events
    /// are kept in memory, each with its AdLogStage, for DebugEventLogController's view.
    /// </summary>
    public static class DebugEventLogManager
    {
        const string EnabledKey = "GiftUnityAdsHelper_DebugEventLogEnabled";

        static readonly List<string> events = new List<string>();

        public static bool isDebugLogEnabled()
        {
            return PlayerPrefs.GetInt(EnabledKey, 0) == 1;
        }

        public static void EnableDebugLog()
        {
            PlayerPrefs.SetInt(EnabledKey, 1);
            PlayerPrefs.Save();
            Log(AdLogStage.DEBUG, "debug log enabled");
        }

        public static void Log(AdLogStage stage, string message)
        {
            if (isDebugLogEnabled())
            {
                events.Add(stage + " " + message);
            }
        }

        /// <summary>
        /// The events logged so far, one a line, oldest first.
        /// </summary>
        public static string EventsText()
        {
            return string.Join("\n", events.ToArray());
        }
    }
}
