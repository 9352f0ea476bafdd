/*
 * Records launch-funnel analytics events, each at most once per install, through a caller-supplied
 * logging delegate. Each method checks its own PlayerPrefs flag, sends one or two events with a
 * group name, a key and a value, and then sets and saves the flag so later launches skip it.
 */
using UnityEngine;
using FyberPlugin;

namespace GiftUnityLaunch
{
    public class Gift3LaunchEventHelper : Singleton<Gift3LaunchEventHelper>
    {
        const string APPSFLYER = "appsflyer";
        const string USERPATH = "user_path";

        /// <summary>
        /// Must be assigned before any Log call; while it is null every method returns without
        /// setting its flag, so the event can still be sent once it is assigned.
        /// </summary>
        public LogLaunchEvent EventLogger;

        public void LogAppsflyerCategoryAndMediaSource(string category, string mediaSource)
        {
            if(EventLogger == null) return;
            // The flag is written only after both events are sent and is saved at once, so a later
            // launch sends neither event again.
            if (!PlayerPrefs.HasKey("LogAppsflyerCategory"))
            {
                EventLogger(APPSFLYER, "category", category);
                EventLogger(APPSFLYER, "media_source", mediaSource);
                PlayerPrefs.SetInt("LogAppsflyerCategory", 1);
                PlayerPrefs.Save();
            }
        }

        public void LogUserModeChange(string oldUserMode, string newUserMode) {
            if(EventLogger == null) return;
            if(!PlayerPrefs.HasKey("LogUserModeChange")) {
                EventLogger(APPSFLYER, "user_mode_change", oldUserMode+"->"+newUserMode);
                PlayerPrefs.SetInt("LogUserModeChange",1);
                PlayerPrefs.Save();
            }
        }

        public void LogLoadingSceneShow() {
            if(EventLogger == null) return;
            if (!PlayerPrefs.HasKey("LogLoadingSceneShow"))
            {
                EventLogger(USERPATH, "path", "loading_scene");
                PlayerPrefs.SetInt("LogLoadingSceneShow", 1);
                PlayerPrefs.Save();
            }
        }

        public void LogMainSceneShow()
        {
            if(EventLogger == null) return;
            if (!PlayerPrefs.HasKey("LogMainSceneShow"))
            {
                EventLogger(USERPATH, "path", "main_scene");
                PlayerPrefs.SetInt("LogMainSceneShow", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
