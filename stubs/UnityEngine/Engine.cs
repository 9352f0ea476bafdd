// Stand-in for Unity's player loop: the scene's objects, lifecycle messages, frames on simulated time (1/60 s each),
// coroutines and deferred destruction. The player (stubs/Player) and the tests run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Drives a simulated scene: Register and RegisterComponent collect objects and behaviours, and
    /// RefreshActive and RefreshEnabled deliver Awake, OnEnable and OnDisable as activity changes,
    /// held back while Suspend is in effect. Each RunFrame advances fixed time, runs posted work,
    /// then sends Start, Update, steps coroutines, raises LateUpdate, sends OnGUI, steps
    /// end-of-frame coroutines and finishes due destructions, in that order. Unlike Unity, frames
    /// advance only when called, never from a real clock.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static int suspended;

        /// <summary>Runs once a frame after Update and the coroutines (DOTween's tweens hook in here).</summary>
        public static event Action LateUpdate;

        /// <summary>Loads a scene by name for Application.LoadLevel; false when the scene is unknown.</summary>
        public static Func<string, bool> SceneLoader;

        public static string ActiveSceneName = "";

        /// <summary>The root objects of the scene, in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return Objects.Where(o => !o.isAsset && o.transform.parent == null).ToList(); }
        }

        internal static void Register(GameObject go) { Objects.Add(go); }

        internal static void RegisterComponent(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviours.Add(behaviour);
            }
        }

        /// <summary>Holds back Awake/OnEnable while a tree is being built (Instantiate, the prefab loader).</summary>
        internal static void Suspend() { suspended++; }

        internal static void Resume() { suspended--; }

        /// <summary>Delivers Awake/OnEnable or OnDisable to a subtree whose activity may have changed.</summary>
        internal static void RefreshActive(GameObject go)
        {
            if (suspended > 0 || go.destroyed)
            {
                return;
            }
            bool active = go.activeInHierarchy;
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active)
                {
                    Activate(behaviour);
                }
                else
                {
                    Deactivate(behaviour, true);
                }
            }
            foreach (Transform child in go.transform)
            {
                RefreshActive(child.gameObject);
            }
        }

        internal static void RefreshEnabled(Behaviour behaviour)
        {
            var mono = behaviour as MonoBehaviour;
            if (mono == null || suspended > 0 || !mono.gameObject.activeInHierarchy)
            {
                return;
            }
            if (mono.enabled)
            {
                Activate(mono);
            }
            else
            {
                Deactivate(mono, false);
            }
        }

        static void Activate(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.enableDelivered && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.enableDelivered = true;
                Send(behaviour, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour behaviour, bool objectInactive)
        {
            if (objectInactive)
            {
                StopCoroutines(behaviour, null);
            }
            if (behaviour.enableDelivered)
            {
                behaviour.enableDelivered = false;
                Send(behaviour, "OnDisable");
            }
        }

        internal static MethodInfo FindMessage(Type type, string name)
        {
            MethodInfo method;
            var key = new KeyValuePair<Type, string>(type, name);
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                messages[key] = method;
            }
            return method;
        }

        /// <summary>Calls a message such as Awake or Update if the behaviour has it; an IEnumerator Start runs as a coroutine.</summary>
        public static void Send(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = FindMessage(behaviour.GetType(), name);
            if (method == null)
            {
                return;
            }
            try
            {
                object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator)
                {
                    behaviour.StartCoroutine((IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Sends a message (such as OnApplicationPause) to every active behaviour.</summary>
        public static void Broadcast(string name, params object[] args)
        {
            foreach (var behaviour in Live())
            {
                Send(behaviour, name, args);
            }
        }

        static List<MonoBehaviour> Live()
        {
            return behaviours.Where(b => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy).ToList();
        }

        internal static void StartCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
            coroutine.Step();
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (var coroutine in coroutines.Where(c => c.owner == (object)owner && (methodName == null || c.methodName == methodName)))
            {
                coroutine.Stop();
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                RunFrame();
            }
        }

        /// <summary>Runs the frames that fill the given simulated seconds.</summary>
        public static void RunSeconds(float seconds) { RunFrames(Mathf.Max(1, (int)Math.Ceiling(seconds / FrameTime - 0.001f))); }

        public static void RunFrame()
        {
            Time.Advance(FrameTime);
            MainThreadContext.RunPosted();
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Live().Where(b => b.started))
            {
                Send(behaviour, "Update");
            }
            StepCoroutines(false);
            if (LateUpdate != null)
            {
                LateUpdate();
            }
            foreach (var behaviour in Live().Where(b => b.started))
            {
                // OnGUI is sent once per frame here, whereas Unity sends it for each GUI event, at
                // least a layout and a repaint pass.
                Send(behaviour, "OnGUI");
            }
            GUI.EndFrame();
            StepCoroutines(true);
            foreach (var pending in pendingDestroys.Where(p => p.Value <= Time.time).ToList())
            {
                pendingDestroys.Remove(pending);
                DestroyNow(pending.Key);
            }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.Ready(endOfFrame))
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            var go = obj as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform)
                {
                    DestroyNow(child.gameObject);
                }
                foreach (var component in go.components.ToList())
                {
                    DestroyComponent(component);
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                go.destroyed = true;
                Objects.Remove(go);
                return;
            }
            var comp = obj as Component;
            if (comp != null)
            {
                DestroyComponent(comp);
                comp.gameObject.components.Remove(comp);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Deactivate(behaviour, true);
                if (behaviour.awoken)
                {
                    Send(behaviour, "OnDestroy");
                }
                behaviours.Remove(behaviour);
            }
            component.destroyed = true;
        }

        /// <summary>Destroys every object and resets time: a new, empty scene (for tests).</summary>
        public static void Reset()
        {
            foreach (var go in Objects.Where(o => o.transform.parent == null).ToList())
            {
                DestroyNow(go);
            }
            Objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            Time.Reset();
        }
    }

    /// <summary>
    /// The main thread's SynchronizationContext, as Unity has one: work posted from other threads runs at the start
    /// of the next frame. While operations that were announced (OperationStarted) are still out, such as a request
    /// in flight, the frame waits for them: their real time takes no simulated time.
    /// </summary>
    sealed class MainThreadContext : SynchronizationContext
    {
        static readonly MainThreadContext instance = new MainThreadContext();
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();
        int pending;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (posted)
            {
                posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
                Monitor.PulseAll(posted);
            }
        }

        public override void OperationStarted() { Interlocked.Increment(ref pending); }

        public override void OperationCompleted() { Interlocked.Decrement(ref pending); }

        internal static void RunPosted()
        {
            SetSynchronizationContext(instance);
            while (true)
            {
                KeyValuePair<SendOrPostCallback, object> work;
                lock (instance.posted)
                {
                    while (instance.posted.Count == 0)
                    {
                        // Unlike Unity's context, which never blocks, an empty queue makes the
                        // frame wait here while OperationStarted calls are unmatched. It gives up
                        // after 30 s pass with nothing posted.
                        if (instance.pending == 0 || !Monitor.Wait(instance.posted, 30000))
                        {
                            return;
                        }
                    }
                    work = instance.posted.Dequeue();
                }
                try
                {
                    work.Key(work.Value);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    public static class Time
    {
        static float scale = 1f;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            // deltaTime is always FrameTime times timeScale, for example 1/60 × 0.5 ≈ 0.0083 s,
            // whereas Unity measures the real length of each frame.
            deltaTime = dt * scale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = 0;
            frameCount = 0;
            scale = 1f;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction { }

    /// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run inside) and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal string methodName;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        float resumeTime;
        bool waitEndOfFrame;
        Coroutine waitFor;
        int startedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Stop() { done = true; }

        internal bool Ready(bool endOfFrame)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                done = true;
                return false;
            }
            if (waitEndOfFrame)
            {
                return endOfFrame;
            }
            if (endOfFrame || startedFrame == Time.frameCount)
            {
                return false;
            }
            return (waitFor == null || waitFor.done) && Time.time >= resumeTime;
        }

        internal void Step()
        {
            waitEndOfFrame = false;
            waitFor = null;
            resumeTime = 0;
            startedFrame = Time.frameCount;
            while (!done && stack.Count > 0)
            {
                bool moved;
                try
                {
                    moved = stack.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    done = true;
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object current = stack.Peek().Current;
                if (current is IEnumerator)
                {
                    stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds)
                {
                    resumeTime = Time.time + ((WaitForSeconds)current).seconds;
                }
                else if (current is WaitForEndOfFrame)
                {
                    waitEndOfFrame = true;
                }
                else if (current is Coroutine)
                {
                    waitFor = (Coroutine)current;
                }
                // Any other yielded value, including null and an AsyncOperation, resumes on the
                // next frame, whereas Unity waits for an AsyncOperation to finish.
                return;
            }
            done = true;
        }
    }
}
