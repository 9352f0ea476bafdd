/*
 * Counts how many times each game is entered, storing the count in PlayerPrefs, and sends level
 * start, finish and fail events to the event logger. Each game is addressed by its chapter, stage
 * and game numbers. The count key is built from those numbers. The passed state and the event
 * names come from the selection data manager, whose flat game index becomes a one-based level
 * name.
 */
using UnityEngine;
namespace LetMeOut
{
    public class LetMeOutGamePlayInfos
    {
        #region GameKey
        /// <summary>
        /// Builds the PlayerPrefs key for one game. For example, chapter 1, stage 2, game 3 gives
        /// "LetMeOut1_2_3_Key", and the underscores keep the three numbers apart.
        /// </summary>
        private static string GameKey(int chapter,int stage,int game)
        {
            return string.Format("LetMeOut{0}_{1}_{2}_Key", chapter, stage, game);
        }
        #endregion

        #region EnterGame
        /// <summary>
        /// Reads, increments and saves the stored count for the game. A missing key reads as 0, so
        /// the first entry stores 1.
        /// </summary>
        public static void EnterGame(int chapter, int stage, int game)
        {
            string key = GameKey(chapter, stage, game);
            int playTimes = PlayerPrefs.GetInt(key, 0);
            playTimes = playTimes + 1;
            PlayerPrefs.SetInt(key, playTimes);
            PlayerPrefs.Save();
        }
        #endregion

        #region DidGamePlayed
        public static bool DidGamePlayed(int chapter, int stage, int game)
        {
            string key = GameKey(chapter, stage, game);
            int playTimes = PlayerPrefs.GetInt(key, 0);
            // True only after EnterGame has stored a count of 2 or more. If EnterGame runs before
            // this check, the first entry still reads false.
            return playTimes > 1;
        }
        #endregion

        #region DidGamePassed
        public static bool DidGamePassed(int chapter, int stage, int game)
        {
            LetMeOutGameSelectionDataManager selectionDM = Singleton<LetMeOutGameSelectionDataManager>.Instance;
            int stars = selectionDM.GameStars(chapter, stage, game);
            // A game counts as passed when the selection data manager reports at least one star
            // for it.
            return stars > 0;
        }
        #endregion

        #region RecordGameStart
        public static void RecordGameStart(int chapter,int stage,int game)
        {
            LetMeOutGameSelectionDataManager selectionDM = Singleton<LetMeOutGameSelectionDataManager>.Instance;
            // The +1 makes the event name one-based: a total index of 0 is logged as "level_1".
            var totalGameIndex = selectionDM.TotalGameIndex(chapter, stage, game) + 1;
            Singleton<EventLogger>.Instance.OnStartGameLevel("level_"+totalGameIndex);
        }
        #endregion

        #region RecordGameFinished
        public static void RecordGameFinished(int chapter, int stage, int game)
        {
            LetMeOutGameSelectionDataManager selectionDM = Singleton<LetMeOutGameSelectionDataManager>.Instance;
            // Uses the same one-based name as RecordGameStart, so the start, finish and fail
            // events for a game share one label.
            var totalGameIndex = selectionDM.TotalGameIndex(chapter, stage, game) + 1;
            Singleton<EventLogger>.Instance.OnFinishGameLevel("level_" + totalGameIndex);
        }
        #endregion

        #region RecordGameFailed
        public static void RecordGameFailed(int chapter, int stage, int game)
        {
            LetMeOutGameSelectionDataManager selectionDM = Singleton<LetMeOutGameSelectionDataManager>.Instance;
            var totalGameIndex = selectionDM.TotalGameIndex(chapter, stage, game) + 1;
            Singleton<EventLogger>.Instance.OnFailGameLevel("level_" + totalGameIndex);
        }
        #endregion
    }

}
