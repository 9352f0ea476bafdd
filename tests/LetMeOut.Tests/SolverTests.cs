/*
 * Checks the solver and the hint fixer by replaying their moves on a fresh Board through
 * PlayLegal, which asserts each move is legal before making it. The solver's path must match the
 * final node's level and leave the board solved. Hints must be null for a zero step limit and for
 * a blocked board, and exactly three for a limit of three.
 */
using LetMeOut;
using PuzzleKiller;
using Xunit;

namespace LetMeOut.Tests
{
    public class SolverTests
    {
        // The fourth board of src/PuzzleKiller/Program.cs.
        const string Layout = "0,2,1,1,2 0,3,1,0,3 2,4,1,0,2 2,5,1,0,2 0,0,0,0,2 1,4,0,0,2 3,0,0,0,2 3,2,0,0,2 5,2,0,0,3";

        // Plays a move of carId by a signed number of cells, after checking every cell it crosses is on the board and free.
        static void PlayLegal(Board board, int carId, int signedStep)
        {
            Assert.NotEqual(0, signedStep);
            var car = board.CarsMeta[carId];
            int x = board.carsPositionX[carId], y = board.carsPositionY[carId], dir = signedStep > 0 ? 1 : -1;
            for (int i = 1; i <= System.Math.Abs(signedStep); i++)
            {
                // Moving forward, the first crossed cell lies just past the car's far end; moving
                // back, it lies before the front. For example, a length-2 car at x=1 stepping +2
                // checks cells 3 and 4.
                int along = dir > 0 ? car.length - 1 + i : -i;
                int cx = car.isHorizontal ? x + along : x, cy = car.isHorizontal ? y : y + along;
                Assert.InRange(cx, 0, Board.BoardWidth - 1);
                Assert.InRange(cy, 0, Board.BoardHeight - 1);
                Assert.False(board.isPositionOccupied(cx, cy));
            }
            // moveCar takes a positive distance plus a direction flag, so the sign is split back
            // out here.
            board.moveCar(new Move(carId, System.Math.Abs(signedStep), dir > 0));
        }

        [Fact]
        public void SolverPathReplayedOnTheBoardSolvesIt()
        {
            var solver = new Solver(new Board(Layout));
            solver.startSolve();

            Assert.Equal(solver.NodesPath.Count, solver.finalNode.Level);
            var board = new Board(Layout);
            Assert.False(board.isSolved());
            foreach (var node in solver.NodesPath)
            {
                // Step times direction gives the signed step that PlayLegal expects.
                PlayLegal(board, node.move.carId, node.move.step * node.move.direction);
            }
            Assert.True(board.isSolved());
        }

        [Fact]
        public void HintFixerGivesLegalMovesUpToTheStepLimit()
        {
            Assert.Null(LetMeOutHintFixer.ResolveCurrentPuzzle(Layout, 0));
            // Two long cars fill the exit column: the search runs out of boards and gives no hint.
            Assert.Null(LetMeOutHintFixer.ResolveCurrentPuzzle("0,2,1,1,2 5,0,0,0,3 5,3,0,0,3"));

            var board = new Board(Layout);
            int count = 0;
            // Hints are chained through nextMove, and the loop stops at null.
            for (var action = LetMeOutHintFixer.ResolveCurrentPuzzle(Layout, 3); action != null; action = action.nextMove)
            {
                PlayLegal(board, action.carId, action.moveStep);
                count++;
            }
            Assert.Equal(3, count);
        }
    }
}
