// Stand-in for the Unity engine (UnityEngine.Transform, RectTransform): the hierarchy and its maths.
using System.Collections.Generic;

namespace UnityEngine
{
    // Pose local to the parent; world values are computed through the parents.
    public class Transform : Component
    {
        /// <summary>
        /// Only the local pose and the parent links are stored; each world read walks up the
        /// parents, and each world write converts back into the parent's space.
        /// </summary>
        internal Vector3 m_LocalPosition = Vector3.zero;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        internal Transform()
        {
        }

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

        public Vector3 position
        {
            get { CheckAlive(); return WorldPosition; }
            set { CheckAlive(); m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPointInternal(value); }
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

        /// <summary>
        /// Read-only here, unlike Unity, where setting eulerAngles rotates the object.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        internal Vector3 WorldPosition
        {
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPointInternal(m_LocalPosition); }
        }

        internal Quaternion WorldRotation
        {
            get { return (object)m_Parent == null ? m_LocalRotation : m_Parent.WorldRotation * m_LocalRotation; }
        }

        // Ignores the skew that rotated non-uniform parents would give.
        internal Vector3 WorldScale
        {
            get { return (object)m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.WorldScale, m_LocalScale); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        /// <summary>
        /// Getter only, as is up, while Unity lets both be set to turn the object.
        /// </summary>
        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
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
            return Divide(Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition), m_LocalScale);
        }

        // Component-wise a / b, 0 where b is 0.
        private static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
        }

        public Vector3 InverseTransformDirection(Vector3 direction)
        {
            return Quaternion.Inverse(rotation) * direction;
        }

        // Moves along the object's own axes.
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        // Turns the forward axis at the point; nothing when the point is here.
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude >= 1e-12f)
            {
                rotation = Quaternion.LookRotation(dir, Vector3.up);
            }
        }

        public Transform parent
        {
            get { CheckAlive(); return m_Parent; }
            set { SetParent(value); }
        }

        // Keeps the world pose unless told false.
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            CheckAlive();
            p?.CheckAlive();
            if (ReferenceEquals(p, m_Parent))
            {
                return;
            }
            for (Transform t = p; (object)t != null; t = t.m_Parent)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("Cannot set the parent of '" + m_GameObject.m_Name + "' to one of its own children.");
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
                m_LocalScale = (object)p == null ? worldScale : Divide(worldScale, p.WorldScale);
            }
            Engine.SyncTree(m_GameObject);
        }

        // A direct child by name, inactive ones too.
        public Transform FindChild(string n)
        {
            CheckAlive();
            // Matches whole names of direct children only, while Unity's Find also follows a path
            // such as a/b.
            return m_Children.Find(child => child.m_GameObject.m_Name == n);
        }
    }

    // A UI object's transform: anchoredPosition is the local x and y.
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get { Vector3 p = localPosition; return new Vector2(p.x, p.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
