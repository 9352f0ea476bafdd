/*
 * Hosts the analytics demo menu: it starts the analytics SDK with logging on, then draws three
 * buttons that load the Dplus, Game or UmengDemo scene.
 */
using UnityEngine;

public class AnalyticsEntry : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		// Runs once when the component starts, so the buttons below only appear after the SDK is
		// set up.
		Umeng.Analytics.Start(string.Empty, string.Empty);
		Umeng.Analytics.SetLogEnabled(true);
	}

	private void OnGUI()
	{
		if (GUI.Button(new Rect(150, 100, 500, 100), "Dplus"))
		{
			Application.LoadLevel("Dplus");
		}

		if (GUI.Button(new Rect(150, 300, 500, 100), "Game"))
		{
			Application.LoadLevel("Game");
		}

		if (GUI.Button(new Rect(150, 500, 500, 100), "back"))
		{
			Application.LoadLevel("UmengDemo");
		}
	}
}
