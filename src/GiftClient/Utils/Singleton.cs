/*
 * Generic base that creates one T for each type argument, lazily on the first Instance read,
 * inside a lock.
 */
namespace GiftClient.Utils
{
	public class Singleton<T> where T : new()
	{
		public Singleton()
		{
		}
		
		/// <summary>
		/// Empty hook, and Instance never calls it.
		/// </summary>
		public virtual void OnStart(){}

		private static object _lock = new object();
		private static T _instance = default(T);

        /// <summary>
        /// Separate static fields exist for each T, so Singleton&lt;A&gt; and Singleton&lt;B&gt;
        /// keep separate instances. Calling the public constructor directly bypasses this cache.
        /// </summary>
        public static T Instance
        {
			get{
				lock(_lock){
					if (_instance != null)
	                {
						return _instance;
	                }
					else{
						T theInstance = new T();
						_instance = theInstance;
						return theInstance;
					}
				}
            }
        }

	}
}
