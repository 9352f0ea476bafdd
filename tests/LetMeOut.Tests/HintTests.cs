/*
 * Checks the hint button of a game board against the solver in LetMeOutHintFixer. Each hint plays
 * three of the solver's moves while the board ignores input. A new player gets three free hints,
 * and once they are used the button opens a choice view whose accept plays the moves. A member,
 * made by the first purchase unit, keeps getting hints without limit. MovesLeft measures progress
 * by solving the live board again, so a hint counts only if it shortens the solution by three.
 */
using GiftGameSetup;
using LetMeOutPurchase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace LetMeOut.Tests
{
    public class HintTests
    {
        const string View = "Window(Normal)/LetMeOutGamingView/";

        static void OpenFirstBoard(string serverUrl)
        {
            Scene.StartGame(serverUrl);
            // Waits up to six seconds for the launch to finish with the home view on top; stage 1
            // then opens board 1.
            Assert.True(Scene.RunUntil(() => WindowManagerV2.GetTopView(10) != null && Scene.TopView() == "LetMeOutHomeView", 6));
            Scene.Tap("Window(Normal)/LetMeOutHomeView/stages/stage1");
            Scene.Tap("Window(Normal)/LetMeOutSelectGameView/rows/row1/item1");
            Engine.RunSeconds(0.5f);
        }

        static string Label() { return GameObject.Find(View + "hintButton/container/content").GetComponent<Text>().text; }

        /// <summary>
        /// Gives the board as a space-separated string of the layout's vehicles, which is the input
        /// the solver takes.
        /// </summary>
        static string Board() { return string.Join(" ", GameObject.Find(View + "gameArea").GetComponent<VehiclesLayout>().ParkingLot.vehicles); }

        /// <summary>The number of moves the solver still needs from the board as it stands.</summary>
        static int MovesLeft()
        {
            int moves = 0;
            // Walks the solver's linked list of moves. A board that is already solved yields null
            // and so gives 0.
            for (var move = LetMeOutHintFixer.ResolveCurrentPuzzle(Board()); move != null; move = move.nextMove)
            {
                moves++;
            }
            return moves;
        }

        /// <summary>Taps the hint button and checks that three solver moves play while the board takes no input.</summary>
        static void PlaysThreeHintMoves()
        {
            int before = MovesLeft();
            Scene.Tap(View + "hintButton");
            // Three frames into playback the button is off and a tap on restart is blocked, so the
            // player can't interfere with the hint moves.
            Engine.RunFrames(3);
            Assert.False(GameObject.Find(View + "hintButton").GetComponent<Button>().interactable);
            Assert.NotNull(PointerInput.Tap(GameObject.Find(View + "restartButton")));
            Engine.RunSeconds(4);
            // After four seconds all three moves have played, so the solution is exactly three
            // moves shorter.
            Assert.Equal(before - 3, MovesLeft());
            Assert.True(GameObject.Find(View + "hintButton").GetComponent<Button>().interactable);
        }

        [Fact]
        public void FreeHintsPlaySolverMovesThenTheChoiceViewOffersMore()
        {
            var server = new GiftServer.Server(0);
            server.Start();
            try
            {
                OpenFirstBoard(server.Url);
                LetMeOutGameSelectionDataManager.Instance.LockUnfinishedGames();
                // A fresh player starts with three free hints, shown as x 3, and each use takes
                // one off.
                Assert.Equal("x 3", Label());
                string board = Board();
                PlaysThreeHintMoves();
                Assert.Equal("x 2", Label());
                // The hint moves go into the move history, so three retreats bring back the board
                // as it was before the hint.
                for (int i = 0; i < 3; i++)
                {
                    Scene.Tap(View + "retreatButton");
                    Engine.RunSeconds(2);
                }
                Assert.Equal(board, Board());

                // Storing 3 under the free hint key marks all three free hints as used. The label
                // then reads Hint, and the next tap opens the choice view instead of playing
                // moves.
                PlayerPrefs.SetInt("letmeout_FreeHintCountKey", 3);
                int left = MovesLeft();
                Scene.Tap(View + "hintButton");
                Assert.Equal("Hint", Label());
                Assert.Equal("LetMeOutHintChoiceView", Scene.TopView());
                Scene.Tap("Window(Normal)/LetMeOutHintChoiceView/panel/closeButton");
                Engine.RunSeconds(2);
                Assert.Equal("LetMeOutGamingView", Scene.TopView());
                // Closing the choice view plays no moves.
                Assert.Equal(left, MovesLeft());

                Scene.Tap(View + "hintButton");
                Scene.Tap("Window(Normal)/LetMeOutHintChoiceView/panel/acceptButton");
                Engine.RunSeconds(4);
                Assert.Equal("LetMeOutGamingView", Scene.TopView());
                Assert.Equal(left - 3, MovesLeft());
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void MembersHaveUnlimitedHints()
        {
            var config = Resources.Load<GameSetupRawConfig>("GameSetupDefaultConfig");
            config.InDebugMode = true;
            try
            {
                OpenFirstBoard("http://127.0.0.1:9");
                PurchaseManager.Instance.OnClickPurchase(PurchaseManager.Instance.IapUnits[0]);
                // 99 is far past the free hints, so any hint played here comes from membership
                // alone.
                PlayerPrefs.SetInt("letmeout_FreeHintCountKey", 99);
                PlaysThreeHintMoves();
                // For a member the label reads Max, and hints keep playing after it.
                Assert.Equal("Max", Label());
                PlaysThreeHintMoves();
                Assert.Equal("LetMeOutGamingView", Scene.TopView());
            }
            finally
            {
                // The loaded config is the same asset object on every load, so the debug flag is
                // put back for later tests.
                config.InDebugMode = false;
            }
        }
    }
}
