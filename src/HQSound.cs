/*
 * Wraps the EazyTools sound manager so callers can play clips by asset name instead of by
 * AudioClip. A name is loaded from the "Sounds" assets on its first call and played through the
 * base manager as music, sound or UI sound. The returned audio ID is cached in a static map, and
 * later calls with the same name replay that cached audio. Muting works through the global volume.
 * The static constructor registers message handlers that mute, unmute or silence music.
 */
using EazyTools.SoundManager;
using UnityEngine;
using System.Collections.Generic;

public sealed class HQSound : SoundManager
{
    public enum SoundType { Music, Sound, UISound }

    /// <summary>
    /// Maps a sound name to the audio ID the base manager returned when it first played. Every
    /// play, stop and lookup by name reads it, and only ResetSound empties it.
    /// </summary>
    private static Dictionary<string, int> soundIDs = new Dictionary<string, int>();

    /// <summary>
    /// Set all sounds's volume to zero or normal.
    /// </summary>
    /// <param name="mute">True for mute all, false for reset all!</param>
    public static void setMute(bool mute = true)
    {
        // Sets the global volume to 0 to silence everything or 1 for full level, overwriting any
        // earlier global value.
        globalVolume = mute ? 0f : 1f;
    }

    public static int PlayMusic(string soundName, float volume = 1f, bool loop = true)
    {
        return PlaySound(soundName, SoundType.Music, volume, loop);
    }

    public static int PlayUISound(string soundName, float volume = 1f)
    {
        return PlaySound(soundName, SoundType.UISound, volume, false);
    }

    public static int PlaySound(string soundName, bool loop = false)
    {
        return PlaySound(soundName, 1, loop);
    }

    public static int PlaySound(string soundName, float volume, bool loop = false)
    {
        return PlaySound(soundName, SoundType.Sound, volume, loop);
    }

    /// <summary>
    /// 播放声音 （Sound音效、Music音乐、UISound界面音效）
    /// </summary>
    public static int PlaySound(string soundName, SoundType type, float volume = 1f, bool loop = false)
    {
        int audioID = -1;
        // A null name returns -1 without loading or playing anything.
        if (soundName == null) return audioID;
        // On a cache hit, type, volume and loop are ignored, and the audio replays with the
        // settings from its first play.
        if (!soundIDs.ContainsKey(soundName))
        {
            AudioClip clip = AssetUtils.Get<AudioClip>(soundName, "Sounds");
            switch (type)
            {
                case SoundType.Music:
                    audioID = PlayMusic(clip, volume, loop, false);
                    break;
                case SoundType.Sound:
                    audioID = PlaySound(clip, volume, loop);
                    break;
                case SoundType.UISound:
                    audioID = PlayUISound(clip, volume);
                    break;
                default:
                    break;
            }
            // The ID is stored for every type, so the next call with this name takes the replay
            // branch.
            soundIDs[soundName] = audioID;
            return audioID;
        }
        else
        {
            audioID = soundIDs[soundName];
            GetAudio(audioID).Play();
            return audioID;
        }
    }

    public static void StopAudio(string name)
    {
        Audio audio = GetAudio(name);
        if (audio != null)
        {
            audio.Stop();
        }
    }

    public static Audio GetAudio(string name)
    {
        // An unknown name yields null, which StopAudio treats as nothing to stop.
        if (!soundIDs.ContainsKey(name)) return null;

        int sound = soundIDs[name];
        return GetAudio(sound);
    }

    public static void ResetSound()
    {
        // Clearing the map along with the manager keeps cached IDs from outliving the audio they
        // referred to.
        ResetManager();
        soundIDs.Clear();
    }

    /// <summary>
    /// Runs once, before any HQSound static member is first used. Each registered handler returns a
    /// short status string to the sender.
    /// </summary>
    static HQSound()
    {
        MessageConnectUnityClient.Instance.AddMessageReceiver(
            "GiftUnityLaunch_IOSClientPauseUnity",
            IOSClientPauseUnity);
        MessageConnectUnityClient.Instance.AddMessageReceiver(
            "GiftUnityLaunch_IOSClientResumeUnity",
            IOSClientResumeUnity);
        MessageConnectUnityClient.Instance.AddMessageReceiver(
            "SettingPage_ShutUpBGM",
            IOSClientShutUpBGM);
        MessageConnectUnityClient.Instance.AddMessageReceiver(
            "SettingPage_PlayBGM",
            IOSClientPlayBGM);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        SetPlayable(!pauseStatus);
    }

    static string IOSClientPauseUnity(string info)
    {
        SetPlayable(false);
        return "Sound Pause";
    }

    static string IOSClientResumeUnity(string info)
    {
        SetPlayable(true);
        return "Sound Resume";
    }

    static string IOSClientShutUpBGM(string info)
    {
        // Only the music volume changes here, so sounds and UI sounds stay audible.
        SoundManager.globalMusicVolume = 0;
        return "ShutUp BGM";
    }

    static string IOSClientPlayBGM(string info)
    {
        SoundManager.globalMusicVolume = 1;
        return "Play BGM";
    }

    /// <summary>
    /// Goes through setMute, so becoming playable always restores the global volume to 1.
    /// </summary>
    static void SetPlayable(bool playable)
    {
        if (playable)
        {
            setMute(false);
        }
        else
        {
            setMute(true);
        }
    }
}
