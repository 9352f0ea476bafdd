/*
 * Solves a sliding-car puzzle on a 6x6 grid by breadth-first search, one depth level at a time.
 * Board parses the start layout, keeps a grid of car ids and per-car positions, generates
 * candidate moves filtered by a heuristic, and keeps a packed position hash. SearchNode links each
 * board to its parent and the move that produced it. Solver expands each level through Parallel,
 * which splits large levels across pool threads and caps children per batch. It then merges the
 * results and recurses until the target car's row is clear to the right edge, and finally walks
 * parent links to build the path.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace PuzzleKiller
{
    #region BoardDataModel
    class Board
    {
        /// <summary>
        /// The grid size and car limit fix the array sizes. With 3 hash bits per car, 15 cars use
        /// 45 bits of the long HashID.
        /// </summary>
        public static int BoardWidth = 6;
        public static int BoardHeight = 6;
        public static int MaxCarsNumber = 15;

        private int targetCar;//目标车辆ID
        /// <summary>
        /// Packs each car's coordinate along its own axis into 3 bits at offset carIndex*3. Boards
        /// with the same car positions get the same value, and moveCar keeps it current without
        /// recomputing.
        /// </summary>
        public long HashID;

        public List<CarConfig> CarsMeta = new List<CarConfig>();

        /// <summary>
        /// Indexed [row, column]; a cell holds carIndex+1, or 0 when empty.
        /// </summary>
        public int[,] layout = new int[BoardHeight, BoardWidth];//布局矩阵
        public int[] carsPositionX = new int[MaxCarsNumber];
        public int[] carsPositionY = new int[MaxCarsNumber];

        public Board(string initialCars)
        {
            // Each space-separated car is "x,y,horizontal,target,length". For example, "0,2,1,1,2"
            // is a horizontal target car of length 2 whose first cell is column 0, row 2. Cars are
            // numbered in string order.
            string[] cars = initialCars.Split(' ');
            for (int carIndex = 0; carIndex < cars.Length; ++carIndex)
            {

                string carConfigStr = cars[carIndex];
                string[] config = carConfigStr.Split(',');
                CarConfig carConfig = new CarConfig();
                carConfig.index = carIndex;
                // Only the exact text "1" sets a flag; any other value reads as false.
                carConfig.isHorizontal = config[2] == "1";
                carConfig.isTarget = config[3] == "1";
                carConfig.length = Convert.ToInt32(config[4]);

                CarsMeta.Add(carConfig);

                carsPositionX[carIndex] = Convert.ToInt32(config[0]);//牛逼的数据结构，详细数据填充过程
                carsPositionY[carIndex] = Convert.ToInt32(config[1]);
                if (carConfig.isTarget)
                {
                    // If several cars are marked as target, the last one wins.
                    targetCar = carIndex;
                }
                fillLayout(carIndex);//逐个将Car填充到layout布局矩阵当中
            }
            HashID = calHashCode();
        }

        /// <summary>
        /// Copies the grid and position arrays, so moves on the copy leave the original untouched.
        /// The CarsMeta list is shared, which is fine because the search never modifies it.
        /// </summary>
        public Board(Board board)
        {
            int size = sizeof(Int32);

            // BlockCopy counts bytes, hence the multiplication by sizeof(Int32): 36 cells take 144
            // bytes.
            Buffer.BlockCopy(board.layout, 0, layout, 0, BoardWidth * BoardHeight * size);

            Buffer.BlockCopy(board.carsPositionX, 0, carsPositionX, 0, MaxCarsNumber * size);
            Buffer.BlockCopy(board.carsPositionY, 0, carsPositionY, 0, MaxCarsNumber * size);
            targetCar = board.targetCar;
            HashID = board.HashID;
            CarsMeta = board.CarsMeta;
        }


        /// <summary>
        /// Writes carIndex+1 into each of the car's cells, rightward from X for horizontal cars and
        /// downward from Y for vertical ones. A position that puts the car off the grid throws an
        /// index exception.
        /// </summary>
        public void fillLayout(int carId)//根据Car位置信息将layput矩阵对应位置对应
        {
            CarConfig carConfig = CarsMeta[carId];
            int newCarPositionX = carsPositionX[carId];
            int newCarPositionY = carsPositionY[carId];
            int carIdPlus = carId + 1;//层布局0表示空
            for (int i = 0; i < carConfig.length; ++i)
            {
                if (carConfig.isHorizontal)
                {
                    layout[newCarPositionY, newCarPositionX + i] = carIdPlus;
                }
                else
                {
                    layout[newCarPositionY + i, newCarPositionX] = carIdPlus;
                }
            }
        }
        /// <summary>
        /// Clears the car's cells at its current position, so it must run before that position
        /// changes.
        /// </summary>
        public void removeLayout(int carId)//移出Car
        {
            CarConfig carConfig = CarsMeta[carId];
            int newCarPositionX = carsPositionX[carId];
            int newCarPositionY = carsPositionY[carId];
            for (int i = 0; i < carConfig.length; ++i)
            {
                if (carConfig.isHorizontal)
                {
                    layout[newCarPositionY, newCarPositionX + i] = 0;
                }
                else
                {
                    layout[newCarPositionY + i, newCarPositionX] = 0;
                }
            }
        }

        /// <summary>
        /// Writes nothing, because ConsoleLog only prints when called with hard set to true and
        /// this method does not set it.
        /// </summary>
        public void printLayout()
        {
            Solver.ConsoleLog("\n");
            for (int j = 0; j < BoardHeight; ++j)
            {
                for (int i = 0; i < BoardWidth; ++i)
                {
                    Solver.ConsoleLog(string.Format("{0,-3} ", layout[j, i]));
                }
                Solver.ConsoleLog("\n");
            }
        }

        public bool isPositionOccupied(int pX, int pY)
        {
            return layout[pY, pX] != 0;
        }

        public bool isSolved()
        {
            // Scans the target car's row from the cell just past its right end to the last column.
            // For a length-2 target at column 1, columns 3 to 5 are checked, and if all are empty
            // the board is solved.
            int restFromPositionX = carsPositionX[targetCar] + CarsMeta[targetCar].length;//x轴右侧剩余空间
            int restFromPositionY = carsPositionY[targetCar];//目标车所在行

            for (int i = restFromPositionX; i < BoardWidth; ++i)
            {
                if (isPositionOccupied(i, restFromPositionY))
                {
                    return false;
                }
            }
            return true;
        }

        public void moveCar(Move move)//移动车辆
        {
            int carId = move.carId;
            // Order matters: clearing, then updating the position, then refilling frees the old
            // cells before the new ones are written, so the grid stays consistent.
            removeLayout(carId);

            int distance = move.direction * move.step;
            if (CarsMeta[move.carId].isHorizontal)
            {
                carsPositionX[move.carId] += distance;
            }
            else
            {
                carsPositionY[move.carId] += distance;
            }

            // Adds or subtracts step in the car's 3-bit field; for example, car 2 moving forward 2
            // adds 2<<6 = 128. Coordinates stay within 0..5, so a field never carries into its
            // neighbour and the result equals what calHashCode would give.
            long diff = (long)move.step << (move.carId * 3);
            HashID += diff * move.direction;
            fillLayout(carId);
        }

        /// <summary>
        /// The coordinate across a car's axis is left out, since it never changes for that car.
        /// </summary>
        private long calHashCode()//哈希算法
        {
            long hashCode = 0;
            foreach (CarConfig config in CarsMeta)
            {
                long positionCode;

                if (config.isHorizontal)
                {
                    positionCode = (long)carsPositionX[config.index] << (config.index * 3);
                }
                else
                {
                    positionCode = (long)carsPositionY[config.index] << (config.index * 3);
                }
                hashCode |= positionCode;
            }
            return hashCode;
        }

        /// <summary>
        /// 通过一些规则排除一些Moves,得到所有可以移动的车辆
        /// </summary>
        /// <param name="excludedCarId">排除的Car</param>
        /// <returns></returns>
        public List<Move> PossibleMoves(int excludedCarId)
        {
            // Skipping the car that was moved to reach this board avoids moving it again right
            // away. The root's move has carId -1, so no car is skipped there.
            List<Move> moves = new List<Move>();
            foreach (CarConfig config in CarsMeta)
            {
                if (excludedCarId == config.index)
                {
                    continue;
                }
                moves.AddRange(possibleMovesForCar(config));
            }
            return moves;
        }

        /// <summary>
        /// Pruning heuristic that keeps a move only if one of two things holds. Either a car of the
        /// other orientation can reach a cell the moving car vacates, or a same-orientation car
        /// occupies the cell two places behind the car's trailing end. Every other move is dropped
        /// even when it is legal.
        /// </summary>
        private bool isReasonableMove(Move move)//合理的移动计算 计算可移动步数
        {
            int theCarX = carsPositionX[move.carId];
            int theCarY = carsPositionY[move.carId];
            int carLength = CarsMeta[move.carId].length;
            bool isHorizontal = CarsMeta[move.carId].isHorizontal;
            bool forward = move.direction == 1;
            int step = move.step;
            if (isHorizontal)
            {
                if (forward)
                {
                    //test if the move is  * - C - MAX
                    if (isHorizontalAtPozition(theCarX - 2, theCarY))
                    {
                        return true;
                    }

                    // Moving forward by step frees the rear cells X..X+step-1; for example, X=1
                    // and step 2 tests columns 1 and 2.
                    for (int i = 0; i < step; ++i)
                    {
                        int testX = theCarX + i;
                        if (hasVerticalCarAround(testX, theCarY))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    //test if the move is  0 - - C
                    if (isHorizontalAtPozition(theCarX + carLength + 1, theCarY))
                    {
                        return true;
                    }

                    for (int i = 0; i < step; ++i)
                    {
                        // Moving backward frees cells from the front end inward; for example, X=1,
                        // length 2, step 1 tests column 2.
                        int testX = theCarX + carLength - 1 - i;
                        if (hasVerticalCarAround(testX, theCarY))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                if (forward)
                {
                    //test if the move is  * - C - MAX
                    if (isVerticalAtPozition(theCarX, theCarY - 2))
                    {
                        return true;
                    }

                    for (int i = 0; i < step; ++i)
                    {
                        int testY = theCarY + i;
                        if (hasHorizontalCarAround(theCarX, testY))
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    //test if the move is  0 - - C
                    if (isVerticalAtPozition(theCarX, theCarY + carLength + 1))
                    {
                        return true;
                    }

                    for (int i = 0; i < step; ++i)
                    {
                        int testY = theCarY + carLength - 1 - i;
                        if (hasHorizontalCarAround(theCarX, testY))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Scans the column away from row y in both directions. In each direction, a vertical car
        /// found before any horizontal car gives true, a horizontal car ends the scan, and empty
        /// cells are passed over.
        /// </summary>
        private bool hasVerticalCarAround(int x, int y)//周边是否有垂直方向的车
        {
            bool result = false;
            for (int newY = y + 1; newY < BoardHeight; ++newY)
            {
                if (isVerticalAtPozition(x, newY))
                {
                    result = true;
                    break;
                }

                if (isHorizontalAtPozition(x, newY) && isPositionOccupied(x, newY))
                {
                    result = false;
                    break;
                }
            }

            bool previous = false;
            for (int newY = y - 1; newY >= 0; --newY)
            {
                if (isVerticalAtPozition(x, newY))
                {
                    previous = true;
                    break;
                }

                if (isHorizontalAtPozition(x, newY) && isPositionOccupied(x, newY))
                {
                    previous = false;
                    break;
                }
            }

            return previous || result;
        }

        /// <summary>
        /// Works the same way along the row: a horizontal car found first gives true, and a
        /// vertical car ends that direction.
        /// </summary>
        private bool hasHorizontalCarAround(int x, int y)//周边是否有水平方向的车
        {
            bool result = false;
            for (int newX = x + 1; newX < BoardWidth; ++newX)
            {
                if (isHorizontalAtPozition(newX, y))
                {
                    result = true;
                    break;
                }

                if (isVerticalAtPozition(newX, y) && isPositionOccupied(newX, y))
                {
                    result = false;
                    break;
                }
            }

            bool previousResult = false;
            for (int newX = x - 1; newX >= 0; --newX)
            {
                if (isHorizontalAtPozition(newX, y))
                {
                    previousResult = true;
                    break;
                }

                if (isVerticalAtPozition(newX, y) && isPositionOccupied(newX, y))
                {
                    previousResult = false;
                    break;
                }
            }

            return result || previousResult;
        }

        private bool isHorizontalAtPozition(int x, int y)
        {
            int carId = carIdAtPosition(x, y);
            if (carId >= 0)
            {
                return CarsMeta[carId].isHorizontal;
            }
            return false;
        }

        private bool isVerticalAtPozition(int x, int y)
        {
            int carId = carIdAtPosition(x, y);
            if (carId >= 0)
            {
                return !CarsMeta[carId].isHorizontal;
            }
            return false;

        }

        private int carIdAtPosition(int x, int y)
        {
            // Returns -1 both for cells off the grid and for empty cells (0 - 1), so callers treat
            // both as having no car.
            if (x >= BoardWidth || y >= BoardHeight || x < 0 || y < 0)
            {
                return -1;
            }
            return layout[y, x] - 1;
        }


        /// <summary>
        /// Produces one move for each free cell reachable in each direction, stopping at the first
        /// occupied cell. A car can therefore yield several moves of different lengths in one
        /// direction.
        /// </summary>
        private List<Move> possibleMovesForCar(CarConfig config)//计算所有可以走的路线 根据碰撞算法来排除一些，每次移动一格为单位
        {
            List<Move> returnValue = new List<Move>();

            int index = config.index;

            int carX = carsPositionX[index];
            int carY = carsPositionY[index];
            int carLength = config.length;

            if (config.isHorizontal)
            {
                for (int x = carX - 1; x >= 0; --x)//左移
                {
                    if (isPositionOccupied(x, carY))
                    {
                        break;
                    }
                    // Moving left to free column x takes carX - x cells.
                    Move move = new Move(index, carX - x, false);
                    if (isReasonableMove(move))
                    {
                        returnValue.Add(move);
                    }
                }

                // 5 is the last column and row index of the 6x6 grid.
                for (int x = carX + carLength; x <= 5; ++x)//右移
                {
                    if (isPositionOccupied(x, carY))
                    {
                        break;
                    }
                    // Moving right to free column x, past the car's end at carX+length-1, takes
                    // x-(carX+length-1) cells. For example, carX=1, length 2, x=3 gives step 1.
                    Move move = new Move(index, x - carX - carLength + 1, true);
                    if (isReasonableMove(move))
                    {
                        returnValue.Add(move);
                    }
                }
            }
            else
            {
                for (int y = carY - 1; y >= 0; --y)//上移
                {
                    if (isPositionOccupied(carX, y))
                    {
                        break;
                    }
                    Move move = new Move(index, carY - y, false);
                    if (isReasonableMove(move))
                    {
                        returnValue.Add(move);
                    }
                }
                for (int y = carY + carLength; y <= 5; ++y)//下
                {
                    if (isPositionOccupied(carX, y))
                    {
                        break;
                    }
                    Move move = new Move(index, y - carY - carLength + 1, true);
                    if (isReasonableMove(move))
                    {
                        returnValue.Add(move);
                    }
                }
            }

            return returnValue;
        }
    }
    #endregion

    #region MoveDataModel

    struct Move
    {
        public int carId;
        public int step;
        /// <summary>
        /// In generated moves step is at least 1 and direction carries the sign: +1 is right or
        /// down, -1 is left or up. The signed offset is step*direction.
        /// </summary>
        public int direction;//方向
        public Move(int carId, int step, bool forward)
        {
            this.carId = carId;
            this.step = step;
            this.direction = forward ? 1 : -1;
        }

        public override string ToString()
        {
            return string.Format("move {0} {1} step {2}", carId, step, direction == 1 ? "forward" : "backward");
        }
    }
    #endregion

    #region SearchNode

    /// <summary>
    /// One vertex of the search tree: its board, the move that produced it from its parent, and
    /// Level. Level is the depth, which equals the number of moves from the start.
    /// </summary>
    class SearchNode//搜索算法节点，结构化编程思维
    {
        public SearchNode parent;
        public Move move;
        public Board board;
        public int Level = 0;

        public SearchNode(SearchNode parentNode)
        {
            parent = parentNode;
            // carId -1 marks the root, so PossibleMoves excludes no car for it.
            move.carId = -1;
            move.step = 0;
            if (parentNode != null)
            {
                Level = parentNode.Level + 1;
            }
            else
            {
                Level = 0;
            }
        }

        public long NodeHashCode
        {
            get
            {
                return board.HashID;
            }
        }
    }

    #endregion

    #region Parallel
    /// <summary>
    /// A batch of nodes for one worker. ID selects which result fields in Parallel receive its
    /// output.
    /// </summary>
    class Job
    {
        public int ID;
        public List<SearchNode> nodes;
        public Func<SearchNode, ParallelState, List<SearchNode>> action;
    }

    /// <summary>
    /// Lets the expansion callback stop the rest of its batch; each batch gets its own instance.
    /// </summary>
    class ParallelState
    {
        public bool shouldStop;
        public void Stop()
        {
            this.shouldStop = true;
        }
    }

    class Parallel
    {
        /// <summary>
        /// Counts down as workers finish, so a Parallel instance can run only one threaded ForEach.
        /// Solver creates a new instance for each level.
        /// </summary>
        public int ThreadCount = 2;
        /// <summary>
        /// Caps the children per batch. Once a batch holds more than this many, its remaining nodes
        /// are set aside instead of expanded.
        /// </summary>
        public static int maxSearchNumber = 2000;

        AutoResetEvent done;

        /// <summary>
        /// Result slots per job ID. Each job writes only its own slots, so workers never share a
        /// list. IDs above 2 are not stored.
        /// </summary>
        public List<SearchNode> NextLevelNodes0 = new List<SearchNode>();
        public List<SearchNode> IgnoredNodes0 = new List<SearchNode>();
        public HashSet<long> SearchedBoards0 = new HashSet<long>();

        public List<SearchNode> NextLevelNodes1 = new List<SearchNode>();
        public List<SearchNode> IgnoredNodes1 = new List<SearchNode>();
        public HashSet<long> SearchedBoards1 = new HashSet<long>();

        public List<SearchNode> NextLevelNodes2 = new List<SearchNode>();
        public List<SearchNode> IgnoredNodes2 = new List<SearchNode>();
        public HashSet<long> SearchedBoards2 = new HashSet<long>();

        /// <summary>
        /// 并行计算
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="action"></param>
        public void ForEach(List<SearchNode> nodes, Func<SearchNode, ParallelState, List<SearchNode>> action)
        {
            int workCount = nodes.Count;

            if (workCount <= 200)
            {
                // Levels of 200 nodes or fewer run on the calling thread as job 0.
                this.ProcessData(nodes, action, 0);
            }
            else
            {
                done = new AutoResetEvent(false);

                int threadCount = ThreadCount;
                // Splits the nodes into equal batches, with the remainder going to the last one.
                // For example, 501 nodes on 2 threads gives batches of 250 and 251.
                int batchSize = workCount / threadCount;
                List<Thread> runningThreads = new List<Thread>();
                for (int i = 0; i < threadCount; ++i)
                {
                    Thread thread = new Thread(this.ProcessData);
                    Job job = new Job();
                    job.ID = i;
                    if (i == threadCount - 1)
                    {
                        job.nodes = nodes.GetRange(i * batchSize, workCount - i * batchSize);
                    }
                    else
                    {
                        job.nodes = nodes.GetRange(i * batchSize, batchSize);
                    }
                    job.action = action;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.ProcessData), job);
                }
                // Blocks until the last worker signals through the countdown in
                // ProcessData(object).
                done.WaitOne();
                done.Close();
            }
        }


        public void ProcessData(object job)
        {
            Job jobParam = job as Job;
            var state = new ParallelState();
            ProcessData(jobParam.nodes, jobParam.action, jobParam.ID);
            // The interlocked decrement ensures that only the last worker to finish sets the
            // event.
            if (Interlocked.Decrement(ref this.ThreadCount) == 0)
            {
                done.Set();
            }
        }

        public void ProcessData(List<SearchNode> nodes, Func<SearchNode, ParallelState, List<SearchNode>> action, int jobId)//重载方法
        {
            var state = new ParallelState();

            HashSet<long> newSearchedBoards = new HashSet<long>();
            List<SearchNode> nextLevelNodes = new List<SearchNode>();
            List<SearchNode> ignoredNodes = new List<SearchNode>();

            foreach (SearchNode node in nodes)
            {
                // Once the callback stops the batch because it found a solved board, this returns
                // before merging, so the batch contributes no results.
                if (state.shouldStop)
                {
                    return;
                }
                // Nodes that are set aside are recorded as searched, just like the expanded ones.
                newSearchedBoards.Add(node.NodeHashCode);

                // Using <= lets the count pass maxSearchNumber by one node's children before nodes
                // start being set aside.
                if (nextLevelNodes.Count <= maxSearchNumber)
                {
                    nextLevelNodes.AddRange(action.Invoke(node, state));
                }
                else
                {
                    ignoredNodes.Add(node);
                }
            }
            if (jobId == 0)
            {
                SearchedBoards0.UnionWith(newSearchedBoards);
                NextLevelNodes0.AddRange(nextLevelNodes);
                IgnoredNodes0.AddRange(ignoredNodes);
            }
            if (jobId == 1)
            {
                SearchedBoards1.UnionWith(newSearchedBoards);
                NextLevelNodes1.AddRange(nextLevelNodes);
                IgnoredNodes1.AddRange(ignoredNodes);
            }

            if (jobId == 2)
            {
                SearchedBoards2.UnionWith(newSearchedBoards);
                NextLevelNodes2.AddRange(nextLevelNodes);
                IgnoredNodes2.AddRange(ignoredNodes);
            }
        }
    }

    #endregion

    #region Solver

    class Solver
    {
        SearchNode rootNode;
        bool resolved = false;
        public SearchNode finalNode;


        /// <summary>
        /// Frontier to expand on the next call of startSolve.
        /// </summary>
        List<SearchNode> nodesToBeChecked = new List<SearchNode>(); //当前层级所有board信息
        /// <summary>
        /// Nodes set aside by the per-batch cap, gathered across levels until a level's frontier
        /// runs out.
        /// </summary>
        List<SearchNode> nodesIgnored = new List<SearchNode>(); //当前层级所有board信息

        /// <summary>
        /// Hashes of the boards expanded so far. A new board whose hash is already here is not
        /// added to the next level.
        /// </summary>
        HashSet<long> searchedBoards = new HashSet<long>(); //当前层级检查完成的board数组

        /// <summary>
        /// Path from the first move to the solved board, excluding the start board.
        /// </summary>
        public List<SearchNode> NodesPath = new List<SearchNode>();//解题路线每一步的Board数组

        public Solver(Board initialBoard)
        {
            SearchNode root = new SearchNode(null);
            root.board = initialBoard;
            rootNode = root;

            nodesToBeChecked.Add(root);
        }

        public static void ConsoleLogLine(string log, bool hard = false)
        {
            // Both loggers write to the console only when hard is true; every other call is
            // silent.
            if (hard)
            {
                Console.WriteLine(log);
            }
        }

        public static void ConsoleLog(string log, bool hard = false)
        {
            if (hard)
            {
                Console.Write(log);
            }
        }

        public void startSolve()
        {
            // Each call handles one level and then calls itself for the next, so the recursion
            // depth grows with the number of levels searched.
            if (resolved)
            {
                // Walks parent links from the solved node, inserting at the front so the path
                // reads from start to end. The loop stops before the root, so the starting board
                // is left out unless it is itself the solved node.
                SearchNode node = finalNode;
                do
                {
                    NodesPath.Insert(0, node);
                    node = node.parent;
                } while (node != null && node.parent != null);
            }
            else
            {
                // When a level produces nothing, the search continues with the nodes put aside by
                // the maxSearchNumber cap; with none of those either, there is no solution and
                // NodesPath stays empty.
                if (nodesToBeChecked.Count == 0)
                {
                    nodesToBeChecked = nodesIgnored;
                    nodesIgnored = new List<SearchNode>();
                    if (nodesToBeChecked.Count == 0)
                    {
                        return;
                    }
                }

                List<SearchNode> result = new List<SearchNode>();


                Parallel p = new Parallel();
                p.ForEach(nodesToBeChecked, delegate (SearchNode sn, ParallelState state)//nodesToBeCheck的循环
                    {
                        if (sn.board.isSolved())
                        {
                            // Sets resolved and stops this batch; the next startSolve call sees
                            // resolved and builds the path.
                            resolved = true;
                            finalNode = sn;
                            ConsoleLogLine("find final node " + finalNode, true);
                            state.Stop();
                        }

                        List<SearchNode> nextNodes = new List<SearchNode>();

                        List<Move> moves = sn.board.PossibleMoves(sn.move.carId);//获取下一级可以移动的车辆

                        foreach (Move move in moves)
                        {
                            // Each child gets its own board copy, so sibling moves don't disturb
                            // each other.
                            Board newBoard = new Board(sn.board);
                            newBoard.moveCar(move);

                            // This filter only sees boards from earlier levels, because this
                            // level's hashes are merged after ForEach returns.
                            if (!searchedBoards.Contains(newBoard.HashID))//哈希算法
                            {
                                SearchNode newNode = new SearchNode(sn);
                                newNode.board = newBoard;
                                newNode.move = move;
                                nextNodes.Add(newNode);
                            }
                        }
                        return nextNodes;
                    }
                );
                //End of ForEach loop

                //clean up old nodes
                nodesToBeChecked = new List<SearchNode>();

                //Set nodesToBeChecked for next level
                nodesIgnored.AddRange(p.IgnoredNodes0);
                // Merges all three job slots; unused slots are empty.
                searchedBoards.UnionWith(p.SearchedBoards0);

                nodesToBeChecked.AddRange(p.NextLevelNodes0);

                //Set nodesToBeChecked for next level
                nodesIgnored.AddRange(p.IgnoredNodes1);
                searchedBoards.UnionWith(p.SearchedBoards1);

                nodesToBeChecked.AddRange(p.NextLevelNodes1);

                nodesIgnored.AddRange(p.IgnoredNodes2);
                searchedBoards.UnionWith(p.SearchedBoards2);

                nodesToBeChecked.AddRange(p.NextLevelNodes2);
                startSolve();
            }
        }



        public void printSolveProcess()
        {
            foreach (SearchNode node in NodesPath)
            {
                // Prints the signed offset step*direction, such as -2 for two cells left or up.
                // Nothing appears, because hard is not set.
                ConsoleLogLine(string.Format("move car:{0}, step:{1}\n", node.move.carId, node.move.step * node.move.direction));
            }
        }
    }

    #endregion
}
