using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameUIUtils
{
    /// <summary>
    /// 收集所有的GameObject
    /// 
    /// </summary>
    /// <returns>The all game object.</returns>
    /// <param name="_RootGameObject">_ root game object.</param>
    public static Dictionary<string, GameObject> CollectAllGameObjects(GameObject _RootGameObject)
	{
        Dictionary<string, GameObject> objectMap = new Dictionary<string, GameObject>();
        CollectAllGameObject(ref objectMap, _RootGameObject);
        return objectMap;

    }

    private static void CollectAllGameObject(ref Dictionary<string, GameObject> objectMap, GameObject _GameObject)
    {
        // A repeated name keeps the object visited last; the walk is depth-first, parent before
        // children, so a later descendant with the same name replaces an earlier one.
        if (objectMap.ContainsKey(_GameObject.name))
        {
            objectMap[_GameObject.name] = _GameObject;
        }
        else
        {
            objectMap.Add(_GameObject.name, _GameObject);
        }
            
        // The root itself is included under its own name, so the map is never empty for a non-null
        // root.
        for (int i = 0; i < _GameObject.transform.childCount; i++)
        {
            CollectAllGameObject(ref objectMap, _GameObject.transform.GetChild(i).gameObject);
        }
    }

	/// <summary>
	/// Adds the view by prefab.
	/// </summary>
	/// <returns>The view by prefab.</returns>
	/// <param name="_Prefab">_ prefab.</param>
	/// <param name="_UIRoot">_ UI root.</param>
	/// <param name="sibIdx"> index of child 0~n,-1 as last.</param>
	public static GameObject AddViewByPrefab(GameObject _Prefab, GameObject _UIRoot, int sibIdx = -1)
	{
		// A null prefab returns null before the root is touched; a null root with a real prefab is
		// not checked.
		if(_Prefab == null)
		{
			return null;
		}

		var parent = _UIRoot.transform;
		GameObject _go = GameObject.Instantiate(_Prefab, parent, false);
		// A negative index leaves the instance as the last child, which is where Instantiate puts
		// it.
		if(sibIdx >= 0)
		{
			_go.transform.SetSiblingIndex(sibIdx);
		}
		return _go;

	}
}
