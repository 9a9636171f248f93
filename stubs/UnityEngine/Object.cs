// Stand-in for the Unity engine (UnityEngine.Object): no rendering, physics or sound.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // Compares equal to null once destroyed, as Unity's objects do.
    public class Object
    {
        /// <summary>
        /// Tracks each object's name and destroyed state. Once m_Destroyed is set, the bool
        /// conversion gives false and name throws MissingReferenceException through CheckAlive.
        /// Destroy queues the object through Engine.QueueDestroy, and DestroyImmediate removes it
        /// through Engine.DestroyNow, both only after CanDestroy has rejected null, assets and
        /// Transforms. FindObjectsOfType walks Engine.SceneObjects and skips objects that are
        /// inactive in the hierarchy.
        /// </summary>
        internal string m_Name;
        internal bool m_Destroyed;
        internal bool m_Destroying;
        internal bool m_IsAsset = Engine.s_AssetDepth > 0;

        public string name
        {
            get { CheckAlive(); return NameInternal; }
            set { CheckAlive(); NameInternal = value; }
        }

        internal virtual string NameInternal
        {
            get { return m_Name ?? ""; }
            set { m_Name = value; }
        }

        internal void CheckAlive()
        {
            if (m_Destroyed)
            {
                throw new MissingReferenceException("The object of type '" + GetType().Name
                    + "' has been destroyed but you are still trying to access it.");
            }
        }

        public override string ToString()
        {
            return m_Destroyed ? "null" : NameInternal + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public static bool operator ==(Object x, Object y)
        {
            if ((object)x == null)
            {
                return (object)y == null || y.m_Destroyed;
            }
            return (object)y == null ? x.m_Destroyed : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Instantiate(original, position, rotation);
        }

        // Destroyed at the end of the frame (after t seconds of game time).
        public static void Destroy(Object obj, float t = 0f)
        {
            if (CanDestroy(obj))
            {
                Engine.QueueDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (CanDestroy(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        private static bool CanDestroy(Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.m_IsAsset || obj is Transform)
            {
                Debug.LogError("Can't destroy " + obj + ": assets and Transforms can't be destroyed.");
                return false;
            }
            return true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if (go == null)
            {
                return;
            }
            if ((object)go.m_Transform.m_Parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
                return;
            }
            go.m_DontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        // Components (and objects) of the type on active scene objects.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.ActiveInHierarchyInternal)
                {
                    if (go is T)
                    {
                        found.Add(go as T);
                    }
                    found.AddRange(go.ComponentsOf<T>());
                }
            }
            return found.ToArray();
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message)
        {
        }
    }
}
