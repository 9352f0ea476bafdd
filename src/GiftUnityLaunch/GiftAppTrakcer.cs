/*
 * Launch-event logging callback, plus the contract for starting tracking with a key, iOS app id
 * and user id.
 */
using UnityEngine;

namespace GiftUnityLaunch {
    public delegate void LogLaunchEvent(string eventName, string parameter, string value);

    public interface IAppTracker {
        void StartTrack(string key, string iOSAppid, string custom_user_id);
    }
}
