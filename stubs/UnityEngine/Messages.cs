// Stand-in for the Unity engine: script messages (Awake, Update, SendMessage, Invoke...) found and called by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<(Type, string), List<MethodInfo>> s_Cache = new Dictionary<(Type, string), List<MethodInfo>>();

        // The most derived method of that name taking nothing or, when withValue, one taking the
        // value (with no value, a reference parameter): preferred when there is a value.
        internal static MethodInfo Find(Type type, string name, object value, bool withValue)
        {
            List<MethodInfo> candidates;
            if (!s_Cache.TryGetValue((type, name), out candidates))
            {
                candidates = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Flags))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1)
                        {
                            candidates.Add(m);
                        }
                    }
                }
                s_Cache[(type, name)] = candidates;
            }
            MethodInfo none = candidates.Find(m => m.GetParameters().Length == 0);
            MethodInfo one = !withValue ? null : candidates.Find(m =>
            {
                ParameterInfo[] ps = m.GetParameters();
                Type p = ps.Length == 1 ? ps[0].ParameterType : null;
                return p != null && (value != null ? p.IsInstanceOfType(value) : !p.IsValueType || Nullable.GetUnderlyingType(p) != null);
            });
            return value != null ? one ?? none : none ?? one;
        }

        // Calls the method (with the value when it takes one); a throw is logged, not passed on.
        internal static object Invoke(MonoBehaviour target, MethodInfo m, object value)
        {
            try
            {
                return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
        }
    }
}
