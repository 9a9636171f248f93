// Stand-in for the Unity engine (Object.Instantiate): copies objects as Unity's serialisation would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    // Clones a GameObject tree. New components are made with their constructors, so field
    // initialisers run; then the serialised fields are copied: public and [SerializeField] fields of
    // serialisable types, [Serializable] classes, arrays and lists deep; the engine's own types copy
    // all their fields but [NonSerialized] ones. References into the original tree point at the
    // clone's matching objects; references outside stay.
    internal static class Cloner
    {
        private const BindingFlags FieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject srcRoot = original as GameObject ?? ((Component)original).m_GameObject;
            Engine.BeginDefer();
            try
            {
                GameObject clone = CloneTree(srcRoot, map);
                clone.m_Name += "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in new List<KeyValuePair<Object, Object>>(map))
                {
                    if (pair.Key is Component)
                    {
                        CopyComponent((Component)pair.Key, (Component)pair.Value, map);
                    }
                }
                RegisterTree(clone);
                Transform ct = clone.m_Transform;
                ct.m_LocalPosition = position ?? srcRoot.m_Transform.WorldPosition;
                ct.m_LocalRotation = rotation ?? srcRoot.m_Transform.WorldRotation;
            }
            finally
            {
                Engine.EndDefer();
            }
            return map[original];
        }

        private static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.m_Name);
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

        // Copies the fields declared from type down to (not including) stop.
        private static void CopyFields(object src, object dst, Type type, Type stop, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = type; t != stop && t != typeof(object); t = t.BaseType)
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
            if (f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (engine)
            {
                return true;
            }
            return !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType);
        }

        private static bool IsEngineType(Type t)
        {
            string ns = t.Namespace;
            return t.Assembly == typeof(Object).Assembly && ns != null && ns.StartsWith("UnityEngine", StringComparison.Ordinal);
        }

        // What Unity would serialise in a script's field.
        private static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsArray || IsList(t))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                return (!t.IsArray || t.GetArrayRank() == 1) && !e.IsArray && !IsList(e) && IsSerializableType(e);
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract)
            {
                return false;
            }
            return IsEngineType(t) || IsSerializableClass(t);
        }

        private static bool IsSerializableClass(Type t)
        {
            return t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
        }

        private static bool IsList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        // Depth is capped at 10: deeper values are shared, not copied.
        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            Type t = v?.GetType();
            // A null value comes back as null, so a null field of a [Serializable] class stays
            // null in the clone; Unity's serialiser has no null for such classes and gives the
            // clone a new default instance instead.
            if (v == null || t.IsPrimitive || t.IsEnum || v is string || v is decimal || v is Type || v is MemberInfo)
            {
                return v;
            }
            Object o = v as Object;
            if ((object)o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (v is Delegate)
            {
                return RemapDelegate((Delegate)v, map);
            }
            if (depth > 10)
            {
                return v;
            }
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                Array a = (Array)v;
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
            if (!IsEngineType(t) && !IsSerializableClass(t))
            {
                return v;
            }
            // A boxed struct here is already a private copy, so its fields are copied in place.
            object copy = t.IsValueType ? v : CreateInstance(t);
            // The copy takes the value's runtime type and all of that type's fields, whereas Unity
            // serialises a plain class by the field's declared type, so a subclass instance there
            // would come back as the declared class.
            CopyFields(v, copy, t, typeof(object), map, depth);
            return copy;
        }

        // Listeners whose target is in the original tree are bound to the clone's object.
        private static Delegate RemapDelegate(Delegate d, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (Delegate part in d.GetInvocationList())
            {
                Object target = part.Target as Object;
                Object mapped;
                Delegate np = (object)target != null && map.TryGetValue(target, out mapped)
                    ? Delegate.CreateDelegate(part.GetType(), mapped, part.Method, false) ?? part
                    : part;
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
