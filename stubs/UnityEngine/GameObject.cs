// Stand-in for Unity's UnityEngine.GameObject: components, activation and look-up by name or path.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool selfActive = true;
        /// <summary>Set on the trees that Resources builds: assets are never in the scene.</summary>
        internal bool isAsset;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every object built here starts with a RectTransform, unlike Unity, where a new
            // GameObject gets a plain Transform and only UI objects carry a RectTransform.
            components.Add(new RectTransform { gameObject = this });
            Engine.Register(this);
            Engine.RefreshActive(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return selfActive; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!selfActive || destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null ? !isAsset : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            selfActive = value;
            Engine.RefreshActive(this);
        }

        internal void SetActiveWithoutNotify(bool value) { selfActive = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = AddComponentWithoutNotify(type);
            Engine.RefreshActive(this);
            return component;
        }

        internal Component AddComponentWithoutNotify(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Engine.RegisterComponent(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeSelf)
            {
                return;
            }
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>Finds an active object by name, or by a path from a root ("a/b/c").</summary>
        public static GameObject Find(string name)
        {
            // A leading slash is simply dropped, so "/a" finds an active object named a at any
            // depth, unlike Unity, where a leading slash limits the search to root objects.
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            if (slash < 0)
            {
                return Engine.Objects.FirstOrDefault(o => o.name == path && o.activeInHierarchy);
            }
            foreach (var root in Engine.Objects.Where(o => o.transform.parent == null && o.name == path.Substring(0, slash)))
            {
                Transform found = root.transform.Find(path.Substring(slash + 1));
                if (found != null && found.gameObject.activeInHierarchy)
                {
                    return found.gameObject;
                }
            }
            return null;
        }
    }
}
