// Stand-in for the Unity engine (UnityEngine.Transform, RectTransform): the hierarchy and its maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }

    /// <summary>
    /// Position, rotation and scale of an object, local to its parent; world values are computed
    /// through the parents. Enumerating a Transform gives its children.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal Transform()
        {
        }

        // ---- local pose ----

        public Vector3 localPosition
        {
            get { CheckAlive(); return m_LocalPosition; }
            set { CheckAlive(); m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { CheckAlive(); return m_LocalRotation; }
            set { CheckAlive(); m_LocalRotation = value.normalized; }
        }

        public Vector3 localScale
        {
            get { CheckAlive(); return m_LocalScale; }
            set { CheckAlive(); m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        // ---- world pose ----

        public Vector3 position
        {
            get { CheckAlive(); return WorldPosition; }
            set
            {
                CheckAlive();
                m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPointInternal(value);
            }
        }

        public Quaternion rotation
        {
            get { CheckAlive(); return WorldRotation; }
            set
            {
                CheckAlive();
                Quaternion q = value.normalized;
                m_LocalRotation = (object)m_Parent == null ? q : (Quaternion.Inverse(m_Parent.WorldRotation) * q).normalized;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        /// <summary>World scale, ignoring the skew that rotated non-uniform parents would give.</summary>
        public Vector3 lossyScale
        {
            get { CheckAlive(); return WorldScale; }
        }

        internal Vector3 WorldPosition
        {
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPointInternal(m_LocalPosition); }
        }

        internal Quaternion WorldRotation
        {
            get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.WorldRotation * m_LocalRotation; }
        }

        internal Vector3 WorldScale
        {
            get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.WorldScale, m_LocalScale); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
            set { rotation = Quaternion.FromToRotation(Vector3.right, value); }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
            set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
        }

        // ---- conversions ----

        public Vector3 TransformPoint(Vector3 position)
        {
            CheckAlive();
            return TransformPointInternal(position);
        }

        internal Vector3 TransformPointInternal(Vector3 p)
        {
            Vector3 local = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, p);
            return (object)m_Parent == null ? local : m_Parent.TransformPointInternal(local);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            CheckAlive();
            return InverseTransformPointInternal(position);
        }

        internal Vector3 InverseTransformPointInternal(Vector3 p)
        {
            Vector3 inParent = (object)m_Parent == null ? p : m_Parent.InverseTransformPointInternal(p);
            Vector3 v = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(SafeDivide(v.x, m_LocalScale.x), SafeDivide(v.y, m_LocalScale.y), SafeDivide(v.z, m_LocalScale.z));
        }

        private static float SafeDivide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            return Quaternion.Inverse(rotation) * direction;
        }

        // ---- movement ----

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.World)
            {
                position += translation;
            }
            else
            {
                position += TransformDirection(translation);
            }
        }

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Translate(new Vector3(x, y, z), relativeTo);
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * q;
            }
            else
            {
                rotation = q * rotation;
            }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position, Vector3.up);
        }

        public void LookAt(Transform target, Vector3 worldUp)
        {
            LookAt(target.position, worldUp);
        }

        public void LookAt(Vector3 worldPosition)
        {
            LookAt(worldPosition, Vector3.up);
        }

        /// <summary>Turns the forward axis at the point; nothing when the point is here.</summary>
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude < 1e-12f)
            {
                return;
            }
            rotation = Quaternion.LookRotation(dir, worldUp);
        }

        // ---- hierarchy ----

        public Transform parent
        {
            get { CheckAlive(); return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>Moves under the new parent, keeping the world pose unless told false.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            CheckAlive();
            if ((object)p != null)
            {
                p.CheckAlive();
            }
            if (ReferenceEquals(p, m_Parent))
            {
                return;
            }
            for (Transform t = p; (object)t != null; t = t.m_Parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Cannot set the parent of '" + GetNameInternal() + "' to one of its own children.");
                    return;
                }
            }
            Vector3 worldPos = WorldPosition;
            Quaternion worldRot = WorldRotation;
            Vector3 worldScale = WorldScale;
            if ((object)m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = p;
            if ((object)p != null)
            {
                p.m_Children.Add(this);
                m_GameObject.m_DontDestroyOnLoad = false;
            }
            if (worldPositionStays)
            {
                position = worldPos;
                rotation = worldRot;
                Vector3 ps = (object)p == null ? Vector3.one : p.WorldScale;
                m_LocalScale = new Vector3(SafeDivide(worldScale.x, ps.x), SafeDivide(worldScale.y, ps.y), SafeDivide(worldScale.z, ps.z));
            }
            Engine.HierarchyChanged(m_GameObject);
        }

        public Transform root
        {
            get
            {
                CheckAlive();
                Transform t = this;
                while ((object)t.m_Parent != null)
                {
                    t = t.m_Parent;
                }
                return t;
            }
        }

        public int childCount
        {
            get { CheckAlive(); return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            CheckAlive();
            if (index < 0 || index >= m_Children.Count)
            {
                throw new UnityException("Transform child out of bounds");
            }
            return m_Children[index];
        }

        /// <summary>A child by name, or a path "a/b" down through children; inactive ones too.</summary>
        public Transform Find(string n)
        {
            CheckAlive();
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in t.m_Children)
                {
                    if (child.m_GameObject.GetNameInternal() == part)
                    {
                        next = child;
                        break;
                    }
                }
                if ((object)next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public Transform FindChild(string n)
        {
            return Find(n);
        }

        public IEnumerator GetEnumerator()
        {
            CheckAlive();
            return new List<Transform>(m_Children).GetEnumerator();
        }
    }

    /// <summary>A UI object's transform: anchoredPosition is the local x and y.</summary>
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
            set { Vector3 p = localPosition; localPosition = new Vector3(value.x, value.y, p.z); }
        }
    }
}
