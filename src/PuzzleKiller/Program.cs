/*
 * Command-line driver that solves a fixed list of twelve puzzles, or one chosen by index. For each
 * it prints the start layout, the depth of the solution found and the time taken. Every puzzle
 * string uses Board's car format, and each is solved independently with a fresh Board and Solver.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace PuzzleKiller
{
    class Program
    {
        static void Main(string[] args)
        {
            // In every puzzle the target car is horizontal, length 2, in row 2, so solving means
            // clearing row 2 to its right edge.
            List<string> initialCarsArr = new List<string>() { "0,0,1,0,3 0,2,1,1,2 4,3,1,0,2 0,5,1,0,3 0,3,0,0,2 2,1,0,0,3 4,4,0,0,2 5,0,0,0,3", 
                "1,0,1,0,2 3,0,1,0,2 0,2,1,1,2 0,4,1,0,3 0,0,0,0,2 2,1,0,0,2 3,2,0,0,3 4,2,0,0,3", 
                "4,0,1,0,2 0,2,1,1,2 2,3,1,0,3 2,4,1,0,2 1,3,0,0,2 2,0,0,0,3 4,4,0,0,2 5,1,0,0,3",
                "0,2,1,1,2 0,3,1,0,3 2,4,1,0,2 2,5,1,0,2 0,0,0,0,2 1,4,0,0,2 3,0,0,0,2 3,2,0,0,2 5,2,0,0,3", 
                "0,0,1,0,3 1,1,1,0,2 4,1,1,0,2 1,2,1,1,2 3,3,1,0,2 0,5,1,0,3 0,1,0,0,3 2,3,0,0,2 3,0,0,0,3 4,4,0,0,2 5,2,0,0,3", 
                "1,0,1,0,2 4,0,1,0,2 1,2,1,1,2 0,3,1,0,2 2,3,1,0,2 3,4,1,0,2 3,5,1,0,3 2,4,0,0,2 3,0,0,0,2 4,2,0,0,2 5,1,0,0,2 5,3,0,0,2", 
                "2,1,1,0,3 0,2,1,1,2 2,4,1,0,2 1,5,1,0,2 3,5,1,0,2 0,4,0,0,2 1,0,0,0,2 2,2,0,0,2 3,2,0,0,2 4,2,0,0,3 5,0,0,0,2 5,2,0,0,2", 
                "0,0,1,0,2 2,0,1,0,2 1,1,1,0,3 1,2,1,1,2 4,3,1,0,2 4,4,1,0,2 4,5,1,0,2 0,1,0,0,2 3,2,0,0,2 3,4,0,0,2 4,0,0,0,2 5,0,0,0,3",
                "2,0,1,0,2 4,0,1,0,2 3,1,1,0,3 0,2,1,1,2 1,3,1,0,2 2,5,1,0,2 0,0,0,0,2 0,3,0,0,2 1,0,0,0,2 1,4,0,0,2 2,1,0,0,2 3,2,0,0,3 4,2,0,0,2 5,2,0,0,2 5,4,0,0,2", 
                "0,0,1,0,3 1,1,1,0,2 1,2,1,1,2 0,3,1,0,2 2,3,1,0,2 3,4,1,0,3 3,5,1,0,3 0,1,0,0,2 2,4,0,0,2 3,0,0,0,3 4,2,0,0,2 5,0,0,0,2 5,2,0,0,2", 
                "4,0,1,0,2 0,1,1,0,2 3,2,1,1,2 2,3,1,0,2 4,5,1,0,2 0,2,0,0,3 1,2,0,0,3 2,1,0,0,2 2,4,0,0,2 3,0,0,0,2 3,4,0,0,2 4,3,0,0,2 5,1,0,0,3", 
                "2,0,1,0,3 2,1,1,0,2 2,2,1,1,2 0,3,1,0,2 3,4,1,0,2 1,5,1,0,2 3,5,1,0,2 0,0,0,0,3 1,0,0,0,3 2,3,0,0,2 4,1,0,0,3 5,0,0,0,3"
            };
            // A single argument picks one puzzle by zero-based index. A non-numeric or
            // out-of-range index throws.
            if (args.Length == 1)
            {
                int index = Convert.ToInt32(args[0]);
                initialCarsArr = initialCarsArr.GetRange(index, 1);
            }


            for (int i = 0; i < initialCarsArr.Count; ++i)
            {
                string initialCars = initialCarsArr[i];

                // The timing covers parsing, printing and solving one puzzle.
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();

                Board board = new Board(initialCars);
                Solver.ConsoleLogLine(string.Format("start solve board {0} : {1} cars", i, board.CarsMeta.Count), true);
                // Prints nothing, since printLayout logs without the hard flag.
                board.printLayout();

                Solver solver = new Solver(board);
                solver.startSolve();

                stopwatch.Stop();
                // Level is the number of moves to the solved board. finalNode is only set when a
                // solved board is reached.
                Solver.ConsoleLogLine(string.Format("board {0} solved level {1}, 总共花费{2}ms.\n",
                    i, solver.finalNode.Level, stopwatch.Elapsed.TotalMilliseconds), true);
            }
        }
    }
}
