/*
 * Sends the fire hose requests through GiftUnityNetwork.HttpTransport and converts that
 * transport's errors into this namespace's NetworkError. It also holds a MonoBehaviour singleton
 * base and extensions that turn a body into a salted MD5 access key in a URI query.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using BestHTTP.JSON;
using BestHTTP.Caching;
using BestHTTP.Extensions;
using UnityEngine;

namespace GiftFireHoseNetwork 
{
    /// <summary>
    /// The Instance getter creates its object lazily. It first looks for an existing component of
    /// type T. If it finds none, it reuses a GameObject named after the type or creates one, adds T
    /// to it and marks it DontDestroyOnLoad so it survives scene loads.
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

                    // When more than one copy exists, the first one found is kept as the instance,
                    // and no new object is made.
                    if (FindObjectsOfType<T>().Length > 1)
                    {
                        return instance;
                    }

                    if (instance == null)
                    {
                        string goName = typeof(T).Name;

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


    /// <summary>
    /// Sends the reports over the HTTP code it shares with GiftUnityNetwork.NetworkManager.
    /// Callbacks run on the main loop.
    /// </summary>
    public class GiftFireHoseNetworkManager : Singleton<GiftFireHoseNetworkManager>
    {
        /// <summary>
        /// A single static header set is shared by every request, so GETs also declare a JSON
        /// content type.
        /// </summary>
        private static readonly Dictionary<string, string> headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };

        /// <summary>
        /// Returns the request id.
        /// </summary>
        public string Post(Uri uri, string body, OnSuccess onSuccess, OnFail onFail)
        {
            return GiftUnityNetwork.HttpTransport.Send(GiftFireHoseConst.POST, uri, body, headers, result => onSuccess(result), error => onFail(convert(error)));
        }

        /// <summary>
        /// Returns the request id.
        /// </summary>
        public string Get(Uri uri, OnSuccess onSuccess, OnFail onFail)
        {
            return GiftUnityNetwork.HttpTransport.Send("GET", uri, null, headers, result => onSuccess(result), error => onFail(convert(error)));
        }

        private static NetworkError convert(GiftUnityNetwork.NetworkError error)
        {
            // The state is cast by number, so the two ErrorState enums must keep matching numeric
            // values.
            return new NetworkError { state = (ErrorState)error.state, code = error.code, message = error.message };
        }
    }


    public static class GiftFireHoseNetworkExtensions
    {
        public static UriBuilder Encrpt(this UriBuilder builder, string body)
        {
            // Setting Query replaces any query that was already on the builder.
            builder.Query = "accesskey=" + MD5EncrptWithSand(body);
            return builder;
        }

        public static string MD5EncrptWithSand(this string body)
        {
            // Hashes the fixed salt first, appends that hash to the body, and then hashes the
            // result again.
            return  (body + "ACCESS_KEY_SALT_PLACEHOLDER".CalculateMD5Hash()).CalculateMD5Hash();
        }

    }

}
