using UnityEngine;
using Xunit;

namespace LetMeOut.Tests
{
    public class GameSelectionDataTests
    {
        [Fact]
        public void GamesUnlockInOrderAndScoreStarsAgainstTheSolversMinMove()
        {
            Scene.New();
            var data = LetMeOutGameSelectionDataManager.Instance;
            // The singleton outlives the scene: start as a non-member.
            data.LockUnfinishedGames();

            // Two stages of six games fill the twelve boards of the puzzle file.
            Assert.Equal(7, data.TotalGameIndex(0, 1, 1));
            Assert.Equal(29, LetMeOutPuzzleDataLoader.Instance.GetMinMove(0, 1, 5));
            Assert.StartsWith("2,0,1,0,3 2,1,1,0,2", LetMeOutPuzzleDataLoader.Instance.GetBoard(0, 1, 5));
            Assert.Equal(new[] { 0, 0, 0 }, data.WillPlayGameInfo());
            Assert.True(data.CanPlayGame(0, 0, 0));
            Assert.False(data.CanPlayGame(0, 0, 1));
            Assert.Equal(StageCompleteState.future_play, data.StageState(0, 1));

            // Board 0 takes 15 solver moves and the drive out; board 1 14 and board 2 14.
            data.UpdateProgressAfterFinishingGame(0, 0, 0, 16);
            data.UpdateProgressAfterFinishingGame(0, 0, 1, 22);
            data.UpdateProgressAfterFinishingGame(0, 0, 2, 23);
            data.UpdateProgressAfterFinishingGame(0, 0, 0, 40);
            Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { data.GameStars(0, 0, 0), data.GameStars(0, 0, 1), data.GameStars(0, 0, 2), data.GameStars(0, 0, 3) });
            Assert.Equal(new[] { 0, 0, 3 }, data.WillPlayGameInfo());
            Assert.True(data.CanPlayGame(0, 0, 3));
            Assert.False(data.CanPlayGame(0, 0, 4));
            Assert.Equal(GameCompleteState.playing, data.GameState(0, 0, 3));
            Assert.Equal(3, data.StageModels(0)[0].CurrentGame);
            Assert.Equal(StageCompleteState.playing, data.StageState(0, 0));

            // Members may play every game; back to normal, only passed games and the next one.
            data.UnlockAllGames();
            Assert.True(data.CanPlayGame(0, 1, 5));
            Assert.Equal(StageCompleteState.playing, data.StageState(0, 1));
            data.UpdateProgressAfterFinishingGame(0, 1, 5, 30);
            data.LockUnfinishedGames();
            Assert.False(data.CanPlayGame(0, 1, 4));
            Assert.True(data.CanPlayGame(0, 1, 5));
            Assert.Equal(GameCompleteState.future_play, data.GameState(0, 0, 4));

            for (int game = 3; game < 6; game++)
            {
                data.UpdateProgressAfterFinishingGame(0, 0, game, 99);
            }
            Assert.Equal(StageCompleteState.played, data.StageState(0, 0));
            Assert.Equal(new[] { 0, 1, 0 }, data.WillPlayGameInfo());
            for (int game = 0; game < 5; game++)
            {
                data.UpdateProgressAfterFinishingGame(0, 1, game, 99);
            }

            // Saved: read back from the file, the last game stays the one to play.
            PlayerPrefs.FilePath = PlayerPrefs.FilePath;
            Assert.Equal(StageCompleteState.played, data.StageState(0, 1));
            Assert.Equal(new[] { 0, 1, 5 }, data.WillPlayGameInfo());
            Assert.Equal(1, data.GameStars(0, 1, 4));
            Assert.Equal(3, data.GameStars(0, 1, 5));
        }
    }
}
