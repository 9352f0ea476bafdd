/*
 * Works around JsonUtility's lack of support for top-level JSON arrays by wrapping the array in an
 * object with a single list field.
 */
using UnityEngine;
using BestHTTP;
using BestHTTP.Caching;
using System;
using System.Collections.Generic;

namespace GiftFireHoseNetwork
{
    public class JsonHelper
    {
        public static List<T> jsonToList<T>(string json)
        {
            // For example, "[1,2]" becomes { "list": [1,2]}, which JsonUtility can map onto
            // Wrapper.
            string newJson = "{ \"list\": " + json + "}";
            Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(newJson);
            return wrapper.list;
        }

        public static string listToJson<T>(List<T> list)
        {
            Wrapper<T> wrapper = new Wrapper<T>();
            wrapper.list = list;
            string json = JsonUtility.ToJson(wrapper);

            // The serializer produces {"list":[1,2]}. Cutting after the first colon and before the
            // last brace leaves [1,2].
            int charPos = json.IndexOf(":");
            json = json.Substring(charPos + 1);

            charPos = json.LastIndexOf('}');
            json = json.Substring(0, charPos);
            return json;
        }

        /// <summary>
        /// Without Serializable, JsonUtility would not serialize the generic wrapper.
        /// </summary>
        [Serializable]
        private class Wrapper<T>
        {
            public List<T> list;
        }
    }
}
