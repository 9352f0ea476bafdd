/*
 * Holds the shared state of one sliding-car puzzle. A lazily created singleton keeps the occupancy
 * grid, board geometry, the current chapter, stage and game, counters and guide progress. Cars are
 * sorted into five types from their target flag, orientation and length. That type picks each
 * car's image, the cells it covers and how far it can slide. The grid must be reset and every car
 * marked before the slide-limit queries give meaningful answers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

namespace LetMeOut
{
	/// <summary>
	/// One car. x and y are the column and row of its left or top cell, orientation 1 is horizontal
	/// and any other value vertical, isTarget 1 marks the car that must leave, and len is its
	/// length in cells.
	/// </summary>
	public class VehicleModel
	{
		public int id;
		public int x;
		public int y;
		public int orientation;
		public int isTarget;
		public int len;

		public VehicleModel ()
		{
		}

		/// <summary>
		/// Gives the same five comma-separated fields, in the same order, that VehiclesLayout
		/// parses back; id is left out because the parser assigns it from record position.
		/// </summary>
		public string LayoutString() {
			return string.Format("{0},{1},{2},{3},{4}", x, y, orientation, isTarget, len);
		}

		public override string ToString() {
			return this.LayoutString();
		}
	}

	public class PlayingManager : ScriptableObject
	{
		/// <summary>
		/// Null until getInstance runs, so code that reads this field directly relies on an earlier
		/// getInstance call.
		/// </summary>
		public static PlayingManager instance;

		public float cubeWidth;
		public Vector3 startPos;
		public int exitX;
		public int exitY;
		public int cubeCount = 6;

		private bool userFingerOn;
		public int hitCount;
		public int chapter;
		public int stage;
		public int game;
		public int stepsCount;

		public int totalGuideSteps = 3;
		public int crtGuideVehicleId;
		private bool isShowingGuide;
		public bool isCarMoving;

		/// <summary>
		/// Indexed [x, y] with cubeCount cells per side; 1 marks a covered cell and 0 a free one.
		/// </summary>
		public int[,] blockState;

		public List<string> vImages = new List<string>();
		public string vTargetLightImage = string.Empty;

		public LetMeOutMoveHistory MoveHistory;

		public static PlayingManager getInstance()
		{
			if (instance == null) {
				instance = CreateInstance<PlayingManager>();
				instance.MoveHistory = new LetMeOutMoveHistory();
			}
			return instance;
		}

		public bool IsGuideGame() {
			return isShowingGuide;
		}

		public bool ShouldShowGuide() {
			string guideState = PlayerPrefs.GetString("LetMeOutGuide", string.Empty);
			if (guideState.Length == 0)
				return true;
			else
				return false;
		}

		public void BeginShowGuide() {
			crtGuideVehicleId = 0;
			isShowingGuide = true;
		}

		public void FinishShowGuide() {
			isShowingGuide = false;
			FB.LogAppEvent("fb_mobile_tutorial_completion");
		}

		/// <summary>
		/// Advances the counter on every call, but saves the guide as finished only for the last
		/// step's id, which is 2 with the default three steps.
		/// </summary>
		public void CompleteGuideOnVehicleId(int vehicleId) {
			crtGuideVehicleId++;
			if (totalGuideSteps - 1 == vehicleId) {
				PlayerPrefs.SetString ("LetMeOutGuide", "Completed");
				PlayerPrefs.Save ();
			}
		}

		/// <summary>
		/// The target is type 1 whatever its shape. Other horizontal cars are 2 for length 2 and 4
		/// for any other length; vertical ones are 3 and 5 the same way.
		/// </summary>
		public int GetVehicleType(VehicleModel vModel) {
			int type = 0;
			if (vModel.isTarget == 1) {
				type = 1;
			} else {
				if (vModel.orientation == 1) { // Horizontal
					if (vModel.len == 2) // Length 2
						type = 2;
					else // Length 3
						type = 4;
				} else {// Vertical
					if (vModel.len == 2) // Length 2
						type = 3;
					else
						type = 5 ;
				}
			}

			return type;
		}

		public void ResetBlocks() {
			stepsCount = 0;
			blockState = new int[cubeCount, cubeCount];
			userFingerOn = false;
			hitCount = 0;
		}

		public void UserFingerDown() {
			userFingerOn = true;
			hitCount++;
			if (!IsGuideGame())
			{
				GameObject.Find("gameArea").GetComponent<VehiclesLayout>().HideGameDialog();
			}
		}
		
		public void UserFingerUp() {
			userFingerOn = false;

			hitCount--; // clearing

		}
		
		
		public string GetVehicleImage(VehicleModel vModel) {

			// Default
			string vImageName = "letmeout_auto_len2_1";

			// Types start at 1 and the list at 0, so the target reads entry 0; until the list
			// holds the needed entry, the default name is returned.
			int vType = this.GetVehicleType(vModel) - 1;
			if (vType < vImages.Count) {
				vImageName = vImages[vType];
			}

			return vImageName;
		}

		/// <summary>
		/// Stage parity picks only the target and light images. Game parity picks the length-2
		/// pair, and the two long-car images differ only when more than one length-3 car exists.
		/// </summary>
		public void CreateVehicleImages(List<VehicleModel> vehicles) {

			int longCount = 0; 
			for (int i=0; i<vehicles.Count; i++) { 
				VehicleModel vehicle = vehicles[i];
				if (vehicle.len == 3)
					longCount++;
			}

			vImages.Clear();

			// For example stage 2, game 3 with one long car yields target_1, len2_1, len2_3,
			// len3_1, len3_1.
			if (!Convert.ToBoolean(stage % 2)) {
				
				vTargetLightImage = "game_car1_1light";

				// Target
				vImages.Add("letmeout_auto_target_1"); // target (128 x 64)

				if (Convert.ToBoolean (game % 2)) {
					vImages.Add("letmeout_auto_len2_1"); // Red 
					vImages.Add("letmeout_auto_len2_3"); // blue
					if (longCount > 1) { 
						vImages.Add("letmeout_auto_len3_1");
						vImages.Add("letmeout_auto_len3_2");
					} else {
						vImages.Add("letmeout_auto_len3_1");
						vImages.Add("letmeout_auto_len3_1");
					} 
				} else {
					vImages.Add("letmeout_auto_len2_2"); // Blue
					vImages.Add("letmeout_auto_len2_4"); // Blue2
					if (longCount > 1) { 
						vImages.Add("letmeout_auto_len3_1");
						vImages.Add("letmeout_auto_len3_2");
					} else {
						vImages.Add("letmeout_auto_len3_2");
						vImages.Add("letmeout_auto_len3_2");
					} 
				}
			} else {

				vTargetLightImage = "game_car1_2light";

				// Target
				vImages.Add("letmeout_auto_target_2"); // target (128 x 64)

				if (Convert.ToBoolean (game % 2)) {
					vImages.Add("letmeout_auto_len2_1"); // Red 
					vImages.Add("letmeout_auto_len2_3"); // blue
					if (longCount > 1) { 
						vImages.Add("letmeout_auto_len3_1");
						vImages.Add("letmeout_auto_len3_2");
					} else {
						vImages.Add("letmeout_auto_len3_1");
						vImages.Add("letmeout_auto_len3_1");
					} 
				} else {
					vImages.Add("letmeout_auto_len2_2"); // Blue
					vImages.Add("letmeout_auto_len2_4"); // Blue2
					if (longCount > 1) { 
						vImages.Add("letmeout_auto_len3_1");
						vImages.Add("letmeout_auto_len3_2");
					} else {
						vImages.Add("letmeout_auto_len3_2");
						vImages.Add("letmeout_auto_len3_2");
					} 
				}

			}

		}

		/// <summary>
		/// Writes state into the anchor cell plus one or two cells to the right for horizontal
		/// types, or below for vertical ones; the target always covers two horizontal cells. The
		/// car must lie inside the grid.
		/// </summary>
		public void SetBlockState(VehicleModel vModel, int state) {

			this.blockState[vModel.x, vModel.y] = state;

			int type = GetVehicleType(vModel);
			switch (type) {
				
				case 1:
				// Target 
					this.blockState[vModel.x+1, vModel.y] = state;
					break;

				case 2:
				// Horizontal 2 
					this.blockState[vModel.x + 1, vModel.y] = state;
					break;
				case 3:
					// Vertical 2 
					this.blockState[vModel.x, vModel.y + 1] = state;
					break;
				case 4:
				// Horizontal 3 
				this.blockState[vModel.x + 1, vModel.y] = state;
				this.blockState[vModel.x + 2, vModel.y] = state;
					break;
				case 5:
					// Vertical 3 
					this.blockState [vModel.x, vModel.y + 1] = state;
					this.blockState [vModel.x, vModel.y + 2] = state;
					break;
			}
		}


		/// <summary>
		/// Walks from the current anchor toward 0 and stops where the preceding cell is taken,
		/// returning the lowest reachable column, or row for vertical cars. A car at x 3 in row 2
		/// with cell (1,2) taken finds (2,2) free and returns 2.
		/// </summary>
		public int Getleft(VehicleModel vModel) {


			int vType = this.GetVehicleType(vModel);

			int vX = vModel.x;
			int vY = vModel.y;

			int vLeftCanPos = 0;

			switch (vType) {
			
				

			case 1: //Horizontal 1 - Target
				

				for (int j = vX; j >= 0; j--) {
					vLeftCanPos = j;
					if (j > 0) { 
						if (this.blockState [j - 1, vY] == 1) {
							break;
						}
					} else {
						break;
					}
				}




				break;
				case 2: //Horizontal 2
				

				for (int j = vX; j >= 0; j--) {
					vLeftCanPos = j;
					if (j > 0) { 
						if (this.blockState [j - 1, vY] == 1) {
							break;
						}
					} else {
						break;
					}
				}
				
				break;
				case 3: //Vertical 2
				
				for (int j = vY ; j >= 0; j--) {
					vLeftCanPos = j;
					if (j > 0) {
						if (this.blockState [vX, j - 1] == 1)
						{
							break;
						}
					} else {
						break;
					}
				}
				break;

				case 4: //Horizontal 3
				for (int j = vX ; j >= 0; j--) {
					vLeftCanPos = j;
					if (j > 0) {
						if (this.blockState [j - 1, vY] == 1) {
							break;
						}
					}
				}
				break;
				
				case 5: //Vertical 3
				for (int j = vY ; j >= 0; j--) {
					vLeftCanPos = j;
					if (j > 0) {
						if (this.blockState [vX, j - 1] == 1) {
							break;
						}
					}
				}
				break;
			}

			return vLeftCanPos;
		}

		/// <summary>
		/// Returns the highest reachable anchor, bounded by cubeCount minus the length. At each j
		/// it tests the cell the tail would enter next, j plus the length. A length-2 car at x 0
		/// with cell 3 taken finds cell 2 free, then stops and returns 1.
		/// </summary>
		public int Getright(VehicleModel vModel) {

			int type = this.GetVehicleType(vModel);

			int vX = vModel.x;
			int vY = vModel.y;
			
			int vRightCanPos = 0;
			
			switch (type) {
				
			
			case 1: //Horizontal 1 - Target
				
				
				
				for (int j = vX ; j <= this.cubeCount-2; j++) {
					vRightCanPos = j;
					if (j < this.cubeCount-2) {
						if (this.blockState [j + 2, vY] == 1) {
							break;
						}
					} else {
						break;
					}
				}
				
				
				break;
			case 2: //Horizontal 2
				
				
				
				
				for (int j = vX ; j <= this.cubeCount-2; j++) {
					vRightCanPos = j;
					if (j < this.cubeCount-2) {
						if (this.blockState [j + 2, vY] == 1) {
							break;
						}
					} else {
						break;
					}
				}
				
				break;
			case 3: //Vertical 2
				
			

				for (int j = vY ; j <= this.cubeCount-2; j++) {
					vRightCanPos = j;
					if (j < this.cubeCount-2) {
						if (this.blockState [vX, j + 2] == 1)
						{
							break;
						}
					} else {
						break;
					}
				}
				break;

				case 4: //Horizontal 3
				
			

				for (int j = vX ; j <= this.cubeCount -3; j++) {
					vRightCanPos = j;
					if (j < this.cubeCount-3)
					{
						if(this.blockState[j + 3, vY] == 1){
							break;
						}
					}
				}
				
				break;
				
				case 5: //Vertical 3
				
				

				for (int j = vY ; j <= this.cubeCount -3; j++) {
					vRightCanPos = j;
					if (j < this.cubeCount-3)
					{
						if(this.blockState[vX, j + 3] == 1){
							break;
						}
					}
				}

				break;
				

			}


			return vRightCanPos;
		}

	}


}
