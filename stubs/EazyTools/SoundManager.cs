// Stand-in for EazyTools.SoundManager: there is no audio device, so each play and stop is recorded (Played) and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EazyTools.SoundManager
{
    public class Audio
    {
        public readonly int audioID;
        public readonly AudioClip clip;
        public readonly string kind;
        public bool playing { get; private set; }

        internal Audio(int id, AudioClip clip, string kind)
        {
            audioID = id;
            this.clip = clip;
            this.kind = kind;
        }

        public void Play()
        {
            playing = true;
            SoundManager.Record("play " + kind + " " + (clip == null ? "(none)" : clip.name));
        }

        public void Stop()
        {
            playing = false;
            SoundManager.Record("stop " + kind + " " + (clip == null ? "(none)" : clip.name));
        }
    }

    public class SoundManager : MonoBehaviour
    {
        static readonly Dictionary<int, Audio> audios = new Dictionary<int, Audio>();
        static int nextId;

        public static float globalVolume = 1f;
        public static float globalMusicVolume = 1f;

        /// <summary>What was played and stopped, in order.</summary>
        public static readonly List<string> Played = new List<string>();

        internal static void Record(string line)
        {
            Played.Add(line);
            Console.WriteLine("Sound: " + line);
        }

        static int PlayNew(AudioClip clip, string kind)
        {
            var audio = new Audio(++nextId, clip, kind);
            audios[audio.audioID] = audio;
            audio.Play();
            return audio.audioID;
        }

        /// <summary>
        /// Volume, loop and persist are ignored here, and the clip is only recorded; the library
        /// plays it at the given volume and repeats it when loop is set.
        /// </summary>
        public static int PlayMusic(AudioClip clip, float volume, bool loop, bool persist) { return PlayNew(clip, "music"); }

        public static int PlaySound(AudioClip clip, float volume, bool loop) { return PlayNew(clip, "sound"); }

        public static int PlayUISound(AudioClip clip, float volume) { return PlayNew(clip, "ui"); }

        public static Audio GetAudio(int audioID)
        {
            Audio audio;
            return audios.TryGetValue(audioID, out audio) ? audio : null;
        }

        public static void ResetManager()
        {
            foreach (var audio in audios.Values)
            {
                if (audio.playing)
                {
                    audio.Stop();
                }
            }
            audios.Clear();
        }
    }
}
