/*
 * Gives a lazily created, lock-guarded shared instance of T. T only needs a public parameterless
 * constructor, and OnStart is never called here.
 */
using UnityEngine;

namespace GiftFireHoseNetwork.Utils
{
    public class GiftFireHoseSingleton<T> where T : new() 
    {

        public GiftFireHoseSingleton()
        {

        }

        public virtual void OnStart()
        { 
        
        }

        public static T Instance
        {
            get
            {
                // The lock makes sure that concurrent first calls create only one instance.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }
                    return _instance;
                }
            }
        }

        private static object _lock = new object();

        private static T _instance = default(T);
    }
}
