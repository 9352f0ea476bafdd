using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// WindowManager
/// 
/// 用于管理界面
/// 
/// 通过设置Canvas的PlaneDistance来控制界面显示层
/// 
/// 思路：
/// 先根据层级距离创建Canvas作为父物体
/// 打开界面时，检查是否有已经打开的界面，以视图名称name为key
/// 
/// </summary>
public class WindowManager : MonoBehaviour 
{
	/// <summary>
	/// Distance is the layer key: pop-ups use -1 and get their own overlay canvas; other values
	/// become the plane distance or sorting order.
	/// </summary>
	public const int PopUpWindowDistance = -1;

	public const int NormalWindowDistance = 10;

	public const int BackgroundWindowDistance = 100;

	/// <summary>
	/// Sets the design resolution.
	/// </summary>
	/// <param name="resolution">Resolution.</param>
	public static void SetDesignResolution(Vector2 resolution) 
	{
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
	/// 显示弹窗视图
	/// </summary>
	/// <returns>The pop up window.</returns>
	/// <param name="viewName">View name.</param>
	public static GameObject ShowPopUpWindow(string viewName)
	{
		return ShowPopUpView(viewName);
	}

	/// <summary>
	/// 显示弹窗
	/// </summary>
	/// <param name="viewName">View name.</param>
	public static GameObject ShowPopUpView(string viewName)
	{
		// Input on every non-pop-up layer is turned off before the pop-up opens; DestroyView turns
		// it back on.
		userInteractionEnabled(false);
		return ShowView(viewName, PopUpWindowDistance);
	}

	/// <summary>
	/// 显示界面
	/// </summary>
	/// <returns>界面实例</returns>
	/// <param name="viewName">视图名称</param>
	/// <param name="distance">层级距离</param>
	public static GameObject ShowWindow(string viewName, int distance = NormalWindowDistance)
	{
		return ShowView(viewName, distance);
	}


	/// <summary>
	/// 显示界面
	/// </summary>
	/// <param name="viewName">View name.</param>
	/// <param name="distance">Distance.</param>
	public static GameObject ShowView(string viewName, int distance = NormalWindowDistance)
	{
		GameObject _view = null;
		//如果存在于已打开的视图集合中，则直接返回
		if( views.TryGetValue(viewName, out _view) )
		{
			Debug.Log(string.Format("[ShowWindow] 重复打开: {0}", viewName));
			// A cached entry whose object has been destroyed compares equal to null in Unity, so
			// it falls through and is rebuilt.
			if(_view != null)
			{
				return _view;
			}
		}

		// 1.创建不同层级的Window
		var windowGO = GetWindow(distance);

		// 2.获得要打开的窗口的预制实例
		var viewGO = GetPrefab(viewName);

		// 3.实例化一个视图
		_view = GameObject.Instantiate(viewGO, windowGO.transform, false);

		// 4.缓存视图
		views[viewName] 	= _view;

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
				CloseView(child.gameObject);

			}
		}
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	/// <param name="name">Name.</param>
	public static void CloseWindow(string name)
	{
		CloseView(name);
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	/// <param name="go">Go.</param>
	public static void CloseWindow(GameObject go)
	{
		CloseView(go);
	}

	/// <summary>
	/// 根据视图名称关闭界面
	/// </summary>
	/// <param name="name">Name.</param>
	public static void CloseView(string name)
	{
		if( null == name )
		{
			return;
		}

		GameObject _closeView = null;
		if( views.TryGetValue(name, out _closeView) )
		{
			views.Remove(name);
			DestroyView(_closeView);
		}
	}


	/// <summary>
	/// 根据界面实例关闭界面
	/// </summary>
	/// <param name="go">Go.</param>
	public static void CloseView(GameObject go)
	{
		if( null == go )
		{
			return;
		}

		// Removing from the dictionary while enumerating it is only allowed because the loop
		// breaks straight after.
		foreach(var item in views)
		{
			if(item.Value == go)
			{
				views.Remove(item.Key);
				DestroyView(item.Value);
				break;
			}
		}
	}

	/// <summary>
	/// Destroies the view.
	/// </summary>
	/// <param name="view">View.</param>
	private static void DestroyView(GameObject view)
	{
		// Destroy is deferred to the end of the frame, so the closed view is still counted as a
		// child just below.
		if(Application.isPlaying)
		{
			Destroy(view);
		}
		else
		{
			DestroyImmediate(view);
		}

		GameObject _PopupWindow = null;
		if(windows.TryGetValue(PopUpWindowDistance,out _PopupWindow) && _PopupWindow != null)
		{
			Debug.Log(_PopupWindow.transform.childCount);
			// Input comes back once no open view is left on the pop-up layer. A closed view has
			// left views already, though a deferred destroy still counts it as a child.
			if(!views.Values.Any(_view => _view != null && _view.transform.parent == _PopupWindow.transform))
			{
				userInteractionEnabled(true);
			}
		}
	}

	private static void userInteractionEnabled(bool enabled)
	{
		foreach(var layer in windows)
		{
			// A layer canvas destroyed with its scene is skipped; GetWindow makes it again.
			if(layer.Key != WindowManager.PopUpWindowDistance && layer.Value != null)
			{
				// Every layer other than the pop-up one needs the CanvasGroup that CreateCanvas
				// adds.
				layer.Value.GetComponent<CanvasGroup>().blocksRaycasts = enabled;
				layer.Value.GetComponent<CanvasGroup>().interactable = enabled;
			}

		}
	}

	/// <summary>
	/// 获得视图实例
	/// </summary>
	/// <returns>The view.</returns>
	/// <param name="viewName">View name.</param>
	public static GameObject GetView(string viewName)
	{
		GameObject _view = null;
		views.TryGetValue(viewName, out _view);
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
			_window 	= CreateCanvas(distance);
			windows[distance] 	= _window;
		}
		// A layer whose canvas was destroyed, for example on a scene change, is still in the cache
		// but compares equal to null, so it is rebuilt.
		if( _window == null )
		{
			_window = CreateCanvas(distance);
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
	/// 创建画布
	/// </summary>
	/// <returns>The canvas.</returns>
	/// <param name="distance">窗口层级距离</param>
	private static GameObject CreateCanvas(int distance)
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
		else
		{
			canvasGO.name = "Window(" + distance + ")";
		}

		Canvas canvas = canvasGO.AddComponent<Canvas>();
		if(distance == PopUpWindowDistance)
		{
			canvas.renderMode	= RenderMode.ScreenSpaceOverlay;
			// Pop-ups take the highest sorting order, 16-bit, so they draw above every other overlay layer.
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
		canvasScaler.referenceResolution 			= _designResolution;

		canvasGO.AddComponent<GraphicRaycaster>();
		// The CanvasGroup lets userInteractionEnabled block input on the whole layer.
		canvasGO.AddComponent<CanvasGroup>();	//用于禁用界面触屏作用

		return canvasGO;
	}

	/// <summary>
	/// 缓存窗口 windows[i] ，i为层级距离
	/// </summary>
	private static Dictionary<int, GameObject> windows = new Dictionary<int, GameObject>();

	/// <summary>
	/// 缓存视图
	/// </summary>
	private static Dictionary<string, GameObject> views = new Dictionary<string, GameObject>();

	/// <summary>
	/// 设计分辨率
	/// </summary>
	private static Vector2 _designResolution	= new Vector2(414, 736);
}
