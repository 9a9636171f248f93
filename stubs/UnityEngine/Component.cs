// Stand-in for the Unity engine (UnityEngine.Component, Behaviour): no rendering, physics or sound.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        internal override string NameInternal
        {
            get { return m_GameObject?.NameInternal ?? ""; }
            set { m_GameObject.NameInternal = value; }
        }

        public GameObject gameObject
        {
            get { CheckAlive(); return m_GameObject; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;

        public bool enabled
        {
            get { CheckAlive(); return m_Enabled; }
            set
            {
                CheckAlive();
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    Engine.SyncBehaviour(this as MonoBehaviour);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { CheckAlive(); return m_Enabled && m_GameObject.ActiveInHierarchyInternal; }
        }
    }
}
