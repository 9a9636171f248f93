// Stand-in for the Unity engine (UnityEngine.GameObject): no rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal string m_Tag = "Untagged";
        internal bool m_ActiveSelf = true;
        internal bool m_DontDestroyOnLoad;
        internal Transform m_Transform = new Transform();
        internal readonly List<Component> m_Components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            m_Name = name;
            Attach(m_Transform);
            Engine.RegisterGameObject(this);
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
            // Any string is accepted as a tag. Unity throws for a tag that is not defined in the
            // Tag Manager, and CompareTag and FindGameObjectsWithTag also reject such tags.
            set { CheckAlive(); m_Tag = value; }
        }

        /// <summary>
        /// Any int is kept. Unity only accepts layers 0 to 31 and reports an error for others.
        /// </summary>
        public int layer { get; set; }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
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
                Transform p = m_Transform.m_Parent;
                return m_ActiveSelf && ((object)p == null || p.m_GameObject.ActiveInHierarchyInternal);
            }
        }

        // In the scene, not destroyed and active in the hierarchy: its scripts run.
        internal bool IsLive
        {
            get { return !m_IsAsset && !m_Destroyed && !m_Destroying && ActiveInHierarchyInternal; }
        }

        public void SetActive(bool value)
        {
            CheckAlive();
            if (m_ActiveSelf != value)
            {
                m_ActiveSelf = value;
                Engine.SyncTree(this);
            }
        }

        // Sets this object and every descendant active or inactive (obsolete in Unity, still used).
        public void SetActiveRecursively(bool state)
        {
            CheckAlive();
            SetActiveSelfDeep(this, state);
            Engine.SyncTree(this);
        }

        private static void SetActiveSelfDeep(GameObject go, bool state)
        {
            go.m_ActiveSelf = state;
            foreach (Transform child in go.m_Transform.m_Children)
            {
                SetActiveSelfDeep(child.m_GameObject, state);
            }
        }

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

        private Component AddComponent(Type type)
        {
            CheckAlive();
            if (type == typeof(Transform))
            {
                return null;
            }
            if (type == typeof(RectTransform))
            {
                return m_Transform as RectTransform ?? ReplaceTransformWithRect();
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        // The plain Transform becomes a RectTransform, keeping pose, parent and children.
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
            return m_Components.Find(c => !c.m_Destroyed && type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>()
        {
            CheckAlive();
            return ComponentsOf<T>().ToArray();
        }

        internal List<T> ComponentsOf<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            return found;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        // Depth first, this object first; inactive objects only when asked.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            CheckAlive();
            List<T> found = new List<T>();
            CollectInChildren(this, includeInactive, found);
            return found.ToArray();
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (includeInactive || go.ActiveInHierarchyInternal)
            {
                found.AddRange(go.ComponentsOf<T>());
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                CollectInChildren(child.m_GameObject, includeInactive, found);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        // Calls the method of that name (any visibility) on every script of this object, with the
        // value when it takes one parameter, or with none. Inactive objects get nothing.
        public void SendMessage(string methodName, object value)
        {
            CheckAlive();
            bool received = false;
            if (ActiveInHierarchyInternal)
            {
                foreach (MonoBehaviour mb in ComponentsOf<MonoBehaviour>())
                {
                    MethodInfo m = Messages.Find(mb.GetType(), methodName, value, true);
                    if (m != null && !mb.m_Destroyed)
                    {
                        received = true;
                        Messages.Invoke(mb, m, value);
                    }
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // An active scene object of that name; null when none.
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                // The name must equal the whole string. Unity's Find treats a name containing '/'
                // as a path through the hierarchy.
                if (go.ActiveInHierarchyInternal && go.m_Name == name)
                {
                    return go;
                }
            }
            return null;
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
