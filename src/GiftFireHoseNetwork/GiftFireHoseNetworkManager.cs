using System;
using BestHTTP;
using BestHTTP.JSON;
using BestHTTP.Caching;
using BestHTTP.Extensions;
using UnityEngine;

namespace GiftFireHoseNetwork 
{
    /// <summary>
    /// Uses a T already in the scene, otherwise creates a GameObject named after T that survives
    /// scene loads.
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        protected static T instance;
        protected MonoSingleton() {}

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();

                    // With more than one T in the scene, the first one found is cached and
                    // returned, and no object is created.
                    if (FindObjectsOfType<T>().Length > 1)
                    {
                        return instance;
                    }

                    if (instance == null)
                    {
                        string goName = typeof(T).Name;

                        // A GameObject already named after T is reused before a new one is made.
                        GameObject go = GameObject.Find(goName);
                        if (go == null)
                        {
                            go = new GameObject(goName);
                        }

                        instance = go.AddComponent<T>();
                        DontDestroyOnLoad(go);
                    }
                }
                return instance;
            }
        }
    }


    public static class GiftFireHoseNetworkExtensions
    {
        public static UriBuilder Encrpt(this UriBuilder builder, string body)
        {
            // Replaces any query already on the builder.
            builder.Query = "accesskey=" + MD5EncrptWithSand(body);
            return builder;
        }

        public static string MD5EncrptWithSand(this string body)
        {
            // The salt is hashed first, appended to the body, and the combined string is hashed
            // again.
            return  (body + "ACCESS_KEY_SALT_PLACEHOLDER".CalculateMD5Hash()).CalculateMD5Hash();
        }

    }

}
