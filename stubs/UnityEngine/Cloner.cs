// Stand-in for the Unity engine (Object.Instantiate): copies objects as Unity's serialisation would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Clones a GameObject tree (or a lone object). New components are made with their constructors,
    /// so field initialisers run; then the serialised fields are copied: public and [SerializeField]
    /// fields of serialisable types, [Serializable] classes, arrays and lists deep; the engine's own
    /// components copy all their fields but [NonSerialized] ones. References into the original tree
    /// point at the clone's matching objects; references outside stay.
    /// </summary>
    internal static class Cloner
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private const int MaxDepth = 10;

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject srcRoot = original as GameObject;
            if ((object)srcRoot == null && original is Component)
            {
                srcRoot = ((Component)original).m_GameObject;
            }
            if ((object)srcRoot == null)
            {
                return CloneLoneObject(original, map);
            }
            Engine.BeginDefer();
            try
            {
                GameObject clone = CloneTree(srcRoot, map);
                clone.SetNameInternal(srcRoot.GetNameInternal() + "(Clone)");
                foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
                {
                    if (pair.Key is Component)
                    {
                        CopyComponent((Component)pair.Key, (Component)pair.Value, map);
                    }
                }
                RegisterTree(clone);
                Place(clone.m_Transform, srcRoot.m_Transform, parent, worldPositionStays, position, rotation);
            }
            finally
            {
                Engine.EndDefer();
            }
            return map[original];
        }

        private static void Place(Transform ct, Transform st, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            ct.m_LocalScale = st.m_LocalScale;
            if (position.HasValue)
            {
                if ((object)parent != null)
                {
                    ct.SetParent(parent, false);
                }
                ct.position = position.Value;
                ct.rotation = rotation.Value;
                return;
            }
            if ((object)parent != null && !worldPositionStays)
            {
                ct.m_LocalPosition = st.m_LocalPosition;
                ct.m_LocalRotation = st.m_LocalRotation;
                ct.SetParent(parent, false);
                return;
            }
            ct.m_LocalPosition = st.WorldPosition;
            ct.m_LocalRotation = st.WorldRotation;
            if ((object)parent != null)
            {
                ct.SetParent(parent, true);
            }
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.GetNameInternal());
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.m_Tag = src.m_Tag;
            go.layer = src.layer;
            map[src] = go;
            foreach (Component sc in src.m_Components)
            {
                if (sc.m_Destroyed)
                {
                    continue;
                }
                Transform st = sc as Transform;
                if ((object)st != null)
                {
                    Transform ct = st is RectTransform ? go.AddComponent<RectTransform>() : go.m_Transform;
                    ct.m_LocalPosition = st.m_LocalPosition;
                    ct.m_LocalRotation = st.m_LocalRotation;
                    ct.m_LocalScale = st.m_LocalScale;
                    map[st] = ct;
                    continue;
                }
                Component c = (Component)CreateInstance(sc.GetType());
                go.Attach(c);
                map[sc] = c;
            }
            foreach (Transform child in src.m_Transform.m_Children)
            {
                if (child.m_GameObject.m_Destroyed)
                {
                    continue;
                }
                GameObject cc = CloneTree(child.m_GameObject, map);
                cc.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(cc.m_Transform);
            }
            return go;
        }

        private static void RegisterTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                Engine.ComponentAdded(c);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                RegisterTree(child.m_GameObject);
            }
        }

        private static Object CloneLoneObject(Object original, Dictionary<Object, Object> map)
        {
            Object copy = (Object)CreateInstance(original.GetType());
            map[original] = copy;
            CopyFields(original, copy, original.GetType(), typeof(Object), map, 0);
            copy.SetNameInternal(original.GetNameInternal() + "(Clone)");
            return copy;
        }

        private static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            Type stop = src is Transform ? typeof(Transform)
                : src is MonoBehaviour ? typeof(MonoBehaviour)
                : src is Behaviour ? typeof(Behaviour)
                : typeof(Component);
            CopyFields(src, dst, src.GetType(), stop, map, 0);
            if (src is Behaviour)
            {
                ((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
            }
        }

        /// <summary>Copies the fields declared from type down to (not including) stop.</summary>
        private static void CopyFields(object src, object dst, Type type, Type stop, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(FieldFlags))
                {
                    if (ShouldCopy(f, engine))
                    {
                        f.SetValue(dst, CopyValue(f.GetValue(src), map, depth + 1));
                    }
                }
            }
        }

        private static bool ShouldCopy(FieldInfo f, bool engine)
        {
            if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (engine)
            {
                return true;
            }
            if (f.IsInitOnly)
            {
                return false;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
            {
                return false;
            }
            return IsSerializableType(f.FieldType);
        }

        /// <summary>The engine's own types (namespace UnityEngine...) serialise their whole state.</summary>
        private static bool IsEngineType(Type t)
        {
            string ns = t.Namespace;
            return t.Assembly == typeof(Object).Assembly && ns != null && (ns == "UnityEngine" || ns.StartsWith("UnityEngine.", StringComparison.Ordinal));
        }

        /// <summary>What Unity would serialise in a script's field.</summary>
        private static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            }
            if (IsList(t))
            {
                return IsSerializableElement(t.GetGenericArguments()[0]);
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsPointer)
            {
                return false;
            }
            if (IsEngineType(t))
            {
                return true;
            }
            if (t.Assembly == typeof(object).Assembly)
            {
                return false;
            }
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsSerializableElement(Type e)
        {
            return !e.IsArray && !IsList(e) && IsSerializableType(e);
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null)
            {
                return null;
            }
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal || v is Type || v is MemberInfo)
            {
                return v;
            }
            Object o = v as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Delegate d = v as Delegate;
            if ((object)d != null)
            {
                return RemapDelegate(d, map);
            }
            if (depth > MaxDepth)
            {
                return v;
            }
            if (t.IsArray)
            {
                Array a = (Array)v;
                if (a.Rank != 1)
                {
                    return a.Clone();
                }
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                }
                return na;
            }
            if (IsList(t))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v)
                {
                    nl.Add(CopyValue(x, map, depth + 1));
                }
                return nl;
            }
            if (v is IDictionary && t.GetConstructor(Type.EmptyTypes) != null)
            {
                IDictionary nd = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)v)
                {
                    nd[CopyValue(e.Key, map, depth + 1)] = CopyValue(e.Value, map, depth + 1);
                }
                return nd;
            }
            bool deep = IsEngineType(t) || (t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false));
            if (!deep)
            {
                return v;
            }
            object copy = t.IsValueType ? s_MemberwiseClone.Invoke(v, null) : CreateInstance(t);
            CopyFields(v, copy, t, typeof(object), map, depth);
            return copy;
        }

        private static readonly MethodInfo s_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Listeners whose target is in the original tree are bound to the clone's object.</summary>
        private static Delegate RemapDelegate(Delegate d, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                Delegate np = part;
                Object target = part.Target as Object;
                Object mapped;
                if ((object)target != null && map.TryGetValue(target, out mapped))
                {
                    np = Delegate.CreateDelegate(part.GetType(), mapped, part.Method, false) ?? part;
                }
                result = Delegate.Combine(result, np);
            }
            return result;
        }

        private static object CreateInstance(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }
    }
}
