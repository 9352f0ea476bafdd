/*
 * Lazy per-type instance shared by all callers: the first Instance read creates T under a lock,
 * and later reads return that same object.
 */
using UnityEngine;

namespace GiftUnityNetwork.Utils
{
	public class Singleton<T> where T:new()
	{
		private static object _lock = new object();
		private static T _instance = default(T);

		public virtual void OnStart(){}

		public static T Instance
		{
			get
			{
				lock (_lock)
				{
					if (null != _instance)
						return _instance;

					_instance = new T();

					return _instance;
				}
			}
		}

	}
}
