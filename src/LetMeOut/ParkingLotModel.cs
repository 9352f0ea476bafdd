/*
 * Holds a board's minimum move count and its list of vehicles, which starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LetMeOut
{
    //停车场数据模型
    public class ParkingLotModel
    {
        public int minMoves;
		public List<VehicleModel> vehicles;

        public ParkingLotModel()
        {
			vehicles = new List<VehicleModel>();
        }
    }
}
