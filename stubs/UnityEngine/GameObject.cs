// Stand-in for the Unity engine (UnityEngine.GameObject): no rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        private string m_Name;
        internal string m_Tag = "Untagged";
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        internal Transform m_Transform;
        internal readonly List<Component> m_Components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            m_Name = name;
            m_Transform = new Transform();
            Attach(m_Transform);
            Engine.RegisterGameObject(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal override string GetNameInternal()
        {
            return m_Name ?? "";
        }

        internal override void SetNameInternal(string value)
        {
            m_Name = value;
        }

        public Transform transform
        {
            get { CheckAlive(); return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { CheckAlive(); return m_Tag; }
            set { CheckAlive(); m_Tag = value; }
        }

        public int layer { get; set; }

        public bool CompareTag(string tag)
        {
            CheckAlive();
            return m_Tag == tag;
        }

        public bool activeSelf
        {
            get { CheckAlive(); return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { CheckAlive(); return ActiveInHierarchyInternal; }
        }

        internal bool ActiveInHierarchyInternal
        {
            get
            {
                if (!m_ActiveSelf)
                {
                    return false;
                }
                Transform p = m_Transform.m_Parent;
                return (object)p == null || p.m_GameObject.ActiveInHierarchyInternal;
            }
        }

        /// <summary>In the scene, not destroyed and active in the hierarchy: its scripts run.</summary>
        internal bool IsLive
        {
            get { return !m_IsAsset && !m_Destroyed && !m_Destroying && ActiveInHierarchyInternal; }
        }

        public void SetActive(bool value)
        {
            CheckAlive();
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            Engine.HierarchyChanged(this);
        }

        /// <summary>Sets this object and every descendant active or inactive (obsolete in Unity, still used).</summary>
        public void SetActiveRecursively(bool state)
        {
            CheckAlive();
            SetActiveSelfDeep(this, state);
            Engine.HierarchyChanged(this);
        }

        private static void SetActiveSelfDeep(GameObject go, bool state)
        {
            go.m_ActiveSelf = state;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                SetActiveSelfDeep(child.m_GameObject, state);
            }
        }

        // ---- components ----

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            c.m_IsAsset = m_IsAsset;
            m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            CheckAlive();
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent asking for invalid type");
                return null;
            }
            if (componentType.IsAbstract)
            {
                Debug.LogError("Cannot add component of type '" + componentType.Name + "': it is abstract.");
                return null;
            }
            if (componentType == typeof(Transform))
            {
                return null;
            }
            if (componentType == typeof(RectTransform))
            {
                return m_Transform as RectTransform ?? ReplaceTransformWithRect();
            }
            AddRequiredComponents(componentType);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        /// <summary>Adds what a [RequireComponent] on the type (or its bases) asks for.</summary>
        private void AddRequiredComponents(Type componentType)
        {
            foreach (object attr in componentType.GetCustomAttributes(true))
            {
                if (attr.GetType().Name != "RequireComponent")
                {
                    continue;
                }
                foreach (string fieldName in new[] { "m_Type0", "m_Type1", "m_Type2" })
                {
                    FieldInfo f = attr.GetType().GetField(fieldName);
                    Type required = f == null ? null : f.GetValue(attr) as Type;
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
        }

        /// <summary>Turns the plain Transform into a RectTransform, keeping pose, parent and children.</summary>
        private RectTransform ReplaceTransformWithRect()
        {
            Transform old = m_Transform;
            RectTransform rect = new RectTransform();
            rect.m_GameObject = this;
            rect.m_IsAsset = m_IsAsset;
            rect.m_LocalPosition = old.m_LocalPosition;
            rect.m_LocalRotation = old.m_LocalRotation;
            rect.m_LocalScale = old.m_LocalScale;
            rect.m_Parent = old.m_Parent;
            if ((object)old.m_Parent != null)
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = rect;
            }
            rect.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rect.m_Children)
            {
                child.m_Parent = rect;
            }
            old.m_Children.Clear();
            old.m_Parent = null;
            old.m_Destroyed = true;
            m_Components[m_Components.IndexOf(old)] = rect;
            m_Transform = rect;
            return rect;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            CheckAlive();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in GetComponents(typeof(T)))
            {
                found.Add((T)(object)c);
            }
            return found.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            CheckAlive();
            List<Component> found = new List<Component>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type)
        {
            return GetComponentInChildren(type, false);
        }

        /// <summary>Depth first, this object first; inactive objects only when asked.</summary>
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            CheckAlive();
            List<Component> found = new List<Component>();
            CollectInChildren(this, type, includeInactive, found, true);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive))
            {
                found.Add((T)(object)c);
            }
            return found.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            return GetComponentsInChildren(type, false);
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            CheckAlive();
            List<Component> found = new List<Component>();
            CollectInChildren(this, type, includeInactive, found, false);
            return found.ToArray();
        }

        private static bool CollectInChildren(GameObject go, Type type, bool includeInactive, List<Component> found, bool firstOnly)
        {
            if (includeInactive || go.ActiveInHierarchyInternal)
            {
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                        if (firstOnly)
                        {
                            return true;
                        }
                    }
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                if (CollectInChildren(child.m_GameObject, type, includeInactive, found, firstOnly))
                {
                    return true;
                }
            }
            return false;
        }

        public T GetComponentInParent<T>()
        {
            return (T)(object)GetComponentInParent(typeof(T));
        }

        /// <summary>This object first, then each parent; active objects only.</summary>
        public Component GetComponentInParent(Type type)
        {
            CheckAlive();
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                GameObject go = t.m_GameObject;
                if (!go.ActiveInHierarchyInternal)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && type.IsInstanceOfType(c))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public T[] GetComponentsInParent<T>()
        {
            return GetComponentsInParent<T>(false);
        }

        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            CheckAlive();
            List<T> found = new List<T>();
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                GameObject go = t.m_GameObject;
                if (!includeInactive && !go.ActiveInHierarchyInternal)
                {
                    continue;
                }
                foreach (Component c in go.m_Components)
                {
                    if (!c.m_Destroyed && c is T)
                    {
                        found.Add((T)(object)c);
                    }
                }
            }
            return found.ToArray();
        }

        // ---- messages ----

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>
        /// Calls the method of that name (any visibility) on every MonoBehaviour of this object,
        /// with the value when it takes one parameter, or with none. Inactive objects get nothing.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            CheckAlive();
            bool received = false;
            if (ActiveInHierarchyInternal)
            {
                foreach (Component c in m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if ((object)mb == null || mb.m_Destroyed)
                    {
                        continue;
                    }
                    MethodInfo m = Messages.FindForValue(mb.GetType(), methodName, value);
                    if (m == null)
                    {
                        continue;
                    }
                    received = true;
                    Messages.Invoke(mb, m, value);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // ---- find ----

        /// <summary>An active object of that name (or "parent/child" path); null when none.</summary>
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.ActiveInHierarchyInternal && MatchesPath(go, parts, rooted))
                {
                    return go;
                }
            }
            return null;
        }

        private static bool MatchesPath(GameObject go, string[] parts, bool rooted)
        {
            Transform t = go.m_Transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if ((object)t == null || t.m_GameObject.GetNameInternal() != parts[i])
                {
                    return false;
                }
                t = t.m_Parent;
            }
            return !rooted || (object)t == null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.m_Tag == tag && go.ActiveInHierarchyInternal)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }
}
