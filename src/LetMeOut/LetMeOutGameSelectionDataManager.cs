using System.Collections.Generic;
using UnityEngine;

namespace LetMeOut
{
    /// <summary>
    /// Progress through the games of the puzzle file: one chapter of two stages of six games (the
    /// twelve boards), played in order. Each game's stars are kept in PlayerPrefs. A game can be
    /// played once passed, when it is the first game not yet passed, or at any time while all games
    /// are unlocked for members.
    /// </summary>
    public class LetMeOutGameSelectionDataManager : Singleton<LetMeOutGameSelectionDataManager>
    {
        private const int StageCount = 2;
        private const int GameCount = 6;
        private const int TotalGames = StageCount * GameCount;

        // Not saved: PurchaseManager sets it on every start from its own saved membership.
        private bool allGamesUnlocked;

        /// <summary>
        /// 0-based and contiguous in play order: the game's block in the puzzle file.
        /// </summary>
        public int TotalGameIndex(int chapter, int stage, int game)
        {
            return (chapter * StageCount + stage) * GameCount + game;
        }

        /// <summary>
        /// 0 until the game is passed, then 1 to 3.
        /// </summary>
        public int GameStars(int chapter, int stage, int game)
        {
            return PlayerPrefs.GetInt(StarsKey(TotalGameIndex(chapter, stage, game)), 0);
        }

        public bool CanPlayGame(int chapter, int stage, int game)
        {
            int index = TotalGameIndex(chapter, stage, game);
            return allGamesUnlocked || index == NextGameIndex() || PlayerPrefs.GetInt(StarsKey(index), 0) > 0;
        }

        public GameCompleteState GameState(int chapter, int stage, int game)
        {
            if (GameStars(chapter, stage, game) > 0)
            {
                return GameCompleteState.played;
            }
            return CanPlayGame(chapter, stage, game) ? GameCompleteState.playing : GameCompleteState.future_play;
        }

        /// <summary>
        /// One model per stage of the chapter; CurrentGame counts the games passed.
        /// </summary>
        public List<LetMeOutStageModel> StageModels(int chapter)
        {
            var models = new List<LetMeOutStageModel>();
            for (int stage = 0; stage < StageCount; stage++)
            {
                var model = new LetMeOutStageModel { StageIndex = stage, TotalGames = GameCount };
                bool playable = false;
                for (int game = 0; game < GameCount; game++)
                {
                    if (GameStars(chapter, stage, game) > 0)
                    {
                        model.CurrentGame++;
                    }
                    playable |= CanPlayGame(chapter, stage, game);
                }
                model.State = model.CurrentGame == GameCount ? StageCompleteState.played
                    : playable ? StageCompleteState.playing : StageCompleteState.future_play;
                models.Add(model);
            }
            return models;
        }

        public StageCompleteState StageState(int chapter, int stage)
        {
            return StageModels(chapter)[stage].State;
        }

        /// <summary>
        /// {chapter, stage, game} of the first game not yet passed; the last game once all are passed.
        /// </summary>
        public int[] WillPlayGameInfo()
        {
            int index = NextGameIndex();
            return new int[] { index / TotalGames, index / GameCount % StageCount, index % GameCount };
        }

        public string ChapterName(int chapter)
        {
            return "Chapter" + (chapter + 1);
        }

        /// <summary>
        /// Keeps the best stars. The solver's minMove leaves out the last drive of the target car to
        /// the exit, so a perfect game takes minMove + 1 steps: 3 stars; up to half as many again: 2.
        /// </summary>
        public void UpdateProgressAfterFinishingGame(int chapter, int stage, int game, int steps)
        {
            int best = LetMeOutPuzzleDataLoader.Instance.GetMinMove(chapter, stage, game) + 1;
            int stars = steps <= best ? 3 : steps <= best * 3 / 2 ? 2 : 1;
            string key = StarsKey(TotalGameIndex(chapter, stage, game));
            PlayerPrefs.SetInt(key, Mathf.Max(stars, PlayerPrefs.GetInt(key, 0)));
            PlayerPrefs.Save();
        }

        public void UnlockAllGames()
        {
            allGamesUnlocked = true;
        }

        public void LockUnfinishedGames()
        {
            allGamesUnlocked = false;
        }

        private int NextGameIndex()
        {
            for (int index = 0; index < TotalGames; index++)
            {
                if (PlayerPrefs.GetInt(StarsKey(index), 0) == 0)
                {
                    return index;
                }
            }
            return TotalGames - 1;
        }

        private static string StarsKey(int totalGameIndex)
        {
            return "LetMeOutGameStars_" + totalGameIndex;
        }
    }
}
