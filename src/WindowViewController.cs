using UnityEngine;

/// <summary>
/// Base class for lifecycle callbacks from WindowManagerV2; every method does nothing unless a
/// subclass overrides it.
/// </summary>
public class WindowViewController : MonoBehaviour
{
	/// <summary>
	/// 当前窗口遮挡下方是窗口时调用。默认不透明
	/// </summary>
	/// <returns><c>true</c>, if opaque was ised, <c>false</c> otherwise.</returns>
	public virtual bool IsOpaque()
	{
		// Opaque views make the view below get ViewDidDisappear when covered and ViewDidAppear
		// when uncovered.
		return true;
	}

	/// <summary>
	/// 当前界面打开后被调用
	/// </summary>
	/// <param name="previousView">Previous view.</param>
	public virtual void ViewDidAppear(WindowViewInfo previousView)
	{
	}

	/// <summary>
	/// Views the did disappear.
	/// </summary>
	public virtual void ViewDidDisappear(WindowViewInfo topView)
	{

	}

	/// <summary>
	/// 当前界面被遮挡后调用
	/// </summary>
	/// <param name="topView">Top view.</param>
	public virtual void ViewIsCovered(WindowViewInfo topView)
	{

	}

	/// <summary>
	/// 当关闭自身之上的窗口后调用
	/// </summary>
	/// <param name="closedView">Closed view.</param>
	public virtual void ViewIsUncovered(WindowViewInfo closedView)
	{

	}

	/// <summary>
	/// Called while the view is still on the stack and before it is destroyed.
	/// </summary>
	public virtual void ViewWillClose()
	{

	}
}
