/*
 * Holds one stacked view's name and instance, and whether it hides the view beneath it.
 */
using UnityEngine;

/// <summary>
/// 视图对象信息
/// </summary>
public class WindowViewInfo  
{
	public string Name;

	public GameObject View;

	public bool HidePreviousView;

	public WindowViewInfo(string name, GameObject view, bool hidePreviousView)
	{
		this.Name			= name;
		this.View			= view;
		this.HidePreviousView = hidePreviousView;
	}


	/// <summary>
	/// Compares both name and instance; this is a static method, not an override of object.Equals.
	/// </summary>
	public static bool Equals(WindowViewInfo l, WindowViewInfo r)
	{
		return l.Name == r.Name && l.View.Equals(r.View);
	}

	public override int GetHashCode()
	{
		// Hashes by View's instance id, so View must not be null.
		return View.GetInstanceID();
	}
}
