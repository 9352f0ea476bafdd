// Stand-in for Unity's JsonUtility: public and [SerializeField] fields only, missing keys left at their defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using LitJson;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            // Fields are not filtered by type or by readonly in this stub, unlike Unity, which
            // skips readonly fields and fields of types it cannot serialize, such as a Dictionary.
            return type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)));
        }

        public static string ToJson(object obj)
        {
            var sb = new StringBuilder();
            Write(obj, sb);
            return sb.ToString();
        }

        static void Write(object value, StringBuilder sb)
        {
            if (value == null)
            {
                sb.Append("null");
            }
            else if (value is string)
            {
                sb.Append(new JsonData(value.ToString()).ToJson());
            }
            else if (value is bool)
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (value is Enum)
            {
                sb.Append(System.Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            }
            else if (value is IConvertible)
            {
                sb.Append(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IList)
            {
                // A list or array passed straight to ToJson is written as a JSON array here,
                // whereas Unity's ToJson does not serialize a top-level array and gives "{}" for
                // one.
                sb.Append('[');
                bool first = true;
                foreach (object item in (IList)value)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(item, sb);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append('{');
                bool first = true;
                foreach (FieldInfo field in Fields(value.GetType()))
                {
                    if (!first) sb.Append(',');
                    first = false;
                    sb.Append(new JsonData(field.Name).ToJson()).Append(':');
                    Write(field.GetValue(value), sb);
                }
                sb.Append('}');
            }
        }

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json))
            {
                throw new ArgumentException("JSON parse error: the text is empty.");
            }
            return Read(JsonMapper.ToObject(json), type);
        }

        static object Read(JsonData data, Type type)
        {
            if (data == null)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type == typeof(string)) return data.IsString ? (string)data : data.ToJson();
            if (type == typeof(bool)) return data.IsBoolean ? (bool)data : false;
            if (type.IsEnum) return Enum.ToObject(type, (int)Number(data));
            if (type.IsPrimitive) return System.Convert.ChangeType(Number(data), type, CultureInfo.InvariantCulture);
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                if (data.IsArray)
                {
                    foreach (JsonData item in data)
                    {
                        list.Add(Read(item, element));
                    }
                }
                if (!type.IsArray)
                {
                    return list;
                }
                var array = Array.CreateInstance(element, list.Count);
                list.CopyTo(array, 0);
                return array;
            }
            object result = Activator.CreateInstance(type, true);
            if (data.IsObject)
            {
                foreach (FieldInfo field in Fields(type))
                {
                    if (data.Keys.Contains(field.Name))
                    {
                        field.SetValue(result, Read(data[field.Name], field.FieldType));
                    }
                }
            }
            return result;
        }

        static double Number(JsonData data)
        {
            if (data.IsDouble) return (double)data;
            if (data.IsLong) return (long)data;
            if (data.IsInt) return (int)data;
            if (data.IsString) return double.Parse((string)data, CultureInfo.InvariantCulture);
            return 0;
        }
    }
}
