// Stand-in for Unity's UnityEngine.Object: Unity's null semantics, Instantiate, Destroy and the object look-ups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextInstanceId;
        readonly int instanceId = ++nextInstanceId;
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID() { return instanceId; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && IsNull(this); }

        public override int GetHashCode() { return instanceId; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null, false); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent, false); }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }

        public static Object Instantiate(Object original) { return Instantiate(original, null, false); }

        public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }

        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            // Only GameObjects and their components can be copied in this stub, unlike Unity,
            // which also instantiates other objects such as ScriptableObjects.
            GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
            if (source == null)
            {
                throw new ArgumentException("Only GameObjects and components can be instantiated here.");
            }
            var map = new Dictionary<Object, Object>();
            Engine.Suspend();
            GameObject copy;
            try
            {
                copy = Cloner.CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                if (parent != null)
                {
                    copy.transform.SetParent(parent, worldPositionStays);
                }
            }
            finally
            {
                Engine.Resume();
            }
            Engine.RefreshActive(copy);
            return map[original];
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                Engine.ScheduleDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which keeps the object's root alive when a new
        /// scene is loaded.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                if (go is T)
                {
                    found.Add((T)(Object)go);
                }
                found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }
    }

    /// <summary>
    /// Copies a GameObject tree as Unity's Instantiate does: serialized fields only (public or [SerializeField],
    /// of serializable types), with references inside the tree pointed at the copies.
    /// </summary>
    static class Cloner
    {
        public static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyObjects(source, null, map, pairs);
            foreach (var pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
            }
            return copy;
        }

        static GameObject CopyObjects(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var copy = new GameObject(source.name);
            copy.SetActiveWithoutNotify(source.activeSelf);
            map[source] = copy;
            foreach (var component in source.components)
            {
                Component target = component is Transform ? copy.transform : copy.AddComponentWithoutNotify(component.GetType());
                if (component is Behaviour)
                {
                    ((Behaviour)target).SetEnabledWithoutNotify(((Behaviour)component).enabled);
                }
                map[component] = target;
                pairs.Add(new KeyValuePair<Component, Component>(component, target));
            }
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            foreach (Transform child in source.transform)
            {
                CopyObjects(child.gameObject, copy.transform, map, pairs);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field))
                    {
                        field.SetValue(to, CloneValue(field.GetValue(from), map));
                    }
                }
            }
        }

        internal static bool IsSerialized(FieldInfo field)
        {
            if (field.IsNotSerialized || field.IsInitOnly || field.IsLiteral)
            {
                return false;
            }
            if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return IsSerializableType(field.FieldType);
        }

        static bool IsSerializableType(Type type)
        {
            if (type.IsArray)
            {
                return IsSerializableType(type.GetElementType());
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(type.GetGenericArguments()[0]);
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(type) || type.IsGenericType || type.IsInterface || type.IsAbstract)
            {
                return false;
            }
            // Any struct passes here, unlike Unity, which serializes a custom struct only when it
            // is marked [Serializable], so such a field is carried over by Instantiate in this
            // stub but reset in Unity.
            return type.IsValueType || type.IsSerializable;
        }

        static object CloneValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
            {
                return value;
            }
            var unityObject = value as Object;
            if ((object)unityObject != null)
            {
                Object mapped;
                return map.TryGetValue(unityObject, out mapped) ? mapped : unityObject;
            }
            var array = value as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            var list = value as IList;
            if (list != null)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                {
                    copy.Add(CloneValue(item, map));
                }
                return copy;
            }
            if (value.GetType().IsValueType)
            {
                return value;
            }
            var clone = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, clone, value.GetType(), map);
            return clone;
        }
    }
}
