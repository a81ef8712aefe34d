// Stand-in for the Unity engine: the player loop. Host is not a Unity type; it is how tests and
// the start drive the stand-in engine (Frame, ReleaseKey, Pause, QuitCalled, Reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        static readonly HostSynchronizationContext context = new HostSynchronizationContext();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<Tuple<Type, string, Type, bool>, MethodInfo> methods = new Dictionary<Tuple<Type, string, Type, bool>, MethodInfo>();
        static readonly object keyLock = new object();
        static HashSet<KeyCode> keysToRelease = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysReleased = new HashSet<KeyCode>();
        static volatile bool quitCalled;
        static bool inFrame;
        static int coroutinePass;
        static double lastFrameTime = Time.RealNow();

        /// <summary>
        /// Whether Application.Quit() has been called.
        /// </summary>
        public static bool QuitCalled
        {
            get { return quitCalled; }
        }

        /// <summary>
        /// Makes Input.GetKeyUp(key) true during the next frame only. May be called from any thread.
        /// </summary>
        public static void ReleaseKey(KeyCode key)
        {
            lock (keyLock)
            {
                keysToRelease.Add(key);
            }
        }

        /// <summary>
        /// Sends OnApplicationPause(paused) to the behaviours of active objects.
        /// </summary>
        public static void Pause(bool paused)
        {
            EnsureContext();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    MethodInfo method = FindMethod(behaviour.GetType(), "OnApplicationPause", paused, true);
                    if (method != null)
                    {
                        Invoke(behaviour, method, paused);
                    }
                }
            }
            FlushDestroys();
        }

        /// <summary>
        /// Runs one frame: time advances by the real time since the last frame (scaled by
        /// Time.timeScale), async operations of earlier frames complete, posted
        /// SynchronizationContext callbacks run, then Start of new behaviours, Update, coroutines,
        /// LateUpdate, OnGUI and end-of-frame coroutines. With Application.targetFrameRate above 0
        /// it then sleeps out the rest of the frame's time.
        /// </summary>
        public static void Frame()
        {
            EnsureContext();
            double frameStart = Time.RealNow();
            inFrame = true;
            try
            {
                Time.Advance(frameStart - lastFrameTime);
                lastFrameTime = frameStart;
                lock (keyLock)
                {
                    keysReleased = keysToRelease;
                    keysToRelease = new HashSet<KeyCode>();
                }
                CompleteOperations();
                FlushDestroys();
                context.RunPending();
                FlushDestroys();
                RunStarts();
                FlushDestroys();
                // Unlike Unity's frame, this loop sends no FixedUpdate and does no physics or
                // rendering. Only Start, Update, LateUpdate, OnGUI and the coroutine passes run.
                RunMessage("Update");
                FlushDestroys();
                RunCoroutines(false);
                FlushDestroys();
                RunMessage("LateUpdate");
                FlushDestroys();
                RunMessage("OnGUI");
                FlushDestroys();
                RunCoroutines(true);
                FlushDestroys();
            }
            finally
            {
                keysReleased = new HashSet<KeyCode>();
                inFrame = false;
            }
            int rate = Application.targetFrameRate;
            if (rate > 0)
            {
                double wait = frameStart + 1.0 / rate - Time.RealNow();
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                }
            }
        }

        /// <summary>
        /// Destroys every GameObject (OnDestroy runs) and clears the engine's state: coroutines,
        /// pending operations and callbacks, scenes, time, PlayerPrefs, keys, labels,
        /// targetFrameRate and the quit flag. Application.dataPath is kept.
        /// </summary>
        public static void Reset()
        {
            EnsureContext();
            DestroyRootObjects(false);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            operations.Clear();
            pendingDestroy.Clear();
            context.Clear();
            lock (keyLock)
            {
                keysToRelease.Clear();
                keysReleased = new HashSet<KeyCode>();
            }
            quitCalled = false;
            Time.ResetTime();
            lastFrameTime = Time.RealNow();
            SceneManagement.SceneManager.ResetScenes();
            PlayerPrefs.DeleteAll();
            GUI.ResetLabels();
            Application.targetFrameRate = -1;
        }

        /// <summary>
        /// Installs the engine's SynchronizationContext on the calling thread, the main thread:
        /// callbacks posted to it run in order at the next frame.
        /// </summary>
        internal static void EnsureContext()
        {
            if (SynchronizationContext.Current != context)
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        internal static void Quit()
        {
            quitCalled = true;
        }

        internal static bool IsKeyReleased(KeyCode key)
        {
            return keysReleased.Contains(key);
        }

        // ---- life cycle ----

        internal static void Awake(MonoBehaviour behaviour)
        {
            behaviour.awoken = true;
            CallMessage(behaviour, "Awake");
        }

        /// <summary>
        /// go has just become active in the hierarchy: Awake for the components of it and its
        /// active descendants that have not had it.
        /// </summary>
        internal static void Activated(GameObject go)
        {
            // Activation sends only Awake here. Unity also sends OnEnable to each enabled
            // behaviour right after its Awake.
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.awoken && go.activeInHierarchy)
                {
                    Awake(behaviour);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (!child.destroyed && child.gameObject.activeInHierarchy)
                {
                    Activated(child.gameObject);
                }
            }
        }

        /// <summary>
        /// go has just become inactive: the coroutines of it and its descendants stop.
        /// </summary>
        internal static void Deactivated(GameObject go)
        {
            // Deactivation here only stops coroutines. Unity also sends OnDisable to the
            // behaviours that were enabled.
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    StopCoroutines(behaviour, null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Deactivated(child.gameObject);
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started && behaviour.awoken && Runs(behaviour))
                {
                    behaviour.started = true;
                    CallMessage(behaviour, "Start");
                }
            }
        }

        static void RunMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && Runs(behaviour))
                {
                    CallMessage(behaviour, methodName);
                }
            }
        }

        static void CallMessage(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), methodName, null, false);
            if (method != null)
            {
                Invoke(behaviour, method);
            }
        }

        internal static void SendMessage(GameObject go, string methodName, object value)
        {
            if (go.destroyed || !go.activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null)
                {
                    continue;
                }
                MethodInfo method = FindMethod(behaviour.GetType(), methodName, value, true);
                if (method != null)
                {
                    received = true;
                    Invoke(behaviour, method, value);
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
            FlushDestroysOutsideFrame();
        }

        /// <summary>
        /// The method named methodName on the most derived class that declares it, public or not:
        /// with withValue, one taking a single parameter that accepts value, else one without
        /// parameters.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string methodName, object value, bool withValue)
        {
            Type valueType = value == null ? null : value.GetType();
            Tuple<Type, string, Type, bool> key = Tuple.Create(type, methodName, valueType, withValue);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                MethodInfo withoutParameters = null;
                foreach (MethodInfo method in t.GetMethods(flags))
                {
                    if (method.Name != methodName || method.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] parameters = method.GetParameters();
                    if (parameters.Length == 0)
                    {
                        withoutParameters = method;
                    }
                    else if (withValue && parameters.Length == 1 && Accepts(parameters[0].ParameterType, value))
                    {
                        found = method;
                        break;
                    }
                }
                if (found == null)
                {
                    found = withoutParameters;
                }
            }
            methods[key] = found;
            return found;
        }

        static bool Accepts(Type parameterType, object value)
        {
            return value == null ? !parameterType.IsValueType : parameterType.IsInstanceOfType(value);
        }

        /// <summary>
        /// Calls a script method; as the engine does, an exception it throws is logged and the
        /// loop goes on.
        /// </summary>
        static void Invoke(MonoBehaviour behaviour, MethodInfo method, object value = null)
        {
            object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        // ---- destruction ----

        /// <summary>
        /// Outside a frame an object is destroyed at once; during a frame Destroy waits until the
        /// current phase of the loop has finished.
        /// </summary>
        internal static void Destroy(Object obj, bool immediate)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed)
            {
                return;
            }
            // Unity's Destroy always waits until after the current Update loop. Here, a call made
            // between frames (from a test, say) destroys at once, and OnDestroy runs before
            // Destroy returns.
            if (!immediate && inFrame)
            {
                if (!pendingDestroy.Contains(obj))
                {
                    pendingDestroy.Add(obj);
                }
                return;
            }
            DestroyNow(obj);
        }

        static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        static void FlushDestroysOutsideFrame()
        {
            if (!inFrame)
            {
                FlushDestroys();
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component component = obj as Component;
            if (component != null)
            {
                DestroyComponent(component, true);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyComponent(Component component, bool detach)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                StopCoroutines(behaviour, null);
                if (behaviour.awoken)
                {
                    // Only OnDestroy is sent here. Unity sends OnDisable first to a behaviour that
                    // was enabled.
                    CallMessage(behaviour, "OnDestroy");
                }
                behaviours.Remove(behaviour);
            }
            if (detach)
            {
                component.gameObject.components.Remove(component);
            }
            component.destroyed = true;
        }

        /// <summary>
        /// OnDestroy for each component that had Awake, then the children, then the object leaves
        /// its parent.
        /// </summary>
        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            go.destroyed = true;
            foreach (Component component in go.components.ToArray())
            {
                if (!(component is Transform))
                {
                    DestroyComponent(component, false);
                }
            }
            Transform transform = go.transform;
            foreach (Transform child in transform.children.ToArray())
            {
                DestroyGameObject(child.gameObject);
            }
            if (!ReferenceEquals(transform.parentTransform, null))
            {
                transform.parentTransform.children.Remove(transform);
            }
            transform.destroyed = true;
            objects.Remove(go);
            pendingDestroy.Remove(go);
        }

        /// <summary>
        /// Destroys the live root objects; with keepDontDestroyOnLoad (a scene loaded in Single
        /// mode) not those kept by DontDestroyOnLoad.
        /// </summary>
        internal static void DestroyRootObjects(bool keepDontDestroyOnLoad)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.destroyed && ReferenceEquals(go.transform.parent, null) && !(keepDontDestroyOnLoad && go.dontDestroyOnLoad))
                {
                    DestroyGameObject(go);
                }
            }
        }

        // ---- coroutines and async operations ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new ArgumentNullException("routine");
            }
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(owner, routine, methodName);
            coroutines.Add(coroutine);
            Step(coroutine);
            FlushDestroysOutsideFrame();
            return coroutine;
        }

        /// <summary>
        /// Stops the owner's coroutines: those started by methodName, or (null) every one.
        /// </summary>
        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (ReferenceEquals(c.owner, owner) && (methodName == null || c.methodName == methodName))
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
            }
        }

        /// <summary>
        /// Runs the coroutine until it yields something to wait for or ends. A yielded IEnumerator
        /// runs as a sub-coroutine; the parent resumes when it ends.
        /// </summary>
        static void Step(Coroutine coroutine)
        {
            coroutine.pass = coroutinePass;
            while (!coroutine.done)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    Finish(coroutine);
                    return;
                }
                if (coroutine.done)
                {
                    return;
                }
                if (!more)
                {
                    coroutine.stack.Pop();
                    if (coroutine.stack.Count == 0)
                    {
                        Finish(coroutine);
                        return;
                    }
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.waitCoroutine = yielded as Coroutine;
                coroutine.waitOperation = yielded as AsyncOperation;
                coroutine.waitEndOfFrame = yielded is WaitForEndOfFrame;
                coroutine.waitFrame = Time.frameCount;
                coroutine.waitUntil = yielded is WaitForSeconds ? Time.timeValue + ((WaitForSeconds)yielded).seconds : -1;
                if (coroutine.waitCoroutine != null && coroutine.waitCoroutine.done)
                {
                    continue;
                }
                return;
            }
        }

        static void Finish(Coroutine coroutine)
        {
            coroutine.done = true;
            coroutines.Remove(coroutine);
            foreach (Coroutine waiting in coroutines.ToArray())
            {
                if (ReferenceEquals(waiting.waitCoroutine, coroutine) && !waiting.done)
                {
                    Step(waiting);
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            coroutinePass++;
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.done || coroutine.pass == coroutinePass)
                {
                    continue;
                }
                bool ready;
                if (endOfFrame || coroutine.waitEndOfFrame)
                {
                    ready = endOfFrame && coroutine.waitEndOfFrame;
                }
                else if (coroutine.waitCoroutine != null)
                {
                    ready = coroutine.waitCoroutine.done;
                }
                else if (coroutine.waitOperation != null)
                {
                    ready = coroutine.waitOperation.isDone;
                }
                else if (coroutine.waitUntil >= 0)
                {
                    ready = Time.timeValue >= coroutine.waitUntil;
                }
                else
                {
                    ready = Time.frameCount > coroutine.waitFrame;
                }
                if (ready)
                {
                    Step(coroutine);
                }
            }
        }

        /// <summary>
        /// An operation started now completes at the start of the next frame.
        /// </summary>
        internal static void AddOperation(AsyncOperation operation)
        {
            operation.startFrame = Time.frameCount;
            operations.Add(operation);
        }

        static void CompleteOperations()
        {
            foreach (AsyncOperation operation in operations.ToArray())
            {
                // Any operation finishes on the first frame after the one it started in, whatever
                // work it stands for. In Unity an operation is done only when its work is, which
                // can take many frames.
                if (operation.startFrame < Time.frameCount)
                {
                    operations.Remove(operation);
                    try
                    {
                        operation.Complete();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The main thread's SynchronizationContext: posted callbacks run in order at the next frame.
    /// </summary>
    sealed class HostSynchronizationContext : SynchronizationContext
    {
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();

        /// <summary>
        /// Only Post queues. Send keeps the base SynchronizationContext behaviour and runs the
        /// callback at once on the calling thread, whereas Unity's context passes a Send made on
        /// another thread to the main thread and waits.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            lock (queue)
            {
                queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs the callbacks posted before this call; those they post wait for the next frame.
        /// </summary>
        internal void RunPending()
        {
            int count;
            lock (queue)
            {
                count = queue.Count;
            }
            for (int i = 0; i < count; i++)
            {
                KeyValuePair<SendOrPostCallback, object> item;
                lock (queue)
                {
                    item = queue.Dequeue();
                }
                try
                {
                    item.Key(item.Value);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }

        internal void Clear()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }
    }
}
