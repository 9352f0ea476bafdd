using UnityEngine;

namespace LetMeOut
{
    /// <summary>
    /// The game's sounds, played through HQSound from Resources/Sounds. The two switches of the
    /// settings view are kept in PlayerPrefs.
    /// </summary>
    public static class LetMeOutSoundPlayer
    {
        private const string BGMName = "bgm";
        private const string GameStartName = "game_start";

        public static bool CanPlayBGM
        {
            get { return PlayerPrefs.GetInt("LetMeOutCanPlayBGM", 1) == 1; }
            set { PlayerPrefs.SetInt("LetMeOutCanPlayBGM", value ? 1 : 0); PlayerPrefs.Save(); }
        }

        public static bool CanPlaySound
        {
            get { return PlayerPrefs.GetInt("LetMeOutCanPlaySound", 1) == 1; }
            set { PlayerPrefs.SetInt("LetMeOutCanPlaySound", value ? 1 : 0); PlayerPrefs.Save(); }
        }

        public static void PlayButtonClick()
        {
            if (CanPlaySound)
            {
                HQSound.PlayUISound("button_click");
            }
        }

        /// <summary>
        /// Leaves the music alone while it plays, so views that call this in turn do not restart it.
        /// </summary>
        public static void PlayBGM()
        {
            var bgm = HQSound.GetAudio(BGMName);
            if (CanPlayBGM && (bgm == null || !bgm.playing))
            {
                HQSound.PlayMusic(BGMName);
            }
        }

        /// <summary>
        /// HQSound has no fade, so the music stops at once either way.
        /// </summary>
        public static void StopBGM(bool immediately)
        {
            HQSound.StopAudio(BGMName);
        }

        public static void PlayGameStart()
        {
            if (CanPlaySound)
            {
                HQSound.PlaySound(GameStartName);
            }
        }

        public static void StopGameStart()
        {
            HQSound.StopAudio(GameStartName);
        }

        public static void PlayCarMove()
        {
            if (CanPlaySound)
            {
                HQSound.PlaySound("car_move");
            }
        }
    }
}
