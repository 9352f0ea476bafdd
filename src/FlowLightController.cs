/*
 * Animates a flow-light sweep on a material: each frame adds speed times frame time to an offset,
 * writes it and an on flag, and once the offset passes the max turns the flag off and schedules
 * another sweep. The stop and restart methods share mStopFlowLight and mIsPlaying.
 */
using UnityEngine;

public class FlowLightController : MonoBehaviour {
	public Material mat;
	public float mUvStart = -1;
	[SerializeField]
	private float mUvSpeed = 6;
	public float mUvXMax = 3;
	public float mTimeInteval = 1.5f;
	
	private bool mStopFlowLight = false;
	private float mUvAdd = 0;
	private bool mIsPlaying = false;
	
	
	void Awake() {
		mUvAdd = 0;
		mIsPlaying = !mStopFlowLight;
	}
	
	// Update is called once per frame
	void Update () {
		UpdateMaterial(mat);
	}
	
	public void StopFlowLight(bool stop) {
		mStopFlowLight = stop;
		mIsPlaying = !mStopFlowLight;
	}
	
	public void StopFlow() {
		mStopFlowLight = true;
		mIsPlaying = !mStopFlowLight;
		mat.SetFloat("_FlowLightOffset", mUvStart);
	}
	
	public void RestartFlow() {
		// A restart pending from the previous sweep would reset this one partway.
		CancelInvoke("PlayOnceAgain");
		mStopFlowLight = false;
		mIsPlaying = !mStopFlowLight;
		mUvAdd = 0;
	}
	
	void UpdateMaterial(Material mat) {
		if (mIsPlaying) {
			mUvAdd += mUvSpeed * Time.deltaTime;
			mat.SetFloat("_FlowLightOffset", mUvStart+mUvAdd);
			mat.SetFloat("_IsOpenFlowLight", 1.0f);	
			// With the defaults, speed 6 and max 3, a sweep lasts about 0.5 seconds, moving the
			// offset from -1 to about 2.
			if (mUvAdd >= mUvXMax) {
				mIsPlaying = false;
				mat.SetFloat("_IsOpenFlowLight", 0.0f);

				Invoke("PlayOnceAgain", mTimeInteval);
			}
		}
		else {
            mat.SetFloat("_IsOpenFlowLight", 0.0f);
		}
	}
	
	void PlayOnceAgain() {
		mUvAdd = 0;
		// A stop requested during the wait keeps the sweep off.
		mIsPlaying = !mStopFlowLight;
	}


	public void PauseFlash()
	{
        Debug.Log("SSSSSSSSSSSSS");
		mUvStart = -2;
		mUvSpeed = 0;
		mUvAdd = 0;
	}
}
