// Stand-in for the Unity engine: script messages (Awake, Update, SendMessage, Invoke...) found and called by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Finds and calls script methods by name, as Unity's messages do.</summary>
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string), MethodInfo> s_Lifecycle = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The most derived instance method of that name taking no parameters.</summary>
        internal static MethodInfo FindLifecycle(Type type, string name)
        {
            (Type, string) key = (type, name);
            MethodInfo found;
            if (s_Lifecycle.TryGetValue(key, out found))
            {
                return found;
            }
            found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            s_Lifecycle[key] = found;
            return found;
        }

        /// <summary>
        /// The method of that name taking the value (or, with no value, a reference parameter),
        /// else one taking nothing.
        /// </summary>
        internal static MethodInfo FindForValue(Type type, string name, object value)
        {
            MethodInfo none = null;
            MethodInfo one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && none == null)
                    {
                        none = m;
                    }
                    else if (ps.Length == 1 && one == null)
                    {
                        Type p = ps[0].ParameterType;
                        if (value != null ? p.IsInstanceOfType(value) : (!p.IsValueType || Nullable.GetUnderlyingType(p) != null))
                        {
                            one = m;
                        }
                    }
                }
            }
            if (value != null)
            {
                return one ?? none;
            }
            return none ?? one;
        }

        /// <summary>Calls the method (with the value when it takes one); a throw is logged, not passed on.</summary>
        internal static object Invoke(MonoBehaviour target, MethodInfo m, object value)
        {
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }
    }
}
