/*
 * Global-namespace lazy singleton: the first Instance read creates one T under a lock, and every
 * later read returns that same object.
 */
using UnityEngine;

public class Singleton<T> where T : new()
{
    private static readonly object _lock = new object();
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
