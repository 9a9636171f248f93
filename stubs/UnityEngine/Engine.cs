// Stand-in for the Unity engine: the player loop, scenes and assets, driven by a host (the stand-in's own addition).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs what the Unity player would: frames, lifecycle calls, invokes, coroutines, destroys and
    /// scene loads. The host registers scenes and prefabs, presses keys and buttons, and steps frames.
    /// </summary>
    public static class Engine
    {
        private const double Epsilon = 1e-5;

        internal static int s_AssetDepth;

        private static readonly List<GameObject> s_Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly List<List<MonoBehaviour>> s_DeferStack = new List<List<MonoBehaviour>>();
        private static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        private static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<string, Func<GameObject>> s_Prefabs = new Dictionary<string, Func<GameObject>>();
        private static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        private static string s_PendingScene;
        private static bool s_InFrame;
        private static long s_InvokeSeq;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; set; }

        /// <summary>Raised by Reset before anything is cleared, so packages drop their own state.</summary>
        public static event Action Resetting;

        /// <summary>Raised once a frame after coroutines and invokes, before LateUpdate.</summary>
        public static event Action Ticked;

        // ---- host hooks ----

        /// <summary>SceneManager.LoadScene / Application.LoadLevel of that name runs the builder.</summary>
        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        /// <summary>Resources.Load(path) builds the prefab once, as an asset (out of the scene).</summary>
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            s_Prefabs[path] = build;
        }

        /// <summary>Input.GetKeyDown(key) is true during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.s_Pending.Add(key);
        }

        /// <summary>GUILayout.Button(label) answers true in the next frame's OnGUI.</summary>
        public static void PressButton(string label)
        {
            GUILayout.s_Pending.Add(label);
        }

        /// <summary>Input.GetAxis(name) answers this value until changed.</summary>
        public static void SetAxis(string name, float value)
        {
            Input.s_Axes[name] = value;
        }

        /// <summary>Runs one frame of the given unscaled length.</summary>
        public static void Frame(float seconds = 1f / 30)
        {
            if (s_InFrame)
            {
                throw new InvalidOperationException("Engine.Frame called from inside a frame.");
            }
            s_InFrame = true;
            try
            {
                Time.Advance(seconds);
                Input.Latch();
                RunStarts();
                if (Time.timeScale > 0f)
                {
                    Time.s_InFixedUpdate = true;
                    try
                    {
                        CallAll("FixedUpdate");
                    }
                    finally
                    {
                        Time.s_InFixedUpdate = false;
                    }
                }
                CallAll("Update");
                RunInvokes();
                RunCoroutines();
                Raise(Ticked);
                CallAll("LateUpdate");
                GUILayout.BeginFrame();
                CallAll("OnGUI");
                GUILayout.EndFrame();
                ProcessDestroys();
                if (s_PendingScene != null)
                {
                    LoadSceneNow();
                }
            }
            finally
            {
                s_InFrame = false;
            }
        }

        /// <summary>Runs frames of 1/30 s until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds * 30.0 - 1e-4);
            for (int i = 0; i < frames; i++)
            {
                Frame(1f / 30);
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter(other's collider) and OnCollisionEnter(a Collision from other) to
        /// target's scripts. relativeVelocity defaults to zero, the contact normal to the direction
        /// from other to target.
        /// </summary>
        public static void Touch(GameObject target, GameObject other, Vector3? relativeVelocity = null, Vector3? normal = null)
        {
            if (target == null || other == null)
            {
                return;
            }
            Collider collider = ColliderOf(other);
            SendPhysics(target, "OnTriggerEnter", collider);
            Vector3 n = normal ?? (target.m_Transform.WorldPosition - other.m_Transform.WorldPosition).normalized;
            if (n.sqrMagnitude < 0.5f)
            {
                n = Vector3.up;
            }
            Collision collision = new Collision();
            collision.gameObject = other;
            collision.collider = collider;
            collision.rigidbody = other.GetComponent<Rigidbody>();
            collision.relativeVelocity = relativeVelocity ?? Vector3.zero;
            ContactPoint contact = new ContactPoint();
            contact.point = other.m_Transform.WorldPosition;
            contact.normal = n;
            contact.thisCollider = target.GetComponent<Collider>();
            contact.otherCollider = collider;
            collision.contacts = new[] { contact };
            SendPhysics(target, "OnCollisionEnter", collision);
        }

        /// <summary>Sends OnTriggerExit(other's collider) to target's scripts.</summary>
        public static void Leave(GameObject target, GameObject other)
        {
            if (target == null || other == null)
            {
                return;
            }
            SendPhysics(target, "OnTriggerExit", ColliderOf(other));
        }

        private static Collider ColliderOf(GameObject other)
        {
            return other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
        }

        /// <summary>Physics messages reach disabled scripts too, but only on active objects.</summary>
        private static void SendPhysics(GameObject target, string message, object arg)
        {
            if (!target.IsLive)
            {
                return;
            }
            foreach (Component c in target.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                MethodInfo m = Messages.FindForValue(mb.GetType(), message, arg);
                if (m != null)
                {
                    object result = Messages.Invoke(mb, m, arg);
                    if (result is IEnumerator routine && mb.m_GameObject.IsLive)
                    {
                        StartCoroutine(mb, routine, null);
                    }
                }
            }
        }

        /// <summary>
        /// For tests: destroys every object (kept ones too), clears PlayerPrefs, input, invokes,
        /// coroutines, the pending scene and cached assets; time back to 0.
        /// </summary>
        public static void Reset()
        {
            Raise(Resetting);
            for (int round = 0; round < 3 && s_Objects.Count > 0; round++)
            {
                foreach (GameObject go in s_Objects.ToArray())
                {
                    if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null)
                    {
                        DestroyNow(go);
                    }
                }
                foreach (GameObject go in s_Objects.ToArray())
                {
                    DestroyNow(go);
                }
            }
            foreach (GameObject go in s_Objects.ToArray())
            {
                MarkDestroyed(go);
            }
            foreach (Object asset in s_Assets.Values)
            {
                if (asset is GameObject)
                {
                    MarkDestroyed((GameObject)asset);
                }
                else if ((object)asset != null)
                {
                    asset.m_Destroyed = true;
                }
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_DeferStack.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
            s_Assets.Clear();
            s_PendingScene = null;
            s_AssetDepth = 0;
            Time.ResetAll();
            Input.ResetAll();
            GUILayout.ResetAll();
            PlayerPrefs.DeleteAll();
            Application.s_LoadedLevelName = "";
            QuitRequested = false;
        }

        private static void Raise(Action handlers)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (Action a in handlers.GetInvocationList())
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // ---- registry ----

        internal static void RegisterGameObject(GameObject go)
        {
            if (!go.m_IsAsset)
            {
                s_Objects.Add(go);
            }
        }

        /// <summary>Scene objects not being destroyed, in the order they were made.</summary>
        internal static IEnumerable<GameObject> SceneObjects()
        {
            for (int i = 0; i < s_Objects.Count; i++)
            {
                GameObject go = s_Objects[i];
                if (!go.m_Destroyed && !go.m_Destroying)
                {
                    yield return go;
                }
            }
        }

        /// <summary>Objects and components of the type on active scene objects.</summary>
        internal static IEnumerable<Object> FindLiveObjects(Type type)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.ActiveInHierarchyInternal)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.m_Components.ToArray())
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        // ---- lifecycle ----

        internal static bool Deferring
        {
            get { return s_DeferStack.Count > 0; }
        }

        /// <summary>Holds Awake/OnEnable back until the matching EndDefer (scene builds, clones).</summary>
        internal static void BeginDefer()
        {
            s_DeferStack.Add(new List<MonoBehaviour>());
        }

        internal static void EndDefer()
        {
            List<MonoBehaviour> list = s_DeferStack[s_DeferStack.Count - 1];
            s_DeferStack.RemoveAt(s_DeferStack.Count - 1);
            if (s_DeferStack.Count > 0)
            {
                s_DeferStack[s_DeferStack.Count - 1].AddRange(list);
                return;
            }
            foreach (MonoBehaviour mb in list)
            {
                mb.m_Queued = false;
            }
            foreach (MonoBehaviour mb in list)
            {
                SyncBehaviour(mb);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb == null || mb.m_IsAsset)
            {
                return;
            }
            s_Behaviours.Add(mb);
            SyncBehaviour(mb);
        }

        internal static void HierarchyChanged(GameObject go)
        {
            SyncTree(go);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if ((object)mb != null)
            {
                SyncBehaviour(mb);
            }
        }

        private static void SyncTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb != null)
                {
                    SyncBehaviour(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                SyncTree(child.m_GameObject);
            }
        }

        /// <summary>
        /// Brings one script's Awake/OnEnable/OnDisable up to date with its object's state:
        /// awake once live, enabled while live and enabled, coroutines stopped when not live.
        /// </summary>
        private static void SyncBehaviour(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || mb.m_IsAsset || mb.m_Destroying)
            {
                return;
            }
            GameObject go = mb.m_GameObject;
            bool live = go.IsLive;
            if (mb.m_OnEnableCalled && !(live && mb.m_Enabled))
            {
                mb.m_OnEnableCalled = false;
                Call(mb, "OnDisable");
            }
            if (!live)
            {
                if (!mb.m_Destroyed)
                {
                    StopCoroutines(mb, c => true);
                }
                return;
            }
            if (Deferring)
            {
                if (!mb.m_Queued)
                {
                    mb.m_Queued = true;
                    s_DeferStack[s_DeferStack.Count - 1].Add(mb);
                }
                return;
            }
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Call(mb, "Awake");
                if (mb.m_Destroyed || mb.m_Destroying || !go.IsLive)
                {
                    return;
                }
            }
            if (mb.m_Enabled && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Call(mb, "OnEnable");
            }
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (mb.m_Started || mb.m_Destroyed || !mb.m_OnEnableCalled || !mb.m_Enabled || !mb.m_GameObject.IsLive)
                    {
                        continue;
                    }
                    mb.m_Started = true;
                    any = true;
                    object result = Call(mb, "Start");
                    if (result is IEnumerator routine && mb.m_GameObject.IsLive)
                    {
                        StartCoroutine(mb, routine, null);
                    }
                }
            }
        }

        private static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started && !mb.m_Destroyed && mb.m_Enabled && mb.m_OnEnableCalled && mb.m_GameObject.IsLive)
                {
                    Call(mb, message);
                }
            }
        }

        /// <summary>Calls a lifecycle method (no parameters) if the script has one; exceptions are logged.</summary>
        private static object Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = Messages.FindLifecycle(mb.GetType(), message);
            return m == null ? null : Messages.Invoke(mb, m, null);
        }

        // ---- invokes ----

        private sealed class InvokeEntry
        {
            public MonoBehaviour Target;
            public string Name;
            public MethodInfo Method;
            public double Due;
            public float Rate;
            public long Seq;
            public bool Cancelled;
        }

        internal static void AddInvoke(MonoBehaviour mb, string methodName, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.Target = mb;
            e.Name = methodName;
            e.Method = Messages.FindLifecycle(mb.GetType(), methodName);
            e.Due = Time.s_Time + time;
            e.Rate = rate;
            e.Seq = ++s_InvokeSeq;
            s_Invokes.Add(e);
        }

        internal static void CancelInvokes(MonoBehaviour mb, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (ReferenceEquals(e.Target, mb) && (methodName == null || e.Name == methodName))
                {
                    e.Cancelled = true;
                }
            }
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        internal static bool IsInvoking(MonoBehaviour mb, string methodName)
        {
            foreach (InvokeEntry e in s_Invokes)
            {
                if (!e.Cancelled && ReferenceEquals(e.Target, mb) && (methodName == null || e.Name == methodName))
                {
                    return true;
                }
            }
            return false;
        }

        private static void RunInvokes()
        {
            List<InvokeEntry> due = new List<InvokeEntry>();
            foreach (InvokeEntry e in s_Invokes)
            {
                if (!e.Cancelled && e.Due <= Time.s_Time + Epsilon)
                {
                    due.Add(e);
                }
            }
            due.Sort((a, b) => a.Due != b.Due ? a.Due.CompareTo(b.Due) : a.Seq.CompareTo(b.Seq));
            foreach (InvokeEntry e in due)
            {
                if (e.Cancelled)
                {
                    continue;
                }
                if (e.Target.m_Destroyed)
                {
                    e.Cancelled = true;
                    continue;
                }
                if (e.Rate > 0f)
                {
                    e.Due += e.Rate;
                }
                else
                {
                    e.Cancelled = true;
                }
                if (e.Method == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Target.GetType().Name + "." + e.Name + " couldn't be called.");
                }
                else
                {
                    Messages.Invoke(e.Target, e.Method, null);
                }
            }
            s_Invokes.RemoveAll(e => e.Cancelled);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (mb.m_Destroyed || !mb.m_GameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.GetNameInternal() + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = mb;
            c.m_Routine = routine;
            c.m_MethodName = methodName;
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!c.m_Done && ReferenceEquals(c.m_Owner, mb) && which(c))
                {
                    c.m_Done = true;
                    s_Coroutines.Remove(c);
                }
            }
        }

        private static void Step(Coroutine c)
        {
            c.m_LastStepFrame = Time.s_FrameCount;
            c.m_WaitFor = null;
            c.m_WaitUntil = double.NegativeInfinity;
            bool more;
            try
            {
                more = c.m_Routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (c.m_Done)
            {
                return;
            }
            if (!more)
            {
                c.m_Done = true;
                s_Coroutines.Remove(c);
                foreach (Coroutine waiter in s_Coroutines.ToArray())
                {
                    if (ReferenceEquals(waiter.m_WaitFor, c) && !waiter.m_Done)
                    {
                        Step(waiter);
                    }
                }
                return;
            }
            object y = c.m_Routine.Current;
            if (y is WaitForSeconds)
            {
                c.m_WaitUntil = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is Coroutine)
            {
                c.m_WaitFor = (Coroutine)y;
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done || c.m_LastStepFrame == Time.s_FrameCount)
                {
                    continue;
                }
                if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.IsLive)
                {
                    c.m_Done = true;
                    s_Coroutines.Remove(c);
                    continue;
                }
                if ((object)c.m_WaitFor != null && !c.m_WaitFor.m_Done)
                {
                    continue;
                }
                if (Time.s_Time + Epsilon < c.m_WaitUntil)
                {
                    continue;
                }
                Step(c);
            }
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
        }

        private static void ProcessDestroys()
        {
            for (int round = 0; round < 100; round++)
            {
                List<Object> due = new List<Object>();
                s_DestroyQueue.RemoveAll(e =>
                {
                    if (e.Value <= Time.s_Time + Epsilon)
                    {
                        due.Add(e.Key);
                        return true;
                    }
                    return false;
                });
                if (due.Count == 0)
                {
                    return;
                }
                foreach (Object obj in due)
                {
                    DestroyNow(obj);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed || obj.m_Destroying)
            {
                return;
            }
            if (obj is GameObject)
            {
                DestroyGameObject((GameObject)obj);
            }
            else if (obj is Component)
            {
                DestroyComponent((Component)obj);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        /// <summary>OnDisable for the whole tree, then OnDestroy for each script that woke, then gone.</summary>
        private static void DestroyGameObject(GameObject root)
        {
            List<GameObject> all = new List<GameObject>();
            CollectTree(root, all);
            foreach (GameObject go in all)
            {
                go.m_Destroying = true;
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && mb.m_OnEnableCalled && !mb.m_Destroyed)
                    {
                        mb.m_OnEnableCalled = false;
                        Call(mb, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb != null && !mb.m_Destroyed)
                    {
                        StopCoroutines(mb, x => true);
                        if (mb.m_Awoken)
                        {
                            Call(mb, "OnDestroy");
                        }
                    }
                }
            }
            Transform parent = root.m_Transform.m_Parent;
            if ((object)parent != null)
            {
                parent.m_Children.Remove(root.m_Transform);
            }
            foreach (GameObject go in all)
            {
                MarkDestroyed(go);
            }
        }

        private static void CollectTree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectTree(child.m_GameObject, all);
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            foreach (Component c in go.m_Components)
            {
                Forget(c);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (!child.m_GameObject.m_Destroyed)
                {
                    MarkDestroyed(child.m_GameObject);
                }
            }
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        private static void Forget(Component c)
        {
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                s_Behaviours.Remove(mb);
                StopCoroutines(mb, x => true);
                CancelInvokes(mb, null);
            }
        }

        private static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                mb.m_Destroying = true;
                if (mb.m_OnEnableCalled)
                {
                    mb.m_OnEnableCalled = false;
                    Call(mb, "OnDisable");
                }
                StopCoroutines(mb, x => true);
                if (mb.m_Awoken)
                {
                    Call(mb, "OnDestroy");
                }
            }
            if ((object)c.m_GameObject != null)
            {
                c.m_GameObject.m_Components.Remove(c);
            }
            Forget(c);
        }

        // ---- scenes ----

        internal static void RequestScene(string name)
        {
            s_PendingScene = name;
        }

        /// <summary>Destroys what is not kept, names the level, runs its builder and wakes what it made.</summary>
        private static void LoadSceneNow()
        {
            string name = s_PendingScene;
            s_PendingScene = null;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && (object)go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            Application.s_LoadedLevelName = name;
            Action build;
            if (!s_Scenes.TryGetValue(name, out build))
            {
                return;
            }
            BeginDefer();
            try
            {
                build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                EndDefer();
            }
        }

        // ---- assets ----

        /// <summary>What Resources.Load answers: a prefab, a text file, an art placeholder, or null.</summary>
        internal static Object LoadResource(string path, Type type)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (type == null)
            {
                type = typeof(Object);
            }
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = LoadPrefab(path);
                if ((object)prefab != null)
                {
                    return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : prefab;
                }
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                TextAsset text = LoadText(path);
                if ((object)text != null)
                {
                    return text;
                }
            }
            if (typeof(Texture).IsAssignableFrom(type) || type == typeof(Sprite) || type == typeof(AudioClip))
            {
                return LoadPlaceholder(path, type);
            }
            return null;
        }

        private static GameObject LoadPrefab(string path)
        {
            Object cached;
            if (s_Assets.TryGetValue("prefab:" + path, out cached))
            {
                return (GameObject)cached;
            }
            Func<GameObject> build;
            if (!s_Prefabs.TryGetValue(path, out build))
            {
                return null;
            }
            GameObject prefab;
            s_AssetDepth++;
            try
            {
                prefab = build();
            }
            finally
            {
                s_AssetDepth--;
            }
            if ((object)prefab != null)
            {
                prefab.SetNameInternal(LastSegment(path));
            }
            s_Assets["prefab:" + path] = prefab;
            return prefab;
        }

        private static TextAsset LoadText(string path)
        {
            Object cached;
            if (s_Assets.TryGetValue("text:" + path, out cached))
            {
                return (TextAsset)cached;
            }
            foreach (string ext in new[] { ".json", ".txt", ".bytes" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file))
                {
                    TextAsset asset;
                    s_AssetDepth++;
                    try
                    {
                        asset = new TextAsset(File.ReadAllBytes(file));
                    }
                    finally
                    {
                        s_AssetDepth--;
                    }
                    asset.SetNameInternal(LastSegment(path));
                    s_Assets["text:" + path] = asset;
                    return asset;
                }
            }
            return null;
        }

        private static Object LoadPlaceholder(string path, Type type)
        {
            string key = "art:" + type.FullName + ":" + path;
            Object cached;
            if (s_Assets.TryGetValue(key, out cached))
            {
                return cached;
            }
            Object art;
            s_AssetDepth++;
            try
            {
                if (typeof(Texture).IsAssignableFrom(type) && type.IsAssignableFrom(typeof(Texture2D)))
                {
                    art = new Texture2D(1, 1);
                }
                else
                {
                    art = (Object)Activator.CreateInstance(type, true);
                }
            }
            finally
            {
                s_AssetDepth--;
            }
            art.SetNameInternal(LastSegment(path));
            s_Assets[key] = art;
            return art;
        }

        private static string LastSegment(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? path : path.Substring(slash + 1);
        }
    }
}
