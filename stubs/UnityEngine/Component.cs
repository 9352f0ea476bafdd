// Stand-in for Unity's Component, Behaviour and MonoBehaviour: lifecycle messages and coroutines run by Engine.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each component reaches its GameObject through owner and forwards name and component lookups
    /// to it. Behaviour's enabled setter asks Engine for OnEnable or OnDisable. MonoBehaviour runs
    /// coroutines and Invoke on Engine's simulated frames, matching Invoke and CancelInvoke by an
    /// "Invoke " name prefix.
    /// </summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        public Transform transform { get { return owner.transform; } }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (owner != null)
                    {
                        Engine.RefreshEnabled(this);
                    }
                }
            }
        }

        internal void SetEnabledWithoutNotify(bool value) { isEnabled = value; }

        public bool isActiveAndEnabled { get { return isEnabled && owner.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enableDelivered;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.StartCoroutine(coroutine);
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = Engine.FindMessage(GetType(), methodName);
            var coroutine = StartCoroutine((IEnumerator)method.Invoke(this, null));
            coroutine.methodName = methodName;
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
            {
                routine.Stop();
            }
        }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

        public void Invoke(string methodName, float time)
        {
            MethodInfo method = Engine.FindMessage(GetType(), methodName);
            StartCoroutine(InvokeLater(method, time)).methodName = "Invoke " + methodName;
        }

        public void CancelInvoke(string methodName) { Engine.StopCoroutines(this, "Invoke " + methodName); }

        IEnumerator InvokeLater(MethodInfo method, float time)
        {
            yield return new WaitForSeconds(time);
            method.Invoke(this, null);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, whereas Unity's HeaderAttribute keeps it in its header
        /// field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
