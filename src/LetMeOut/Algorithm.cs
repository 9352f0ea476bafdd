/*
 * Solves a puzzle layout and turns the first moves of the solver's path into a singly linked chain
 * of hint actions, head first.
 */
using System;
using System.Linq;

namespace LetMeOut
{
    public class LetMeOutHintFixer
    {
        public static LetMeOutHintMoveAction ResolveCurrentPuzzle(string layout, int stepHint = 100)
        {
            PuzzleKiller.Board board = new PuzzleKiller.Board(layout);
            PuzzleKiller.Solver solver = new PuzzleKiller.Solver(board);
            solver.startSolve();

            var nodePath = solver.NodesPath;
            // A negative stepHint clamps to zero, which leaves the list empty and makes the method
            // return null; stepHint 100 with a 7-node path keeps all 7.
            int maxStep = Math.Max(0, Math.Min(stepHint, nodePath.Count));
            // Count is never above the path length nor below zero, so GetRange stays in range.
            var lessNodes = nodePath.GetRange(0, maxStep);
            LetMeOutHintMoveAction preMove = null;

            // Walking backwards lets each new action point at the one built before it, so the
            // returned head is the path's first move.
            for (int i = lessNodes.Count - 1; i >= 0; --i)
            {
                var node = lessNodes[i];
                // The step count carries the direction as its sign, e.g. step 2 and direction -1
                // give -2.
                preMove = new LetMeOutHintMoveAction
                {
                    carId = node.move.carId,
                    moveStep = node.move.step * node.move.direction,
                    nextMove = preMove
                };
            }

            return preMove;
        }
    }

    public class LetMeOutHintMoveAction
    {
        public LetMeOutHintMoveAction nextMove;
        public int carId;
        public int moveStep;
    }
}
