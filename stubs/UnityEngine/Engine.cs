// Stand-in for the Unity engine: the player loop, scenes and assets, driven by a host (the stand-in's own addition).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Runs what the Unity player would: frames, lifecycle calls, invokes, coroutines, destroys and
    // scene loads. The host registers scenes and prefabs, presses keys and buttons, and steps frames.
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

        // Set by Application.Quit.
        public static bool QuitRequested { get; set; }

        // Raised by Reset before anything is cleared, so packages drop their own state.
        public static event Action Resetting;

        // Raised once a frame after coroutines and invokes, before LateUpdate.
        public static event Action Ticked;

        // SceneManager.LoadScene of that name runs the builder.
        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        // Resources.Load(path) builds the prefab once, as an asset (out of the scene).
        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            s_Prefabs[path] = build;
        }

        // Input.GetKeyDown(key) is true during the next frame.
        public static void PressKey(KeyCode key)
        {
            Input.s_Pending.Add(key);
        }

        // GUILayout.Button(label) answers true in the next frame's OnGUI.
        public static void PressButton(string label)
        {
            GUILayout.s_Pending.Add(label);
        }

        // Runs one frame of the given unscaled length.
        public static void Frame(float seconds = 1f / 30)
        {
            Time.Advance(seconds);
            Input.Latch();
            RunStarts();
            // FixedUpdate runs exactly once per frame whenever timeScale is above zero. Unity
            // instead runs it on a fixed timestep (0.02 s by default), so a frame may hold zero,
            // one or several FixedUpdate calls.
            if (Time.timeScale > 0f)
            {
                Time.s_InFixedUpdate = true;
                CallAll("FixedUpdate");
                Time.s_InFixedUpdate = false;
            }
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            Raise(Ticked);
            CallAll("LateUpdate");
            GUILayout.s_Pressed = GUILayout.s_Pending;
            GUILayout.s_Pending = new HashSet<string>();
            // OnGUI is called once per frame here. Unity calls it once for each GUI event, with at
            // least a Layout pass and a Repaint pass each frame.
            CallAll("OnGUI");
            GUILayout.s_Pressed.Clear();
            ProcessDestroys();
            if (s_PendingScene != null)
            {
                LoadSceneNow();
            }
        }

        // Runs frames of 1/30 s until that much unscaled time has passed.
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds * 30.0 - 1e-4); i > 0; i--)
            {
                Frame();
            }
        }

        // Sends OnTriggerEnter(other's collider) and OnCollisionEnter(a Collision from other) to
        // target's scripts. relativeVelocity defaults to zero, the contact normal to the direction
        // from other to target.
        public static void Touch(GameObject target, GameObject other, Vector3? relativeVelocity = null, Vector3? normal = null)
        {
            if (target == null || other == null)
            {
                return;
            }
            Collider collider = ColliderOf(other);
            // Both OnTriggerEnter and OnCollisionEnter reach only the target's scripts. In Unity,
            // a contact raises either trigger messages or collision messages (trigger messages
            // when either collider is a trigger), and both objects receive them.
            SendPhysics(target, "OnTriggerEnter", collider);
            Vector3 n = normal ?? (target.m_Transform.WorldPosition - other.m_Transform.WorldPosition).normalized;
            Collision collision = new Collision();
            collision.gameObject = other;
            collision.relativeVelocity = relativeVelocity ?? Vector3.zero;
            ContactPoint contact = new ContactPoint();
            contact.point = other.m_Transform.WorldPosition;
            contact.normal = n.sqrMagnitude < 0.5f ? Vector3.up : n;
            collision.contacts = new[] { contact };
            SendPhysics(target, "OnCollisionEnter", collision);
        }

        // Sends OnTriggerExit(other's collider) to target's scripts.
        public static void Leave(GameObject target, GameObject other)
        {
            if (target != null && other != null)
            {
                SendPhysics(target, "OnTriggerExit", ColliderOf(other));
            }
        }

        private static Collider ColliderOf(GameObject other)
        {
            return other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
        }

        // Physics messages reach disabled scripts too, but only on active objects.
        private static void SendPhysics(GameObject target, string message, object arg)
        {
            if (target.IsLive)
            {
                foreach (MonoBehaviour mb in target.ComponentsOf<MonoBehaviour>())
                {
                    StartIfRoutine(mb, Messages.Find(mb.GetType(), message, arg, true), arg);
                }
            }
        }

        // Calls the message; one that returns an IEnumerator runs as a coroutine.
        private static void StartIfRoutine(MonoBehaviour mb, MethodInfo m, object arg)
        {
            if (m != null && !mb.m_Destroyed && Messages.Invoke(mb, m, arg) is IEnumerator routine && mb.m_GameObject.IsLive)
            {
                StartCoroutine(mb, routine);
            }
        }

        // For tests: destroys every object (kept ones too), clears PlayerPrefs, input, invokes,
        // coroutines, the pending scene and cached assets; time back to 0.
        public static void Reset()
        {
            Raise(Resetting);
            for (int round = 0; round < 3; round++)
            {
                foreach (GameObject go in s_Objects.ToArray())
                {
                    if ((object)go.m_Transform.m_Parent == null)
                    {
                        DestroyNow(go);
                    }
                }
            }
            MarkDestroyed(new List<GameObject>(s_Objects));
            foreach (Object asset in s_Assets.Values)
            {
                if (asset is GameObject)
                {
                    MarkDestroyed(Tree((GameObject)asset, new List<GameObject>()));
                }
                asset.m_Destroyed = true;
            }
            s_Behaviours.Clear();
            s_DeferStack.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
            s_Assets.Clear();
            s_PendingScene = null;
            s_AssetDepth = 0;
            Time.Reset();
            Input.s_Pending.Clear();
            Input.s_Down.Clear();
            GUILayout.s_Pending.Clear();
            PlayerPrefs.DeleteAll();
            Application.s_LoadedLevelName = "";
            QuitRequested = false;
        }

        private static void Raise(Action handlers)
        {
            foreach (Action a in handlers?.GetInvocationList() ?? new Delegate[0])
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

        internal static void RegisterGameObject(GameObject go)
        {
            if (!go.m_IsAsset)
            {
                s_Objects.Add(go);
            }
        }

        // Scene objects not being destroyed, in the order they were made.
        internal static IEnumerable<GameObject> SceneObjects()
        {
            for (int i = 0; i < s_Objects.Count; i++)
            {
                if (!s_Objects[i].m_Destroying)
                {
                    yield return s_Objects[i];
                }
            }
        }

        // Holds Awake/OnEnable back until the matching EndDefer (scene builds, clones).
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
            if ((object)mb != null && !mb.m_IsAsset)
            {
                s_Behaviours.Add(mb);
                SyncBehaviour(mb);
            }
        }

        internal static void SyncTree(GameObject go)
        {
            foreach (MonoBehaviour mb in go.ComponentsOf<MonoBehaviour>())
            {
                SyncBehaviour(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                SyncTree(child.m_GameObject);
            }
        }

        // Brings a script's Awake/OnEnable/OnDisable up to date with its object's state: awake once
        // live, enabled while live and enabled, coroutines stopped when not live.
        internal static void SyncBehaviour(MonoBehaviour mb)
        {
            if ((object)mb == null || mb.m_Destroyed || mb.m_IsAsset || mb.m_Destroying)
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
                StopCoroutines(mb);
                return;
            }
            if (s_DeferStack.Count > 0)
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

        // Start runs before the first FixedUpdate/Update of each script, in order of creation,
        // including scripts that earlier Starts made.
        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                {
                    if (!mb.m_Started && !mb.m_Destroyed && mb.m_OnEnableCalled && mb.m_Enabled && mb.m_GameObject.IsLive)
                    {
                        mb.m_Started = true;
                        any = true;
                        StartIfRoutine(mb, Messages.Find(mb.GetType(), "Start", null, false), null);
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

        private static void Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = Messages.Find(mb.GetType(), message, null, false);
            if (m != null)
            {
                Messages.Invoke(mb, m, null);
            }
        }

        private sealed class InvokeEntry
        {
            public MonoBehaviour Target;
            public string Name;
            public double Due;
        }

        internal static void AddInvoke(MonoBehaviour mb, string methodName, float time)
        {
            s_Invokes.Add(new InvokeEntry { Target = mb, Name = methodName, Due = Time.s_Time + time });
        }

        // Due invokes run in order of due time, then of the Invoke calls; on disabled scripts too.
        private static void RunInvokes()
        {
            Predicate<InvokeEntry> isDue = e => e.Due <= Time.s_Time + Epsilon;
            List<InvokeEntry> due = s_Invokes.FindAll(isDue).OrderBy(e => e.Due).ToList();
            s_Invokes.RemoveAll(isDue);
            foreach (InvokeEntry e in due)
            {
                if (e.Target.m_Destroyed)
                {
                    continue;
                }
                MethodInfo m = Messages.Find(e.Target.GetType(), e.Name, null, false);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.Target.GetType().Name + "." + e.Name + " couldn't be called.");
                }
                else
                {
                    Messages.Invoke(e.Target, m, null);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (mb.m_Destroyed || !mb.m_GameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.NameInternal + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.m_Owner = mb;
            c.m_Routine = routine;
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (ReferenceEquals(c.m_Owner, mb))
                {
                    End(c);
                }
            }
        }

        private static void End(Coroutine c)
        {
            c.m_Done = true;
            s_Coroutines.Remove(c);
        }

        // Advances the routine to its next yield; coroutines waiting on it go on when it ends.
        private static void Step(Coroutine c)
        {
            c.m_LastStepFrame = Time.s_FrameCount;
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
                End(c);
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
            // Any yielded value other than a Coroutine only waits one frame. Unity instead holds a
            // coroutine for the yielded instruction, so WaitForSeconds waits that much scaled
            // time.
            c.m_WaitFor = y as Coroutine;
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
                    End(c);
                }
                else if ((object)c.m_WaitFor == null || c.m_WaitFor.m_Done)
                {
                    Step(c);
                }
            }
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
        }

        // Destroys what is due, then what those destroys queued, and so on.
        private static void ProcessDestroys()
        {
            for (int round = 0; round < 100; round++)
            {
                Predicate<KeyValuePair<Object, double>> isDue = e => e.Value <= Time.s_Time + Epsilon;
                List<KeyValuePair<Object, double>> due = s_DestroyQueue.FindAll(isDue);
                if (due.Count == 0)
                {
                    return;
                }
                s_DestroyQueue.RemoveAll(isDue);
                foreach (KeyValuePair<Object, double> e in due)
                {
                    DestroyNow(e.Key);
                }
            }
        }

        // A GameObject: OnDisable for the whole tree, then OnDestroy for each script that woke, then gone.
        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed || obj.m_Destroying)
            {
                return;
            }
            obj.m_Destroying = true;
            GameObject root = obj as GameObject;
            if ((object)root != null)
            {
                List<GameObject> all = Tree(root, new List<GameObject>());
                List<MonoBehaviour> scripts = new List<MonoBehaviour>();
                foreach (GameObject go in all)
                {
                    go.m_Destroying = true;
                    scripts.AddRange(go.ComponentsOf<MonoBehaviour>());
                }
                Teardown(scripts);
                root.m_Transform.m_Parent?.m_Children.Remove(root.m_Transform);
                MarkDestroyed(all);
            }
            else if (obj is Component)
            {
                Component c = (Component)obj;
                Teardown(new[] { c }.OfType<MonoBehaviour>().ToList());
                c.m_GameObject.m_Components.Remove(c);
                Forget(c);
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        private static void Teardown(List<MonoBehaviour> scripts)
        {
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.m_OnEnableCalled && !mb.m_Destroyed)
                {
                    mb.m_OnEnableCalled = false;
                    Call(mb, "OnDisable");
                }
            }
            foreach (MonoBehaviour mb in scripts)
            {
                if (!mb.m_Destroyed)
                {
                    StopCoroutines(mb);
                    if (mb.m_Awoken)
                    {
                        Call(mb, "OnDestroy");
                    }
                }
            }
        }

        private static List<GameObject> Tree(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
            {
                Tree(child.m_GameObject, all);
            }
            return all;
        }

        private static void MarkDestroyed(List<GameObject> all)
        {
            foreach (GameObject go in all)
            {
                foreach (Component c in go.m_Components)
                {
                    Forget(c);
                }
                go.m_Destroyed = true;
                s_Objects.Remove(go);
            }
        }

        private static void Forget(Component c)
        {
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if ((object)mb != null)
            {
                s_Behaviours.Remove(mb);
                StopCoroutines(mb);
                s_Invokes.RemoveAll(e => e.Target == (object)mb);
            }
        }

        internal static void RequestScene(string name)
        {
            s_PendingScene = name;
        }

        // Destroys what is not kept, names the level, runs its builder and wakes what it made.
        private static void LoadSceneNow()
        {
            string name = s_PendingScene;
            s_PendingScene = null;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if ((object)go.m_Transform.m_Parent == null && !go.m_DontDestroyOnLoad)
                {
                    DestroyNow(go);
                }
            }
            Application.s_LoadedLevelName = name;
            Action build;
            // A name with no registered builder still destroys the unkept objects and sets the
            // level name, which leaves an empty scene. Unity refuses to load a scene that is not
            // in the build and keeps the current one.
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

        // What Resources.Load answers: a prefab, a text file (Resources/path.json, .txt or .bytes
        // beside the program), a blank Texture2D or Sprite, or null.
        internal static Object LoadResource(string path, Type type)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Func<GameObject> build;
                GameObject prefab = (GameObject)Asset("prefab:" + path, path, () => s_Prefabs.TryGetValue(path, out build) ? build() : null);
                if ((object)prefab != null)
                {
                    return type == typeof(Object) || type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
                }
            }
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                string file = new[] { ".json", ".txt", ".bytes" }.Select(ext => Path.Combine(AppContext.BaseDirectory, "Resources", path + ext)).FirstOrDefault(File.Exists);
                return file == null ? null : Asset("text:" + path, path, () => new TextAsset(File.ReadAllBytes(file)));
            }
            // Any path gives a blank 1x1 texture or a sprite, even when nothing exists there.
            // Unity's Resources.Load returns null for a path with no asset.
            if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                return Asset("texture:" + path, path, () => new Texture2D(1, 1));
            }
            return type == typeof(Sprite) ? Asset("sprite:" + path, path, () => new Sprite()) : null;
        }

        // The asset cached under the key, else made (out of the scene) and named after the path.
        private static Object Asset(string key, string path, Func<Object> make)
        {
            Object asset;
            if (!s_Assets.TryGetValue(key, out asset))
            {
                s_AssetDepth++;
                try
                {
                    asset = make();
                }
                finally
                {
                    s_AssetDepth--;
                }
                if ((object)asset == null)
                {
                    return null;
                }
                asset.m_Name = path.Substring(path.LastIndexOf('/') + 1);
                s_Assets[key] = asset;
            }
            return asset;
        }
    }
}
