/*
 * Keeps a stack of views for each layer key: windows maps the key to a layer canvas made on first
 * use, and viewStacks maps it to a list of WindowViewInfo whose last entry is the top. ShowView
 * instantiates a prefab under that canvas, makes sure it has a Canvas, a GraphicRaycaster and a
 * WindowViewController, calls lifecycle methods on the old and new top, and hides what lies below,
 * while CloseView and CloseToView pop entries and restore the view that becomes top. Opening a
 * pop-up blocks input on the other layers until DestroyView finds the pop-up stack empty. All
 * state is static and shared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// WindowManager
/// 
/// 用于管理界面
/// 
/// 通过设置Canvas的PlaneDistance来控制界面显示层
/// 
/// 思路：
/// 先根据层级距离创建Canvas作为父物体
/// 打开界面时，压入该层级的视图堆栈
/// 
/// </summary>
public class WindowManagerV2 : MonoBehaviour 
{
	/// <summary>
	/// This key gets an overlay canvas at the top sorting order and is the one layer left usable
	/// while a pop-up blocks input.
	/// </summary>
	public const int PopUpWindowDistance = -1;

	public const int NormalWindowDistance = 10;

	/// <summary>
	/// Only CreateWindowCanvas treats this key specially, by name; any other int also works as a
	/// layer key.
	/// </summary>
	public const int BackgroundWindowDistance = 100;

	/// <summary>
	/// Sets the design resolution.
	/// </summary>
	/// <param name="resolution">Resolution.</param>
	public static void SetDesignResolution(Vector2 resolution) 
	{
		// It is read only when a layer canvas is created, so set it before the first view opens,
		// since existing canvases keep their reference resolution.
		_designResolution	= resolution;
	}

	/// <summary>
	/// Gets the design resolution.
	/// </summary>
	/// <returns>The design resolution.</returns>
	public static Vector2 GetDesignResolution()
	{
		return _designResolution;
	}

	/// <summary>
	/// 显示弹窗
	/// </summary>
	/// <param name="viewName">View name.</param>
	public static GameObject ShowPopUpView(string viewName)
	{
		// Input on every other layer is turned off first, and DestroyView turns it back on once
		// the pop-up stack is empty.
		userInteractionEnabled(false);
		return ShowView(viewName, PopUpWindowDistance, true);
	}


	/// <summary>
	/// 显示界面
	/// </summary>
	/// <param name="viewName">View name.</param>
	/// <param name="distance">Distance.</param>
	/// <param name="hidePreviousView">当前界面打开是否隐藏上一个界面.</param>
	public static GameObject ShowView(string viewName, int distance = NormalWindowDistance, bool hidePreviousView = true)
	{
		// A null or empty name returns before any layer canvas or stack is created.
		if(string.IsNullOrEmpty(viewName))
		{
			return null;
		}

		GameObject _view = null;
		List<WindowViewInfo> _viewStack = null;
		// A new list is stored in viewStacks only after the view is pushed, so an early return
		// leaves no empty entry.
		if(!viewStacks.TryGetValue(distance, out _viewStack))
		{
			_viewStack = new List<WindowViewInfo>();
		}

		// 1.创建不同层级的Window
		var windowGO = GetWindow(distance);

		// 2.获得要打开的窗口的预制实例
		var viewGO = GetPrefab(viewName);

		// A missing prefab returns null, although GetWindow has already created the layer canvas.
		if(viewGO == null)
		{
			return null;
		}
		// 3.实例化一个视图
		_view = GameObject.Instantiate(viewGO, windowGO.transform, false);
		// Renaming drops the (Clone) suffix that Instantiate adds.
		_view.name = viewName;
		if(_view == null)
		{
			return null;
		}

		// Each view carries its own Canvas and GraphicRaycaster so the stack code can hide it or
		// make it unclickable on its own by toggling these components.
		if(_view.GetComponent<Canvas>() == null)
		{
			_view.AddComponent<Canvas>();
		}

		if(_view.GetComponent<GraphicRaycaster>() == null)
		{
			_view.AddComponent<GraphicRaycaster>();
		}

		

		// A view without a controller gets the base class, whose callbacks do nothing and whose
		// IsOpaque returns true, so later lookups on this view find a controller.
		if(GetWindowViewController(_view) == null)
		{
			_view.AddComponent<WindowViewController>();
		}

		WindowViewController _windowViewController = GetWindowViewController(_view);
		WindowViewInfo _windowView = new WindowViewInfo(viewName, _view, hidePreviousView);

		// The first view on a layer gets ViewDidAppear with null as its previous view.
		if(_viewStack.Count == 0)
		{
			_windowViewController.ViewDidAppear(null);
		}

		// With stack [A, B] and new C: B gets ViewIsCovered(C), then ViewDidDisappear(C) if C is
		// opaque, C gets ViewDidAppear(B), and B loses its Canvas if hidePreviousView is set.
		if(_viewStack.Count >= 1)
		{
			WindowViewInfo _topWindowView = _viewStack[_viewStack.Count - 1];
			WindowViewController _topWindowViewController = GetWindowViewController(_topWindowView.View);
			_topWindowViewController.ViewIsCovered(_windowView);

			//当前界面是否不透明,非透明界面完全覆盖前面一层的界面
			if(_windowViewController.IsOpaque())
			{
				_topWindowViewController.ViewDidDisappear(_windowView);
			}

			//当前界面打开完成
			_windowViewController.ViewDidAppear(_topWindowView);

			//上一个界面生命周期变化
			if(hidePreviousView)
			{
				_topWindowView.View.GetComponent<Canvas>().enabled = false;
			}
			// The covered view always stops taking clicks, even when it stays visible.
			_topWindowView.View.GetComponent<GraphicRaycaster>().enabled = false;
		}

		//上上个界面禁用
		//变更层级第二个界面的Canvas状态
		if(_viewStack.Count >= 2)
		{
			// Only the entry two below the new top is hidden here; deeper entries were hidden when
			// they held this position.
			WindowViewInfo _viewInfo2 = _viewStack[_viewStack.Count - 2];
			_viewInfo2.View.GetComponent<Canvas>().enabled = false;
		}

		_viewStack.Add(_windowView);

		// Writing back matters only for a freshly created list.
		viewStacks[distance] 	= _viewStack;

		return _view;
	}



	/// <summary>
	/// 关闭全部视图
	/// </summary>
	/// <param name="distance">Distance.</param>
	public static void CloseAllViews(int distance = NormalWindowDistance)
	{
		GameObject windowGO;
		windows.TryGetValue(distance, out windowGO);
		if( windowGO != null )
		{
			//遍历所有子物体，关闭视图
			foreach(var child in windowGO.GetComponentsInChildren<Transform>())
			{
				// The loop variable is unused: each pass pops this layer's top view, once per
				// active Transform under the canvas including the canvas itself, and passes after
				// the stack empties return early.
				CloseView(distance);
			}

			// Only the stack entry is dropped; the layer canvas stays in windows.
			viewStacks.Remove(distance);
		}
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	/// <param name="distance">Distance.</param>
	public static void CloseWindow(int distance = NormalWindowDistance)
	{
		// Pops the top view of the given layer.
		CloseView(distance);
	}

	/// <summary>
	/// Pops every view above the named one so it becomes the top again, then restores its Canvas
	/// and raycaster and notifies it.
	/// </summary>
	public static void CloseToView(string name, int distance = NormalWindowDistance)
	{

		// GetViewIndex searches from the top, so with duplicate names the highest match is the
		// target.
		int _viewIdx = GetViewIndex(name, distance);
		// Nothing to close when the view is missing or already on top.
		if(_viewIdx < 0 || _viewIdx == viewStacks[distance].Count - 1)
		{
			return;
		}
		List<WindowViewInfo> _viewStack = null;
		if(viewStacks.TryGetValue(distance , out _viewStack) )
		{
			//获得当前视图索引
			int _curIdx = _viewStack.Count - 1;
			WindowViewInfo _viewInfo;
			WindowViewInfo _recordInfo = null;
			WindowViewController _viewController;
			while(_curIdx > _viewIdx)
			{
				// The entry directly above the target is kept, so the target's callbacks receive
				// it even though it is the last one closed: for [A, B, C, D] with target B, D and
				// then C close, and B gets ViewIsUncovered(C).
				if(_curIdx == (_viewIdx + 1))
				{
					_recordInfo = _viewStack[_curIdx];
				}
				//获得最上层view
				_viewInfo = _viewStack[_curIdx];
				_viewController = GetWindowViewController(_viewInfo.View);
				_viewController.ViewWillClose();
				// CloseTopView only pops and destroys, so no view in between is re-enabled or
				// notified while unwinding.
				CloseTopView(distance);
				// Re-reading the count after each pop keeps _curIdx on the current top.
				_curIdx = _viewStack.Count - 1;
			}


			_viewInfo = _viewStack[_curIdx];
			_viewInfo.View.GetComponent<Canvas>().enabled = true;
			_viewInfo.View.GetComponent<GraphicRaycaster>().enabled = true;
			_viewController = GetWindowViewController(_viewInfo.View);
			_viewController.ViewIsUncovered(_recordInfo);

			if(GetWindowViewController(_recordInfo.View).IsOpaque())
			{
				// This runs only when the view that sat directly above was opaque, as in
				// CloseView.
				_viewController.ViewDidAppear(_recordInfo);
			}


		}
	}

	/// <summary>
	/// 关闭顶部视图实例
	/// </summary>
	/// <param name="distance">Distance.</param>
	private static void CloseTopView(int distance = NormalWindowDistance)
	{
		// Pops and destroys the top view without callbacks and without restoring the view beneath;
		// an unknown layer or an empty stack does nothing.
		GameObject _closeView = null;
		WindowViewInfo _closeViewInfo = null;
		List<WindowViewInfo> _viewStack = null;
		if(viewStacks.TryGetValue(distance, out _viewStack))
		{
			if(_viewStack.Count == 0)
			{
				return;
			}
			int _topViewIndex = _viewStack.Count - 1;
			//当前关闭的视图
			_closeViewInfo = _viewStack[_topViewIndex];
			_closeView = _closeViewInfo.View;
			_viewStack.RemoveAt(_topViewIndex);
			DestroyView(_closeView);
		}
	}


	/// <summary>
	/// 关闭界面
	/// </summary>
	/// <param name="distance">Distance.</param>
	public static void CloseView(int distance = NormalWindowDistance)
	{
		// Fires ViewWillClose on the top view, pops it, restores the view that becomes top,
		// destroys the closed one, then notifies the new top.
		GameObject _closeView = null;
		WindowViewInfo _closeViewInfo = null;

		List<WindowViewInfo> _viewStack = null;
		if(viewStacks.TryGetValue(distance, out _viewStack))
		{
			if(_viewStack.Count == 0)
			{
				return;
			}
			int _topViewIndex = _viewStack.Count - 1;
			//当前关闭的视图
			_closeViewInfo = _viewStack[_topViewIndex];
			_closeView = _closeViewInfo.View;

			WindowViewController _windowViewController = GetWindowViewController(_closeView);
			//当前界面生命周期，将要关闭
			_windowViewController.ViewWillClose();

			//移除堆栈
			_viewStack.RemoveAt(_topViewIndex);

			//当前层级下有视图时则显示顶部的界面
			if(_viewStack.Count > 0)
			{
				int _lastViewIdx = _viewStack.Count - 1;
				//堆栈里的最后一个界面
				WindowViewInfo _lastWindowViewInfo = _viewStack[_lastViewIdx];

				//最后一个界面是否隐藏前一个界面
				bool _HidePreviousView = _lastWindowViewInfo.HidePreviousView;

				//最后一个界面的实例
				GameObject _lastViewInstance = _lastWindowViewInfo.View;

				// The new top regains visibility and clicks, undoing what ShowView did when it was
				// covered.
				_lastViewInstance.GetComponent<Canvas>() .enabled = true;
				_lastViewInstance.GetComponent<GraphicRaycaster>().enabled = true;

				//找到前一个界面
				if(_viewStack.Count > 1)
				{
					int _previousViewIndex2 = _viewStack.Count - 2;

					//找到上一个界面
					WindowViewInfo _previousViewInfo2 = _viewStack[_previousViewIndex2];

					// The new top's HidePreviousView decides whether the view beneath it shows:
					// for [A, B, C] with C closed, B becomes visible and clickable, and A is
					// visible only if B was opened with hidePreviousView false.
					_previousViewInfo2.View.GetComponent<Canvas>().enabled = !_HidePreviousView;

				}

			}

		}

		// _closeView stays null for a layer that has no stack, so nothing is destroyed or notified
		// then.
		if(_closeView != null)
		{
			DestroyView(_closeView);

			if(_viewStack.Count > 0)
			{
				int _topViewIndex = _viewStack.Count - 1;
				//前面一个界面Controller
				WindowViewInfo _nextCurrentViewInfo = _viewStack[_topViewIndex];
				WindowViewController _windowViewController = GetWindowViewController(_nextCurrentViewInfo.View);

				//关闭了界面时触发
				_windowViewController.ViewIsUncovered(_closeViewInfo);

				//当前界面是否不透明,非透明界面完全覆盖前面一层的界面
				if(GetWindowViewController(_closeViewInfo.View).IsOpaque())
				{
					// The new top gets ViewDidAppear only if the closed view was opaque, since
					// only an opaque cover called ViewDidDisappear on it in ShowView.
					_windowViewController.ViewDidAppear(_closeViewInfo);
				}
			}
		}
	}

	/// <summary>
	/// Destroies the view.
	/// </summary>
	/// <param name="go">View.</param>
	private static void DestroyView(GameObject go)
	{
		// During play, Destroy removes the object at the end of the frame; outside play mode
		// DestroyImmediate is used instead.
		if(Application.isPlaying)
		{
			Destroy(go);
		}
		else
		{
			DestroyImmediate(go);
		}

        //唤醒界面操作，仅用于弹窗界面
		GameObject _PopupWindow = null;
		// Until a pop-up layer canvas exists, closing a view leaves input settings alone.
		if(windows.TryGetValue(PopUpWindowDistance,out _PopupWindow) && _PopupWindow != null)
		{
			Debug.Log(_PopupWindow.transform.childCount);
			// Input comes back once the pop-up stack is empty. A closed view has left the stack
			// already, though its deferred destroy still counts it as a child.
			if(GetTopView(PopUpWindowDistance) == null)
			{
				userInteractionEnabled(true);
			}
		}
	}

	/// <summary>
	/// Toggles input on every layer except the pop-up one through the CanvasGroup that
	/// CreateWindowCanvas adds.
	/// </summary>
	private static void userInteractionEnabled(bool enabled)
	{
		foreach(var layer in windows)
		{
			// A layer canvas destroyed with its scene is skipped; GetWindow makes it again.
			if(layer.Key != WindowManagerV2.PopUpWindowDistance && layer.Value != null)
			{
				layer.Value.GetComponent<CanvasGroup>().blocksRaycasts = enabled;
				layer.Value.GetComponent<CanvasGroup>().interactable = enabled;
			}

		}
	}

	/// <summary>
	/// 获取层级距离viewStacks顶部的View
	/// </summary>
	/// <returns>The top view.</returns>
	public static WindowViewInfo GetTopView(int distance = NormalWindowDistance)
	{
		// Returns null for an unknown layer or an empty stack, and DestroyView uses that null to
		// tell that all pop-ups are closed.
		WindowViewInfo _viewInfo = null;
		List<WindowViewInfo> _viewStack = null;
		if(viewStacks.TryGetValue(distance, out _viewStack))
		{
			if(_viewStack.Count > 0)
			{
				_viewInfo = _viewStack[_viewStack.Count - 1];
			}
		}
		return _viewInfo;
	}

	/// <summary>
	/// Searches from the top down and returns the highest matching index, or -1.
	/// </summary>
	public static int GetViewIndex(string name, int distance = NormalWindowDistance)
	{
		int _idx = -1;
		List<WindowViewInfo> _viewStack = null;
		if(viewStacks.TryGetValue(distance, out _viewStack))
		{
			if(_viewStack.Count == 0)
			{
				return _idx;
			}
			for(int i=_viewStack.Count - 1; i>=0; i--)
			{
				WindowViewInfo _viewInfo = _viewStack[i];
				if(_viewInfo.Name == name)
				{
					_idx = i;
					break;
				}
			}
		}
		return _idx;
	}

	/// <summary>
	/// 从视图管理堆栈中获得视图实例
	/// </summary>
	/// <returns>The view.</returns>
	/// <param name="viewName">View name.</param>
	public static GameObject GetView(string viewName, int distance = NormalWindowDistance)
	{
		GameObject _view = null;
		List<WindowViewInfo> _viewStack = null;
		if(viewStacks.TryGetValue(distance, out _viewStack))
		{
			// Searches from the bottom up, so with two views of one name it returns the lower one,
			// unlike GetViewIndex.
			foreach (WindowViewInfo info in _viewStack) 
			{

				if(viewName == info.Name)
				{
					_view = info.View;
					break;
				}
			}
		}
		return _view;
	}

	/// <summary>
	/// 获得窗口实例
	/// </summary>
	/// <returns>The window.</returns>
	/// <param name="distance">Distance.</param>
	public static GameObject GetWindow(int distance = NormalWindowDistance)
	{
		GameObject _window;
		if( !windows.TryGetValue(distance, out _window) )
		{
			_window 	= CreateWindowCanvas(distance);
			windows[distance] 	= _window;
		}
		// Unity's overloaded == makes a destroyed canvas compare equal to null, so a layer canvas
		// lost with its scene is rebuilt here.
		if( _window == null )
		{
			_window = CreateWindowCanvas(distance);
			windows[distance] 	= _window;
		}
		return _window;
	}

	/// <summary>
	/// 获得预制资源
	/// </summary>
	/// <returns>The prefab.</returns>
	/// <param name="name">Name.</param>
	private static GameObject GetPrefab(string name)
	{
		return AssetUtils.GetPrefabView(name, true);
	}

	/// <summary>
	/// Gets the window view controller.
	/// </summary>
	/// <returns>The window view controller.</returns>
	/// <param name="go">Go.</param>
	private static WindowViewController GetWindowViewController(GameObject go)
	{
		WindowViewController _controller = null;
		// Returns the first component that is a WindowViewController or a subclass of it, or null
		// if there is none.
		MonoBehaviour[] _scripts = go.GetComponents<MonoBehaviour>();
		if(_scripts == null)
		{
			return _controller;
		}
		for(int i=0; i<_scripts.Length; i++)
		{
			_controller = _scripts[i] as WindowViewController;
			if(_controller != null)
			{
				break;
			}
		}
		return _controller;
	}

	/// <summary>
	/// 创建画布
	/// </summary>
	/// <returns>The canvas.</returns>
	/// <param name="distance">窗口层级距离</param>
	private static GameObject CreateWindowCanvas(int distance)
	{
		GameObject canvasGO = new GameObject();
		if(distance == PopUpWindowDistance)
		{
			canvasGO.name = "Window(Pop)";
		}
		else if(distance == NormalWindowDistance)
		{
			canvasGO.name = "Window(Normal)";
		}
		else if(distance == BackgroundWindowDistance)
		{
			canvasGO.name = "Window(Background)";
		}
		else
		{
			canvasGO.name = "Window(" + distance + ")";
		}

		Canvas canvas = canvasGO.AddComponent<Canvas>();
		// Non-pop-up layers read Camera.main, so a main camera must exist; in overlay mode a key
		// of 10 gives order -10 and 100 gives -100.
		if(distance == PopUpWindowDistance)
		{
			canvas.renderMode	= RenderMode.ScreenSpaceOverlay;
			// Sorting orders are 16-bit, so this is the highest one.
			canvas.sortingOrder = short.MaxValue;
		}
		else if(Camera.main.orthographic) 
		{
			canvas.renderMode	= RenderMode.ScreenSpaceCamera;
			canvas.worldCamera 	= Camera.main;
			canvas.planeDistance = distance;
		} 
		else 
		{
			canvas.renderMode	= RenderMode.ScreenSpaceOverlay;
			// A higher order draws in front, so a farther layer gets a lower one.
			canvas.sortingOrder = -distance;
		}

		CanvasScaler canvasScaler 					= canvasGO.AddComponent<CanvasScaler>();
		canvasScaler.uiScaleMode 					= CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// ScaleWithScreenSize scales the layer from _designResolution, which defaults to 414 by
		// 736.
		canvasScaler.referenceResolution 			= _designResolution;

		canvasGO.AddComponent<GraphicRaycaster>();
		canvasGO.AddComponent<CanvasGroup>();	//用于禁用界面触屏作用

		return canvasGO;
	}

	/// <summary>
	/// 缓存窗口 windows[i] ，i为层级距离
	/// </summary>
	private static Dictionary<int, GameObject> windows = new Dictionary<int, GameObject>();

	/// <summary>
	/// Stack.Key：窗口层级距离
	/// Stack.Value：窗口层级距离下的堆栈，可以显示多个view
	/// </summary>
	private static Dictionary<int, List<WindowViewInfo>> viewStacks = new Dictionary<int, List<WindowViewInfo>>();

	/// <summary>
	/// 设计分辨率
	/// </summary>
	private static Vector2 _designResolution	= new Vector2(414, 736);
}
