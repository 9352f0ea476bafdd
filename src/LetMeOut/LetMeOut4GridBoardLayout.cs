/*
 * Builds a 4x4 parking board from a layout string and can animate a guide finger over it.
 * InitWithLayoutString stores the string and starts layoutVehicles. That coroutine parses the
 * string into ParkingLot, creates one vehicle prefab per model under a cloned container, and
 * writes the grid geometry into PlayingManager. If the guide should show, MoveGuideFinger reads
 * that geometry back and leads the finger through vehicles 0, 1 and 2 as
 * PlayingManager.crtGuideVehicleId advances. Both vehicle lists are filled in one loop, so index i
 * means the same vehicle in each.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace LetMeOut {

public class LetMeOut4GridBoardLayout : MonoBehaviour
{
	private string layoutString;
	private List<string> layoutList = new List<string> ();
	private GameObject guideVehiclesContainer;
	private GameObject guideGameArea = null;
	private List<string> fingerImages = new List<string> ();
	private GameObject fingerObject = null;
	private List<VehicleOnFingerDrag> vehicles = new List<VehicleOnFingerDrag> ();
	public ParkingLotModel ParkingLot;
	
    /// <summary>
    /// Entries are space-separated x,y,orientation,isTarget,len groups. Only children of this
    /// object are destroyed here; the vehicle container sits under the parent and is removed by
    /// clear.
    /// </summary>
    public void InitWithLayoutString (string layoutString) {
		this.layoutString = layoutString;
		// clear first
		if (transform.childCount > 0)
		{
			foreach (Transform child in transform)
			{
				Destroy(child.gameObject);
			}
		}

		string[] layouts = layoutString.Split(' ');
        layoutList = new List<string>(layouts);

		fingerImages.Add ("game_guide_finger_up");
		fingerImages.Add ("game_guide_finger_down");

		// draw layout
		StartCoroutine ("layoutVehicles");
		// layoutVehicles above is started by its name as a string, so renaming that method breaks
		// drawing at run time, not at compile time.
		StartCoroutine (StopBGM ());
	}

	IEnumerator StopBGM() {
		yield return new WaitForSeconds (0.1f);
		LetMeOutSoundPlayer.StopBGM (true);
	}

    /// <summary>
    /// Waits until the end of the frame, then clones the container template beside this object and
    /// places each vehicle on a grid whose origin is the guide area's top-left corner.
    /// </summary>
    IEnumerator layoutVehicles () {
		yield return new WaitForEndOfFrame();
		guideGameArea = GameObject.Find ("guideGameArea");
        var guideVehiclesContainerOri = GameObject.Find("guideVehiclesContainerOri");
        guideVehiclesContainer = GameObject.Instantiate(guideVehiclesContainerOri, transform.parent);
        guideVehiclesContainer.name = "guideVehiclesContainer";
        // Width and height share one factor, so the board keeps the area's aspect ratio.
        float gameAreaWidth = 0.6038647f * guideGameArea.GetComponent<Image>().rectTransform.sizeDelta.x;
        float gameAreaHeight = 0.6038647f * guideGameArea.GetComponent<Image>().rectTransform.sizeDelta.y;
        PlayingManager.getInstance().cubeCount = 4;

		int cubeCount = PlayingManager.getInstance ().cubeCount;
		PlayingManager.instance.ResetBlocks ();
        ParkingLot = convertLayoutMetaConfigToModel();
        PlayingManager.instance.CreateVehicleImages (ParkingLot.vehicles);
        string prefabName = "";
        string imageName = "";
        string lightImageName = "";
        for (int i=0; i<ParkingLot.vehicles.Count; i++)
        {
            var v = ParkingLot.vehicles[i];
            imageName = PlayingManager.instance.GetVehicleImage(v);
            lightImageName = PlayingManager.instance.vTargetLightImage;
            // A target always uses the two-cell prefab; a non-target of length 3 uses the
            // three-cell one.
            if (v.isTarget == 1 || v.len == 2){
                prefabName = "AutoL2Prefab";
            } else if (v.len == 3) {
                prefabName = "AutoL3Prefab";
            }
            var tempPrefab = Resources.Load("Prefabs/Autos/" + prefabName) as GameObject;

            GameObject tempObj = Instantiate(tempPrefab, guideVehiclesContainer.transform);
            tempObj.transform.Find("autoImage").GetComponent<Image>().sprite = UGUIAtlasSpriteLoader.Instance.Load(imageName, "Game");

            // The name encodes the model, e.g. 0-1-1-1-2 for a horizontal two-cell target at
            // column 0, row 1.
            tempObj.name = v.x.ToString() + '-' +
                            v.y.ToString() + '-' + 
                            v.orientation.ToString() + '-' + 
                            v.isTarget.ToString() + '-' +
                            v.len.ToString();
            if (v.len == 2)
            {
                tempObj.transform.Find("lightImage").GetComponent<Image>().sprite = UGUIAtlasSpriteLoader.Instance.Load(lightImageName, "Game");
                tempObj.transform.Find("lightImage").gameObject.SetActive(1 == v.isTarget);
            }


			VehicleOnFingerDrag vFingerDrag = tempObj.AddComponent<VehicleOnFingerDrag> ();
			vFingerDrag.vModel = v;
            vehicles.Add(vFingerDrag);
			RectTransform blockTrans = tempObj.transform as RectTransform;
            float blockWidth = blockTrans.rect.width;
			float cubeWidth = gameAreaWidth / cubeCount;
			// Scales the prefab so its unrotated width equals one cell.
			float scale = cubeWidth / blockWidth;
            tempObj.transform.localScale = new Vector2(scale, scale);

            Vector3 startPos = new Vector3(-gameAreaWidth / 2, gameAreaHeight / 2, 0);
            // Orientation 1 is rotated -90 degrees and centred len/2 cells right of x; other
            // vehicles are centred len/2 cells below y. With a 400-wide area, the cell is 100 and
            // startPos.x is -200, so a horizontal length-2 vehicle at x=1 lands at -200 + 100 * 2
            // = 0.
            if (v.orientation == 1) {
                tempObj.transform.Rotate(0,0,-90);
                tempObj.transform.localPosition = new Vector3(startPos.x + cubeWidth * (v.x + (v.len / 2f)),
                                                            startPos.y - cubeWidth * (v.y + 0.5f), 0);
            } else {
                tempObj.transform.localPosition = new Vector3(startPos.x + cubeWidth * (v.x + 0.5f),
                                                               startPos.y - cubeWidth * (v.y + (v.len / 2f)), 0);
            }

            // Every iteration writes the same shared values, and MoveGuideFinger reads startPos
            // and cubeWidth; with no vehicles they are never set.
            PlayingManager.instance.SetBlockState(v, 1);
			PlayingManager.instance.cubeWidth = cubeWidth;
			PlayingManager.instance.startPos = startPos;
			PlayingManager.instance.exitX = 3;
			PlayingManager.instance.exitY = 1;
        }
		// prepare hand
		if (PlayingManager.instance.ShouldShowGuide ()) {
			var tempPrefab = Resources.Load("Prefabs/LetMeOutGuideFinger") as GameObject;
			fingerObject = Instantiate(tempPrefab, guideVehiclesContainer.transform);
			fingerObject.name = "guideFinger";
			var rect = fingerObject.GetComponent<RectTransform>();
			// The top-left pivot puts the finger's corner on the positions MoveGuideFinger
			// computes.
			rect.pivot = new Vector2 (0, 1);
			PlayingManager.instance.BeginShowGuide ();
			// let fingerObject go
			ShowGuideAnimation ();		
		} 
    }

    /// <summary>
    /// An entry without exactly five comma parts is skipped, but id stays the entry's index in
    /// layoutList, so ids can have gaps. int.Parse throws on a non-numeric part.
    /// </summary>
    ParkingLotModel convertLayoutMetaConfigToModel() {
        var parkingLotModel = new ParkingLotModel();
        for (var i = 0; i < this.layoutList.Count; i++)
        {
            string line = layoutList[i];

            var parts = line.Split( ',');
            if (parts.Length == 5)
            {
                var vehicle = new VehicleModel();
                vehicle.id = i;
                vehicle.x = int.Parse(parts[0]);
                vehicle.y = int.Parse(parts[1]);
                vehicle.orientation = int.Parse(parts[2]);
                vehicle.isTarget = int.Parse(parts[3]);
                vehicle.len = int.Parse(parts[4]);

                parkingLotModel.vehicles.Add(vehicle);
            }
        }

        return parkingLotModel;
    }
    #region GUIDE

	public void ShowGuideAnimation() {
		fingerObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		StartCoroutine (MoveGuideFinger ());
	}

	public void ShowGuideAnimationAgain() {
        StartCoroutine(DelayShowGuideAnimation());
    }
    /// <summary>
    /// Waits one frame and kills the finger's tweens before restarting the sequence.
    /// </summary>
    IEnumerator DelayShowGuideAnimation()
    {
        yield return null;
        fingerObject.transform.DOKill();
        ShowGuideAnimation();
    }

	public void HideGuideAnimation() {
		// hide guide first
		fingerObject.transform.localScale = Vector3.zero;
		// animator pause
		var ani = fingerObject.transform.Find ("Image").GetComponent<Animator>();
		if (ani) {
			ani.enabled = false;
		}
		// Stops every coroutine on this component, including layoutVehicles or StopBGM if still
		// pending; DOTween tweens are not coroutines and are not stopped here.
		StopAllCoroutines ();
	}

	/// <summary>
	/// Each loop repeats a two-second cycle until crtGuideVehicleId moves on. The animator plays
	/// while the finger rests for 1 s, then freezes during a 1 s slide. The full guide indexes
	/// vehicles 0 to 2, so it needs at least three vehicles.
	/// </summary>
	IEnumerator MoveGuideFinger() {
		int fromX = 0;
		int fromY = 0;
		int toX = 0;
		int toY = 0;
		float startX = PlayingManager.instance.startPos.x;
		float startY = PlayingManager.instance.startPos.y;
		float cubeRealWidth = PlayingManager.instance.cubeWidth;
		int crtGuideVehicleId = PlayingManager.instance.crtGuideVehicleId;
		var ani = fingerObject.transform.Find ("Image").GetComponent<Animator>();

		while (PlayingManager.instance.crtGuideVehicleId == 0) {
			if (ani) {
				ani.enabled = true;
			}
			VehicleModel vModel = ParkingLot.vehicles[0];
			VehicleOnFingerDrag vFingerDrag = vehicles[0];
			vFingerDrag.canMove = true;
			// The start is the right edge of the vehicle's first cell and the end is column 1's
			// centre; x=2 with a cell of 100 gives startX+300 to startX+150.
			fromX = vModel.x + 1;
			toX = 1;
			fingerObject.transform.localPosition = new Vector3 (startX + cubeRealWidth * fromX, startY - cubeRealWidth * (vModel.y + 0.5f), 0f );
			yield return new WaitForSeconds (1f);
			if (ani) {
				ani.enabled = false;
			}
			float endXValue = startX + cubeRealWidth * (toX + 0.5f);
			fingerObject.transform.DOLocalMoveX (endXValue, 1f);
			yield return new WaitForSeconds (1f);
			if (ani) {
				ani.enabled = true;
			}
		}

		while (PlayingManager.instance.crtGuideVehicleId == 1) {
			if (ani) {
				ani.enabled = true;
			}
			VehicleModel vModel = ParkingLot.vehicles[1];
			VehicleOnFingerDrag vFingerDrag = vehicles[1];
			vFingerDrag.canMove = true;
            fromY = vModel.y;
            toY = 2;
            // The start column boundary is fixed and the vehicle's y only picks the start row; the
            // finger slides down to row 2's centre.
            fingerObject.transform.localPosition = new Vector3 (startX + cubeRealWidth * 2, startY - cubeRealWidth * (vModel.y + 0.5f), 0);
			yield return new WaitForSeconds (1f);
			if (ani) {
				ani.enabled = false;
			}
			float endYValue = startY - cubeRealWidth * (toY + 0.5f);
			fingerObject.transform.DOLocalMoveY (endYValue, 1f);
			yield return new WaitForSeconds (1f);
			if (ani) {
				ani.enabled = true;
			}
		}

		while (PlayingManager.instance.crtGuideVehicleId == 2) {
			if (ani) {
				ani.enabled = true;
			}
			VehicleModel vModel = ParkingLot.vehicles[2];
			VehicleOnFingerDrag vFingerDrag = vehicles[2];
			vFingerDrag.canMove = true;
			fromX = vModel.x + 1;
			toX = 3;
			// Uses row 1 and column 3, the exitY and exitX set in layoutVehicles.
			fingerObject.transform.localPosition = new Vector3 (startX + cubeRealWidth * fromX, startY - cubeRealWidth * 1.5f, 0f );
			yield return new WaitForSeconds (1f);
			if (ani) {
				ani.enabled = false;
			}
			float endXValue = startX + cubeRealWidth * (toX + 0.5f);
			fingerObject.transform.DOLocalMoveX (endXValue, 1f);
			yield return new WaitForSeconds (1f);
			if (ani) {
				ani.enabled = true;
			}
		}

		// No more guide states
		if (PlayingManager.instance.crtGuideVehicleId > 2) {
			Destroy (fingerObject);	
		}
	}
    #endregion

	/// <summary>
	/// DestroyImmediate removes the container at once instead of at frame end. With restart set,
	/// the board is rebuilt from the stored layout string.
	/// </summary>
	public void clear(bool restart = false) {
		DestroyImmediate (guideVehiclesContainer);
		vehicles = new List<VehicleOnFingerDrag> ();
		if (restart) {
			InitWithLayoutString (layoutString);
		}
	}

	static int fingerImgIndex = 0;
}
}
