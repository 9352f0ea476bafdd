/*
 * Builds and runs one puzzle board from a layout string of space-separated car records.
 * InitWithLayoutString tears down the previous board, resets the shared flags and move histories,
 * and starts a coroutine. That coroutine parses the records, creates and scales a drag-enabled
 * object per car, marks the occupancy grid and stores the board geometry in PlayingManager. Hint
 * and undo or redo sequences play as linked lists of moves, each started from the previous move's
 * completion callback. DidClearedObstacle tests whether the target's row ahead is free.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LetMeOut;
using UnityEngine.UI;

namespace LetMeOut
{
public class VehiclesLayout : MonoBehaviour
{
	private List<String> layoutList = new List<String>();
	private List<VehicleOnFingerDrag> vehicles = new List<VehicleOnFingerDrag>();
	private string layoutString;
	private GameObject vehiclesContainer;
	private GameObject gameArea;
	private GameObject tipsObject;
	private int launchX;
	private int launchY;

	public ParkingLotModel ParkingLot;

	public void InitWithLayoutString(string layoutString) {
		this.layoutString = layoutString;

		if (this.transform.childCount > 0)
		{
			foreach (Transform child in this.transform)
			{
				Destroy(child.gameObject);
			}
		}
		Destroy(this.tipsObject);
		GameObject toolbar = WindowManagerV2.GetView("LetMeOutGamingView", WindowManagerV2.NormalWindowDistance);
		if (toolbar != null)
		{
			toolbar.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
		}
		PlayingManager.instance.isCarMoving = false;
		Input.multiTouchEnabled = false;

		PlayingManager.instance.MoveHistory.ClearRedoHistory();
		PlayingManager.instance.MoveHistory.ClearUndoHistory();

		string[] vArr = layoutString.Split(' ');
		this.layoutList = new List<string>(vArr);

		int chapter = PlayingManager.instance.chapter;
		int stage = PlayingManager.instance.stage;
		int game = PlayingManager.instance.game;

		int totalGameIndex = LetMeOutGameSelectionDataManager.Instance.TotalGameIndex(chapter, stage, game);
		var levelText = transform.parent.Find("levelTxt").GetComponent<Text>();
		// The index counts from 0, so the first game shows "Lv. 1".
		levelText.text = "Lv. " + (totalGameIndex + 1).ToString();
	
		StartCoroutine("layoutVehicles");	
	}

	/// <summary>
	/// Moves form a linked list through nextMove, and each move's completion starts the next, so
	/// cars animate one after another. A null move or a zero step ends the chain, clears
	/// isCarMoving and re-enables the toolbar's raycaster, which is disabled while the chain runs.
	/// </summary>
	public void ExecuteHintMove(LetMeOutHintMoveAction moveAction)
	{
		if (moveAction == null)
		{
			PlayingManager.instance.isCarMoving = false;
			WindowManagerV2.GetView("LetMeOutGamingView", WindowManagerV2.NormalWindowDistance)
				.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
			return;
		}
		
		if (moveAction.moveStep == 0)
		{
			PlayingManager.instance.isCarMoving = false;
			WindowManagerV2.GetView("LetMeOutGamingView", WindowManagerV2.NormalWindowDistance)
				.GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = true;
			return;
		}
		
		PlayingManager.instance.isCarMoving = true;
		WindowManagerV2.GetView("LetMeOutGamingView", WindowManagerV2.NormalWindowDistance).GetComponent<UnityEngine.UI.GraphicRaycaster>().enabled = false;
		// carId indexes the vehicles list, whose order is the order in which layoutVehicles
		// created the cars.
		VehicleOnFingerDrag vehicleOnFingerDrag = this.vehicles[moveAction.carId];
		vehicleOnFingerDrag.MoveByHint(moveAction.moveStep, ()=> {
		ExecuteHintMove(moveAction.nextMove);
		});
	}


	/// <summary>
	/// Chains moves the same way as ExecuteHintMove but leaves the toolbar enabled, and
	/// MoveByUndoRedo adds nothing to the move history.
	/// </summary>
	public void ExecuteUndoRedoMove(LetMeOutHintMoveAction moveAction)
	{
		if (moveAction == null)
		{
			PlayingManager.instance.isCarMoving = false;
			return;
		}
		
		if (moveAction.moveStep == 0)
		{
			PlayingManager.instance.isCarMoving = false;
			return;
		}
		
		PlayingManager.instance.isCarMoving = true;
		VehicleOnFingerDrag vehicleOnFingerDrag = this.vehicles[moveAction.carId];
		vehicleOnFingerDrag.MoveByUndoRedo(moveAction.moveStep, ()=> {
		ExecuteUndoRedoMove(moveAction.nextMove);
		});
	}

	private IEnumerator layoutVehicles()
	{
		yield return new WaitForEndOfFrame();

		gameArea = GameObject.Find("gameArea");
		
		GameObject vehiclesContainerOri = GameObject.Find("vehiclesContainerOri");
		vehiclesContainer = Instantiate(vehiclesContainerOri, transform.parent);
		vehiclesContainer.name = "vehiclesContainer";

        var gameAreaTransform = gameArea.GetComponent<Image>().rectTransform;
		// The board is a fixed fraction of the game area, and cells are square, sized from its
		// width alone.
		var gameAreaWidth = 0.8695652f * gameAreaTransform.sizeDelta.x;
		var gameAreaHeight = 0.8695652f * gameAreaTransform.sizeDelta.y;

		RectTransform rectTransform;

		PlayingManager.getInstance().cubeCount = 6;
		int cubeCount = PlayingManager.getInstance().cubeCount;
		PlayingManager.instance.ResetBlocks();

		// Convert layout string to model
		ParkingLot = this.convertLayoutMetaConfigToModel();
		
		// Load vehicle images 

		PlayingManager.instance.CreateVehicleImages(ParkingLot.vehicles);
		
		string prefabName = string.Empty;
		string imageName = string.Empty;
		string lightImageName = string.Empty;
		
		for (int i=0; i<ParkingLot.vehicles.Count; i++) { 
			VehicleModel vehicle = ParkingLot.vehicles[i];
			
			imageName = PlayingManager.instance.GetVehicleImage(vehicle);
			lightImageName = PlayingManager.instance.vTargetLightImage;
			
			// Targets and length-2 cars share one prefab and length-3 cars use another; the light
			// image is set only on length-2 cars and shown only for the target.
			if (vehicle.isTarget == 1 || vehicle.len == 2)
				prefabName = "AutoL2Prefab";
			else if (vehicle.len == 3)
				prefabName = "AutoL3Prefab";
			
			string vehiclePath = "Prefabs/Autos/" + prefabName;
			
			GameObject vehicleDefaultObject = Resources.Load(vehiclePath) as GameObject;
			GameObject vehicleObject = Instantiate(vehicleDefaultObject, vehiclesContainer.transform);

            vehicleObject.transform.Find("autoImage").GetComponent<Image>().sprite = Singleton<UGUIAtlasSpriteLoader>.Instance.Load(imageName, "Game");

			vehicleObject.name = vehicle.x.ToString() + '-' + vehicle.y.ToString () + '-'+ vehicle.orientation.ToString() + '-' + vehicle.isTarget.ToString() + '-' + vehicle.len.ToString();
			if (vehicle.len == 2) { // Target & Length  2
                vehicleObject.transform.Find("lightImage").GetComponent<Image>().sprite = Singleton<UGUIAtlasSpriteLoader>.Instance.Load(lightImageName, "Game");// 选中Target
				vehicleObject.transform.Find("lightImage").gameObject.SetActive(vehicle.isTarget == 1); // Light Only For Target 
			}

			VehicleOnFingerDrag vehicleOnFingerDrag = vehicleObject.AddComponent<VehicleOnFingerDrag>();
			vehicleOnFingerDrag.vModel = vehicle;
			vehicles.Add(vehicleOnFingerDrag);

			rectTransform = (RectTransform)vehicleObject.transform;
			float vehicleSourceWidth = rectTransform.rect.width;

			var cellWidth = gameAreaWidth / cubeCount;
			// Scales the prefab so its width equals one cell; horizontal cars are then turned a
			// quarter turn so their length lies along x.
			var scale = cellWidth / vehicleSourceWidth;

			vehicleObject.transform.localScale = new Vector2(scale, scale);
            // This is the board's top-left corner. A car's centre lies half its length in cells
            // from its anchor along its axis, and half a cell across it. With cellWidth 100 and
            // start (-300, 300), a horizontal length-2 car at (1, 2) sits at (-100, 50).
            var startPosition = new Vector3(-gameAreaWidth / 2, gameAreaHeight / 2, 0f);
			if (vehicle.orientation == 1) { // Horizontal
                vehicleObject.transform.Rotate(0, 0, -90);
                vehicleObject.transform.localPosition = new Vector3(startPosition.x + cellWidth * (vehicle.x + vehicle.len / 2f), startPosition.y - cellWidth * (vehicle.y + 0.5f), 0);
			} else {
                vehicleObject.transform.localPosition = new Vector3(startPosition.x + cellWidth * (vehicle.x + 0.5f),  startPosition.y - cellWidth * (vehicle.y + vehicle.len / 2f), 0);

			}

			if (vehicle.isTarget == 1) { // Spot Object
				this.launchX = vehicle.x;
				this.launchY = vehicle.y;
       
			} 
			PlayingManager.instance.SetBlockState(vehicle, 1);

			// Geometry and the exit are written on every pass with the same values. The target
			// wins at column exitX - 1, which puts its tail in column 5, the last of six.
			PlayingManager.instance.cubeWidth = cellWidth;
			PlayingManager.instance.startPos = startPosition;
			PlayingManager.instance.exitX = 5;
			PlayingManager.instance.exitY = 2;
		}
		
				
		GameObject tipsObjectPrefab = Resources.Load("Prefabs/Autos/LetMeOutDialog") as GameObject;
		tipsObject = Instantiate(tipsObjectPrefab, transform.parent);
		tipsObject.name = "LetMeOutDialog";
		// Places the dialog at the right edge of the target's first cell and at the centre of the
		// row above it. With cellWidth 100 and start (-300, 300), a target at (1, 2) puts it at
		// (-100, 150).
		tipsObject.transform.localPosition = new Vector3(PlayingManager.instance.startPos.x + PlayingManager.instance.cubeWidth * (this.launchX + 1), PlayingManager.instance.startPos.y - PlayingManager.instance.cubeWidth * (this.launchY - 0.5f), 0.0f);
		tipsObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
	}

	public void HideGameDialog()
	{
		tipsObject.SetActive(false);
	}
	
	/// <summary>
	/// Each record needs exactly five comma-separated integers in LayoutString order; other records
	/// are skipped, and a non-numeric field makes int.Parse throw. The id is the record's position
	/// in the list, counting skipped records, so "1,2,1,1,2 0,0,0,0,3" gives ids 0 and 1.
	/// </summary>
	private ParkingLotModel convertLayoutMetaConfigToModel() {
		ParkingLotModel parkingLot = new ParkingLotModel();
		
		for (int i=0; i<this.layoutList.Count; i++) {
			string vCompositionStr = this.layoutList[i];
			string[] vLayout = vCompositionStr.Split(',');
			if (vLayout.Length == 5) {
				VehicleModel vModel = new VehicleModel();
				vModel.id = i;
				vModel.x = int.Parse(vLayout[0]);
				vModel.y = int.Parse(vLayout[1]);
				vModel.orientation = int.Parse(vLayout[2]);
				vModel.isTarget = int.Parse(vLayout[3]);
				vModel.len = int.Parse(vLayout[4]);
				parkingLot.vehicles.Add(vModel);
			}
		}

		return parkingLot;
	}

	/// <summary>
	/// DestroyImmediate removes the old cars at once. With restart, the stored layout string is
	/// laid out again from scratch.
	/// </summary>
	public void clear(bool restart = false) {
		DestroyImmediate(vehiclesContainer);
		this.vehicles = new List<VehicleOnFingerDrag>();

		if (restart) { 
			this.transform.parent.GetComponent<ParkingGameUI>().GamingViewAppearAnimation();
			InitWithLayoutString(this.layoutString);
		}

	}

	/// <summary>
	/// Returns true when no other car at or right of the target's column covers row 2.
	/// </summary>
	public bool DidClearedObstacle() {
		bool blocked = false;

		VehicleModel targetVehicleModel = null;
		for(int j=0; j<this.vehicles.Count; j++) {
			VehicleOnFingerDrag vehicleOnFingerDrag = this.vehicles[j];
			LetMeOut.VehicleModel vModel = vehicleOnFingerDrag.vModel;
			if (vModel.isTarget == 1) { // Exit
                targetVehicleModel = vModel; // Target
				break;
			}
		}


		for(int j=0; j<this.vehicles.Count; j++) {

			// Without a target the scan is skipped and the method answers true; only cars anchored
			// at or right of the target's column are checked.
			if (targetVehicleModel == null) break;

			VehicleOnFingerDrag vehicleOnFingerDrag = this.vehicles[j];
			LetMeOut.VehicleModel vModel = vehicleOnFingerDrag.vModel;
	      
			if (vModel.isTarget != 1 && vModel.x >= targetVehicleModel.x ) {
        if(IsInPositionY2(vModel))       {    
					// Has obstacle
					blocked = true;
				 break;
           } 
			} 
		}
		return !blocked;
	}

  private bool IsInPositionY2(LetMeOut.VehicleModel model)
  {
     var inY2 = false;
     // Here orientation 0 is vertical, and such a car covers rows y to y + len - 1, so a car at y
     // 1 with length 3 covers rows 1 to 3 and blocks row 2. Any other orientation blocks only when
     // its row is 2.
     if (model.orientation == 0)
     {
        inY2 = model.y <= 2 && (2 <= (model.y + model.len - 1));
     } else
     {
        inY2 = model.y == 2;
     }
     return inY2;
  }
}
}
