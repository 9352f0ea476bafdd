/*
 * Lets the player drag one car along its axis, clamped between its neighbours, then snaps it to a
 * cell on release, records the move and checks for a win or a guide step. It also animates moves
 * requested by hints and by undo or redo. A grid cell maps to a local position as startX plus (x +
 * len/2) times cubeWidth horizontally, and startY minus (y + len/2) times cubeWidth vertically,
 * because rows grow downward.
 */
using UnityEngine;
using System;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using LetMeOut;

namespace LetMeOut
{
public class VehicleOnFingerDrag : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IBeginDragHandler, IDragHandler,IEndDragHandler
{

	private float startX;
	private float startY;

	private Camera mainCamera;

	private Vector3 lastMousePosition;

	private Vector3 offset = Vector3.zero;
	private Vector2 startDragPosition = Vector2.zero;

	private int min;
	private int max;
	private bool dragging;

	public LetMeOut.VehicleModel vModel;
	public bool canMove;

	// Use this for initialization
	void Start ()
	{
		// Reads the board origin that the layout coroutine stores in the same loop that adds this
		// component, which finishes before Start runs.
		this.startX = PlayingManager.instance.startPos.x;
		this.startY = PlayingManager.instance.startPos.y;


		mainCamera = Camera.main;

	}
	
	// Update is called once per frame
	void Update ()
	{

	
	}


  
    public void MoveByUndoRedo(  int step,Action moveCompletion) {

		// 0.2 seconds per cell, so a three-cell move takes 0.6 seconds.
		float animationTime = Mathf.Abs(step) * 0.2f;
		MoveCarAuto(step, moveCompletion, animationTime);

	}



	public void MoveByHint(  int step,Action moveCompletion) {

		// A hint move counts as a new move: it is pushed as a redo step and clears the undo list,
		// as a finger move does.
		PlayingManager.instance.MoveHistory.AddRedoStep(vModel.id, step);
		PlayingManager.instance.MoveHistory.ClearUndoHistory();
		// With cubeWidth 100 and a two-cell step this is 1 second.
		float animationTime = PlayingManager.instance.cubeWidth * Mathf.Abs(step) / 100 * 0.5f;
		MoveCarAuto(step, moveCompletion, animationTime);

	}

	/// <summary>
	/// Frees the old cells and updates the model at once. It marks the new cells, counts the step
	/// and calls moveCompletion only when the tween ends, and callers chain their next move through
	/// that callback.
	/// </summary>
	private void MoveCarAuto(int step, Action moveCompletion, float duration)
    {
		if (!PlayingManager.instance.IsGuideGame())
		{
			GameObject.Find("gameArea").GetComponent<VehiclesLayout>().HideGameDialog();
		}
		PlayingManager.instance.SetBlockState(this.vModel, 0);
		if (vModel.orientation == 1) // Horizontal
		{
			vModel.x += step;
			float endValue = startX + (vModel.x + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
			transform.DOLocalMoveX(endValue, duration).SetEase(Ease.Linear).OnComplete(delegate
			{
				PlayingManager.instance.SetBlockState(vModel, 1);
				PlayingManager.instance.stepsCount++;
				moveCompletion?.Invoke();

			});
		}
		else
		{
			vModel.y += step;
			float endValue = startY - (vModel.y + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
			transform.DOLocalMoveY(endValue, duration).SetEase(Ease.Linear).OnComplete(delegate
			{
				PlayingManager.instance.SetBlockState(vModel, 1);
				PlayingManager.instance.stepsCount++;
				moveCompletion?.Invoke();
			});
		}
		LetMeOutSoundPlayer.PlayCarMove();

	}

	/// <summary>
	/// During the guide only cars whose canMove is set respond; otherwise every car does.
	/// </summary>
	private bool vehicleCanMove()
	{
		if (PlayingManager.instance.IsGuideGame())
		{
			return this.canMove;
		}
		return true;
	}

	// IPointerDownHandler
	public void OnPointerDown(PointerEventData eventData)
	{
		if (!vehicleCanMove())
			return;
		
		transform.Find("autoImage").GetComponent<Image>().color = new Color32(200, 200, 200, 255);

		PlayingManager.instance.UserFingerDown();
	}

	// IPointerUpHandler
	public void OnPointerUp(PointerEventData eventData)
	{

		if (!vehicleCanMove())
			return;
		
		transform.Find("autoImage").GetComponent<Image>().color = new Color32(255, 255, 255, 255);

		this.startDragPosition = Vector2.zero;

		PlayingManager.instance.UserFingerUp();
		
	}

	/// <summary>
	/// Converts the pointer into the window canvas's local space and returns the change since the
	/// last stored point. When no point is stored, the event's own delta is used instead. If the
	/// conversion fails, the offset is zero and the stored point is kept.
	/// </summary>
	private Vector3 GetDragOffset(PointerEventData eventData)
	{
		Canvas parentCanvas = WindowManagerV2.GetWindow (WindowManagerV2.NormalWindowDistance).GetComponent<Canvas>();
		Vector3 offset = Vector3.zero;
		Vector2 currentDragPosition;
		bool isSuccess = RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, eventData.position, eventData.enterEventCamera, out currentDragPosition);
		if (isSuccess)
		{
			if (this.startDragPosition != Vector2.zero)
			{
				offset = new Vector3(currentDragPosition.x - startDragPosition.x, currentDragPosition.y - startDragPosition.y, 0);
			}
			else
			{
				offset = new Vector3(eventData.delta.x, eventData.delta.y, 0);
			}
			this.startDragPosition = currentDragPosition;
		}
		return offset;
	}
	
	// IBeginDragHandler
	public void OnBeginDrag(PointerEventData eventData)
	{
		if (PlayingManager.instance.isCarMoving)
			return;

		if (!vehicleCanMove())
			return;

		if (PlayingManager.instance.hitCount > 1)
			return;

		if (PlayingManager.instance.IsGuideGame())
		{
			GameObject.Find("guideGameArea").GetComponent<LetMeOut4GridBoardLayout>().HideGuideAnimation();
		}

		offset = GetDragOffset(eventData);

		// The car's cells stay free for the whole drag and are marked again in OnEndDrag; the
		// slide limits are computed once here and reused by every OnDrag.
		PlayingManager.instance.SetBlockState(vModel, 0);
		min = PlayingManager.instance.Getleft(vModel);
		max = PlayingManager.instance.Getright(vModel);
		dragging = true;
	}

	// IDragHandler
	public void OnDrag(PointerEventData eventData)
	{
		if (PlayingManager.instance.isCarMoving)
			return;

		if (!vehicleCanMove())
			return;

		if (PlayingManager.instance.hitCount > 1)
			return;
		offset = GetDragOffset(eventData);
		Vector3 v = this.transform.localPosition;

			if (vModel.orientation == 1) { // Horizontal
				float minX = startX + (min + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
				float maxX = startX + (max + vModel.len / 2f) *  PlayingManager.instance.cubeWidth;
				float lowX = Mathf.Min (minX, maxX);
				float highX = Mathf.Max (minX, maxX);
				// Clamping between the positions of the min and max anchors keeps the car from
				// passing its neighbours. With startX -300, cubeWidth 100, a length-2 car, min 0
				// and max 4, x stays within -200 to 200. For vertical cars, max gives the lower Y
				// bound because rows grow downward.
				v.x = Mathf.Clamp(v.x + offset.x, lowX , highX);

			} else {  // Vertical
				float minY = startY - (max + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
				float maxY = startY - (min + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
				float lowY = Mathf.Min (minY, maxY);
				float highY = Mathf.Max (minY, maxY);
				v.y = Mathf.Clamp (v.y + offset.y, lowY , highY);

			} 

		v.z = 0;

		this.transform.localPosition = v;

	}

	// IEndDragHandler
	public void OnEndDrag(PointerEventData eventData)
	{
		// A drag that began has freed its car's cells, so it ends here even when a second finger
		// or an automatic move came since.
		if (PlayingManager.instance.isCarMoving && !dragging)
			return;

		if (!vehicleCanMove())
			return;

		if (PlayingManager.instance.hitCount > 1 && !dragging)
			return;
		dragging = false;

		transform.Find("autoImage").GetComponent<Image>().color = new Color32(255, 255, 255, 255);

		this.startDragPosition = Vector2.zero;

		int x = vModel.x;
		int y = vModel.y;

		if (vModel.orientation == 1) // Horizontal
		{
			// Inverts the cell mapping and rounds. With startX -300, cubeWidth 100 and len 2, a
			// position of -140 gives 1.6 minus 1, which rounds to 1; the car then settles at -100.
			x = Mathf.RoundToInt((this.transform.localPosition.x - this.startX) / PlayingManager.instance.cubeWidth - vModel.len / 2f);

			float toX = startX + (x + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
			transform.DOLocalMoveX(toX, 0.2f);
		}
		else
		{
			y = Mathf.RoundToInt((this.startY - this.transform.localPosition.y) / PlayingManager.instance.cubeWidth - vModel.len / 2f);

			float toY = startY - (y + vModel.len / 2f) * PlayingManager.instance.cubeWidth;
			transform.DOLocalMoveY(toY, 0.2f);
		}

		if (vModel.x != x || vModel.y != y) {
			// Play Move Sound 
			LetMeOutSoundPlayer.PlayCarMove();
			PlayingManager.instance.stepsCount++;

		}

		// A car changes only one coordinate, so the step is the signed change along whichever axis
		// moved.
		int step = (x - vModel.x == 0 ? y - vModel.y : x - vModel.x);
		vModel.x = x;
		vModel.y = y;


		PlayingManager.instance.MoveHistory.AddRedoStep(vModel.id, step);
		PlayingManager.instance.MoveHistory.ClearUndoHistory();

		int exitX = PlayingManager.instance.exitX;
		int exitY = PlayingManager.instance.exitY;

		// The target wins when its anchor is one column left of the exit in the exit row; with
		// exitX 5 that is column 4, the farthest a length-2 car reaches on six columns.
		if (vModel.isTarget == 1 && vModel.x == exitX - 1 && vModel.y == exitY)
		{
			// Aims past the exit by the car's length, so the target ends outside the board before
			// the clearance view opens.
			float toX = startX + PlayingManager.instance.cubeWidth * (exitX + vModel.len);
			// No car takes a drag while the target slides out; the next layout clears the flag.
			PlayingManager.instance.isCarMoving = true;
			transform.DOLocalMoveX(toX, 1).OnComplete(delegate ()
			{
				WindowManagerV2.ShowView("LetMeOutGameClearanceView", WindowManagerV2.NormalWindowDistance);
			});

			if (PlayingManager.instance.IsGuideGame())
			{
				EventLogger.Instance.LogEvent("guide_path", "guideinfo", "game", null);
			}
			else
			{
				LetMeOutGameSelectionDataManager.Instance.UpdateProgressAfterFinishingGame(PlayingManager.instance.chapter, PlayingManager.instance.stage, PlayingManager.instance.game, PlayingManager.instance.stepsCount);
				// Progress is saved with this game's step count before the chapter, stage and game
				// fields move to the three values returned for the next game.
				int[] cgsPos = LetMeOutGameSelectionDataManager.Instance.WillPlayGameInfo();

				PlayingManager.instance.chapter = cgsPos[0];
				PlayingManager.instance.stage = cgsPos[1];
				PlayingManager.instance.game = cgsPos[2];
			}
		}

		PlayingManager.instance.SetBlockState(vModel, 1);

		//新手引导的处理逻辑
		if (PlayingManager.instance.IsGuideGame())
		{
			// Each guide step waits for the active car to reach one cell: column 0, then row 2,
			// then column 2. Reaching it locks that car and advances crtGuideVehicleId, so the
			// next case applies to the following drag.
			switch (PlayingManager.instance.crtGuideVehicleId)
			{
				case 0:
					if (vModel.x == 0)
					{
						canMove = false;
						PlayingManager.instance.CompleteGuideOnVehicleId(0);
					}
					break;
				case 1:
					if (vModel.y == 2)
					{
						canMove = false;
						PlayingManager.instance.CompleteGuideOnVehicleId(1);
					}
					break;
				case 2:
					if (vModel.x == 2)
					{
						canMove = false;
						PlayingManager.instance.CompleteGuideOnVehicleId(2);
					}
					break;
			}

			GameObject.Find("guideGameArea").GetComponent<LetMeOut4GridBoardLayout>().ShowGuideAnimationAgain();
		}
		
	}
}
}
