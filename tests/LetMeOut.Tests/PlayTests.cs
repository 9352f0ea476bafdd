/*
 * Plays boards of stage 1 by finger drags and checks the rules of a move, the undo history,
 * sounds, winning and the views that follow. Cars are picked by their index among the board's car
 * components. Drag turns a number of cells along a car's axis into a screen drag and waits for the
 * slide to finish. Solve feeds the solver's moves for a stored board through the same drags and
 * then pushes the target out. The win tests therefore rely on the board on screen matching the
 * stored one.
 */
using System.Linq;
using EazyTools.SoundManager;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace LetMeOut.Tests
{
    public class PlayTests
    {
        const string View = "Window(Normal)/LetMeOutGamingView/";
        /// <summary>
        /// Cell size in board units, the same value LevelViewTests uses to check car layout.
        /// </summary>
        static readonly float Cell = 0.8695652f * 360 / 6;

        /// <summary>Starts at home and opens the first game of the first stage.</summary>
        static void OpenFirstBoard()
        {
            Scene.StartAtHome();
            Scene.Tap("Window(Normal)/LetMeOutHomeView/stages/stage1");
            Scene.Tap("Window(Normal)/LetMeOutSelectGameView/rows/row1/item1");
            Engine.RunSeconds(0.5f);
        }

        static VehicleOnFingerDrag Car(int id)
        {
            // The id is an index among the car components in the container, not a field of the
            // car.
            return GameObject.Find(View + "vehiclesContainer").GetComponentsInChildren<VehicleOnFingerDrag>()[id];
        }

        /// <summary>A finger drag of a car by a number of cells along (or across) its axis.</summary>
        static void Drag(int id, float cells, bool across = false)
        {
            var car = Car(id);
            // Orientation 1 is horizontal. Setting across flips the axis, so the drag goes across
            // the car's own direction.
            bool horizontal = (car.vModel.orientation == 1) != across;
            // Positive cells move right on a horizontal axis and down on a vertical one, because
            // screen y points up while rows count down. The 0.3 seconds let the slide finish.
            Assert.Null(PointerInput.Drag(car.gameObject, horizontal ? cells * Cell : 0, horizontal ? 0 : -cells * Cell));
            Engine.RunSeconds(0.3f);
        }

        static bool Interactable(string button) { return GameObject.Find(View + button).GetComponent<Button>().interactable; }

        [Fact]
        public void CarsMoveByWholeCellsUntilBlockedAndTheHistoryUndoesAndRedoes()
        {
            OpenFirstBoard();
            // Car 2 lies on row 3 from x 4; the long car 5 stands in column 2 over rows 1 to 3.
            Drag(2, -3.4f);
            // The 3.4 cell drag to the left stops after one cell at x 3, against the car in its
            // way, and never at a fraction of a cell.
            Assert.Equal(3, Car(2).vModel.x);
            // Inverting the layout formula: local x over one cell, plus 3, minus 1 gives back the
            // model's x, so the car sits exactly on its cell.
            Assert.Equal(Car(2).vModel.x, Mathf.RoundToInt(Car(2).transform.localPosition.x / Cell + 3 - 1));
            // A drag across a horizontal car leaves both of its coordinates unchanged.
            Drag(2, 1, across: true);
            Assert.Equal(new[] { 3, 3 }, new[] { Car(2).vModel.x, Car(2).vModel.y });
            Drag(7, 5);
            Assert.Equal(3, Car(7).vModel.y);
            // Only the two drags that moved a car count as steps.
            Assert.Equal(2, PlayingManager.instance.stepsCount);

            // Retreat takes back the last move first; advance plays it again.
            Assert.True(Interactable("retreatButton"));
            // Nothing has been undone yet, so there is nothing to redo.
            Assert.False(Interactable("advanceButton"));
            Scene.Tap(View + "retreatButton");
            Engine.RunSeconds(1);
            Assert.Equal(0, Car(7).vModel.y);
            Assert.Equal(3, Car(2).vModel.x);
            Scene.Tap(View + "retreatButton");
            Engine.RunSeconds(1);
            Assert.Equal(4, Car(2).vModel.x);
            // With both moves undone there is nothing left to retreat.
            Assert.False(Interactable("retreatButton"));
            Scene.Tap(View + "advanceButton");
            Engine.RunSeconds(1);
            Assert.Equal(3, Car(2).vModel.x);
            // One move is still undone, so advance stays on.
            Assert.True(Interactable("advanceButton"));

            // Car moves are heard only while sounds are on.
            SoundManager.Played.Clear();
            Drag(2, 1);
            Assert.Contains(SoundManager.Played, s => s.EndsWith("Sounds/car_move"));
            // With CanPlaySound off the move still happens but no car_move sound plays. The flag
            // is turned back on for later tests.
            LetMeOutSoundPlayer.CanPlaySound = false;
            SoundManager.Played.Clear();
            Drag(2, -1);
            LetMeOutSoundPlayer.CanPlaySound = true;
            Assert.DoesNotContain(SoundManager.Played, s => s.Contains("car_move"));

            // A drag that ends while an undo runs still lands its car on a cell and takes it.
            var data = new PointerEventData { position = new Vector2(100, 100) };
            Car(3).OnPointerDown(data);
            Car(3).OnBeginDrag(data);
            data.position += new Vector2(0.8f * Cell, 0);
            Car(3).OnDrag(data);
            // The retreat tap lands between the drag and the release, and undoes car 2's last move
            // back to x 4.
            Scene.Tap(View + "retreatButton");
            Car(3).OnPointerUp(data);
            Car(3).OnEndDrag(data);
            Engine.RunSeconds(1);
            // Car 3, let go 0.8 of a cell to the right, still rounds to a whole cell and ends at x
            // 1.
            Assert.Equal(new[] { 4, 1 }, new[] { Car(2).vModel.x, Car(3).vModel.x });
            Assert.Equal(-Cell / 2, Car(3).transform.localPosition.x, 2);

            // Restart puts the board back and clears the history, so both buttons are off.
            Scene.Tap(View + "restartButton");
            Engine.RunSeconds(0.5f);
            Assert.Equal(4, Car(2).vModel.x);
            Assert.False(Interactable("retreatButton"));
            Assert.False(Interactable("advanceButton"));

            Scene.Tap(View + "backButton");
            Assert.Equal("LetMeOutSelectGameView", Scene.TopView());
            Scene.Tap("Window(Normal)/LetMeOutSelectGameView/rows/row1/item1");
            Engine.RunSeconds(0.5f);
            Scene.Tap(View + "homeButton");
            Assert.Equal("LetMeOutHomeView", Scene.TopView());
        }

        /// <summary>Plays the solver's moves on the board by finger, then drives the target to the exit.</summary>
        static void Solve(int game)
        {
            // Replays from the stored board, not from the screen, so it works only while the board
            // on screen is still the untouched game.
            for (var move = LetMeOutHintFixer.ResolveCurrentPuzzle(LetMeOutPuzzleDataLoader.Instance.GetBoard(0, 0, game)); move != null; move = move.nextMove)
            {
                Drag(move.carId, move.moveStep);
            }
            var target = GameObject.Find(View + "vehiclesContainer").GetComponentsInChildren<VehicleOnFingerDrag>().Single(c => c.vModel.isTarget == 1);
            // The final drag moves the target right by 4 - x cells, for example 2 cells from x 2.
            Assert.Null(PointerInput.Drag(target.gameObject, (4 - target.vModel.x) * Cell, 0));
        }

        [Fact]
        public void DrivingTheTargetOutWinsOnceAndTheClearanceLaysOutTheNextBoard()
        {
            OpenFirstBoard();
            Assert.Equal(0, LetMeOutGameSelectionDataManager.Instance.GameStars(0, 0, 0));
            Solve(0);
            Engine.RunFrames(10);
            // A drag back onto the exit cell while the target slides out counts no second win.
            PointerInput.Drag(Car(1).gameObject, -0.1f * Cell, 0);
            Engine.RunSeconds(1.5f);
            Assert.Equal("LetMeOutGameClearanceView", Scene.TopView());
            // The solve earns game 0 three stars and leaves game 1 without any.
            Assert.Equal(3, LetMeOutGameSelectionDataManager.Instance.GameStars(0, 0, 0));
            Assert.Equal(0, LetMeOutGameSelectionDataManager.Instance.GameStars(0, 0, 1));

            Scene.Tap("Window(Normal)/LetMeOutGameClearanceView/nextButton");
            Engine.RunSeconds(0.5f);
            Assert.Equal("LetMeOutGamingView", Scene.TopView());
            Assert.Equal("Lv. 2", GameObject.Find(View + "levelTxt").GetComponent<Text>().text);
            // The next board has one car object per board entry.
            Assert.Equal(LetMeOutPuzzleDataLoader.Instance.GetBoard(0, 0, 1).Split(' ').Length, GameObject.Find(View + "vehiclesContainer").transform.childCount);

            Scene.Tap(View + "backButton");
            // Back in the list, the finished game shows its stars and game 2 is the one being
            // played.
            Assert.Equal(3, GameObject.Find("Window(Normal)/LetMeOutSelectGameView/rows/row1/item1/stars").GetComponentsInChildren<Image>().Length);
            Assert.Equal("Atlas/GameSelection/game_selection_playing", GameObject.Find("Window(Normal)/LetMeOutSelectGameView/rows/row1/item2").GetComponent<Image>().sprite.name);
        }

        [Fact]
        public void EveryThirdBoardFinishedOffersToRemoveAds()
        {
            var server = new GiftServer.Server(0);
            server.Start();
            try
            {
                Scene.StartGame(server.Url);
                Assert.True(Scene.RunUntil(() => WindowManagerV2.GetTopView(10) != null && Scene.TopView() == "LetMeOutHomeView", 6));
                Scene.Tap("Window(Normal)/LetMeOutHomeView/stages/stage1");
                Scene.Tap("Window(Normal)/LetMeOutSelectGameView/rows/row1/item1");
                Engine.RunSeconds(0.5f);
                for (int game = 0; game < 3; game++)
                {
                    // No alert appears after the first two games.
                    Assert.Null(WindowManagerV2.GetView("LetMeOutRemoveAdsAlert"));
                    Solve(game);
                    Assert.True(Scene.RunUntil(() => Scene.TopView() == "LetMeOutGameClearanceView", 2));
                    Scene.Tap("Window(Normal)/LetMeOutGameClearanceView/nextButton");
                    // The wait ends once the clearance view is gone and the new board's history
                    // has nothing to redo. The extra second lets the board settle before the next
                    // solve.
                    Assert.True(Scene.RunUntil(() => Scene.TopView() != "LetMeOutGameClearanceView" && PlayingManager.instance.MoveHistory.GetLatestRedoStep() == null, 3));
                    Engine.RunSeconds(1);
                }
                // After the third finished board the remove-ads alert is on top.
                Assert.Equal("LetMeOutRemoveAdsAlert", Scene.TopView());
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
