/*
 * Scene-component singleton: Instance first looks for an existing T, returning the first found
 * when several exist. Only when none exists does it find or create a GameObject named after the
 * type, add T and keep it across scene loads.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T :MonoSingleton<T>
{
	protected static T instance;

	protected MonoSingleton () {}

	public static T Instance
	{
		get {
			if (MonoSingleton<T>.instance == null) {
				MonoSingleton<T>.instance = FindObjectOfType<T>();
				if (FindObjectsOfType<T>().Length > 1) {
					return MonoSingleton<T>.instance;
				}

				if (MonoSingleton<T>.instance == null) {
					string singletonName = typeof(T).Name;
					GameObject singletonObj = GameObject.Find(singletonName);
					if (singletonObj == null) {
						singletonObj = new GameObject(singletonName);
					}
					MonoSingleton<T>.instance = singletonObj.AddComponent<T>();
					DontDestroyOnLoad(singletonObj);
				}			
			}

			return MonoSingleton<T>.instance;
		}
	}
}
