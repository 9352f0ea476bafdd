/*
 * Plain data for one car: index, length, orientation and target flag.
 */
using System.Runtime.Remoting.Messaging;

namespace PuzzleKiller
{
    class CarConfig
    {
        public int index;
        public int length;
        public bool isHorizontal;
        public bool isTarget;
    }
}
