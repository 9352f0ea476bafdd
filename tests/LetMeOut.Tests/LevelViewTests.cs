/*
 * Checks the stage and game lists. At first only stage 1 is open, with progress 0/6, and a locked
 * stage brings up a pop-up that blocks the home view until it is closed. In the game list only the
 * game being played opens; it lays out one car per board entry, lights the target and places it by
 * its cell. A finished game, recorded through LetMeOutGameSelectionDataManager, shows its stars
 * and opens the next game, even after a restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace LetMeOut.Tests
{
    public class LevelViewTests
    {
        const string Home = "Window(Normal)/LetMeOutHomeView/stages/";
        const string Games = "Window(Normal)/LetMeOutSelectGameView/rows/";

        /// <summary>
        /// GameObject.Find returns only active objects, so false here also covers an object that
        /// exists but is hidden.
        /// </summary>
        static bool Active(string path) { return GameObject.Find(path) != null; }

        static string Text(string path) { return GameObject.Find(path).GetComponent<Text>().text; }

        [Fact]
        public void HomeListsTheStagesAndALockedStageOpensThePopUp()
        {
            Scene.StartAtHome();
            Assert.Equal("0/6", Text(Home + "stage1/progress/progressLabel"));
            Assert.False(Active(Home + "stage1/statusIcon"));
            Assert.Equal("Atlas/GameSelection/game_selection_stage_lock", GameObject.Find(Home + "stage2/statusIcon").GetComponent<Image>().sprite.name);
            Assert.False(Active(Home + "stage2/progress"));

            Scene.Tap(Home + "stage2");
            Assert.Equal("LetMeOutStageLockPopupView", Scene.TopView());
            Assert.Contains("STAGE 2", Text("Window(Normal)/LetMeOutStageLockPopupView/panel/message"));
            // While the pop-up is up, input to stage 1 beneath it is blocked.
            Assert.NotNull(UnityEngine.EventSystems.PointerInput.Blocked(GameObject.Find(Home + "stage1")));

            Scene.Tap("Window(Normal)/LetMeOutStageLockPopupView/panel/closeButton");
            Assert.Equal("LetMeOutHomeView", Scene.TopView());
            Scene.Tap(Home + "stage1");
            Assert.Equal("LetMeOutSelectGameView", Scene.TopView());
        }

        [Fact]
        public void GameListOpensOnlyPlayableGamesAndLaysOutTheBoard()
        {
            Scene.StartAtHome();
            Scene.Tap(Home + "stage1");
            Engine.RunSeconds(0.5f);
            Assert.Equal("1", Text(Games + "row1/item1/gameNumber"));
            Assert.Equal("Atlas/GameSelection/game_selection_playing", GameObject.Find(Games + "row1/item1").GetComponent<Image>().sprite.name);
            Assert.Equal("Atlas/GameSelection/game_selection_not_play", GameObject.Find(Games + "row2/item3").GetComponent<Image>().sprite.name);

            Scene.Tap(Games + "row1/item2");
            // Item 2 is not yet playable, so the tap leaves the game list on top.
            Assert.Equal("LetMeOutSelectGameView", Scene.TopView());

            Scene.Tap(Games + "row1/item1");
            Engine.RunSeconds(0.5f);
            Assert.Equal("LetMeOutGamingView", Scene.TopView());
            Assert.Equal("Lv. 1", Text("Window(Normal)/LetMeOutGamingView/levelTxt"));
            var cars = GameObject.Find("Window(Normal)/LetMeOutGamingView/vehiclesContainer").GetComponentsInChildren<VehicleOnFingerDrag>();
            string board = LetMeOutPuzzleDataLoader.Instance.GetBoard(0, 0, 0);
            // Each car is named after its board entry with commas turned into hyphens, in board
            // order.
            Assert.Equal(board.Split(' ').Select(c => c.Replace(',', '-')), cars.Select(c => c.name));
            var target = cars.Single(c => c.vModel.isTarget == 1);
            Assert.True(target.transform.Find("lightImage").gameObject.activeSelf);
            // Cells are a sixth of the board's play area, counted from its top left corner.
            float cell = 0.8695652f * 360 / 6;
            // Local x starts at -3 cells on the left edge and adds x + 1 cells. Local y starts at
            // 3 cells on the top edge and takes off y + 0.5 cells. For example, x 0 and y 2 give
            // -2 and 0.5 cells.
            Assert.Equal(-3 * cell + cell * (target.vModel.x + 1), target.transform.localPosition.x, 2);
            Assert.Equal(3 * cell - cell * (target.vModel.y + 0.5f), target.transform.localPosition.y, 2);

            // A finished game shows its stars and opens the next, also after a restart of the player.
            LetMeOutGameSelectionDataManager.Instance.UpdateProgressAfterFinishingGame(0, 0, 0, 16);
            // Restarting shows that the progress outlives the running scene.
            Scene.StartAtHome(restart: true);
            Scene.Tap(Home + "stage1");
            Engine.RunSeconds(0.5f);
            Assert.Equal(3, GameObject.Find(Games + "row1/item1/stars").GetComponentsInChildren<Image>().Length);
            Scene.Tap(Games + "row1/item2");
            Assert.Equal("LetMeOutGamingView", Scene.TopView());
            Assert.Equal("Lv. 2", Text("Window(Normal)/LetMeOutGamingView/levelTxt"));
        }
    }
}
