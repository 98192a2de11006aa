// Stand-in for part of the Unity engine: serialized fields (their defaults) and Instantiate's copy of an object tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serialization
    {
        static readonly Assembly engineAssembly = typeof(Object).Assembly;
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool IsGameType(Type t) { return t.Assembly != engineAssembly; }

        // Engine-core types whose state the host keeps itself.
        static bool IsCoreType(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)
                || t == typeof(Transform) || t == typeof(GameObject) || t == typeof(ScriptableObject);
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        // The serialized fields that the game's own classes declare (public or [SerializeField]).
        internal static IEnumerable<FieldInfo> GameFields(Type type)
        {
            for (Type t = type; t != null && IsGameType(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (IsSerialized(f)) yield return f;
        }

        // A [Serializable] class of the game's or the stand-ins' (the engine never serializes the runtime's own collections).
        static bool IsSerializableClass(Type t)
        {
            string assembly = t.Assembly.GetName().Name;
            if (assembly.StartsWith("System") || assembly == "mscorlib" || assembly == "netstandard") return false;
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t != typeof(string) && !t.IsArray && !t.ContainsGenericParameters && t.IsDefined(typeof(SerializableAttribute), false)
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

        // As the engine's serializer leaves them: strings "", arrays and lists empty, [Serializable] classes made.
        internal static void Normalize(object target) { Normalize(target, 0); }

        static void Normalize(object target, int depth)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in GameFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type ft = f.FieldType;
                try
                {
                    if (ft == typeof(string)) f.SetValue(target, "");
                    else if (ft.IsArray && ft.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (IsList(ft)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (IsSerializableClass(ft) && ft != target.GetType())
                    {
                        object value = Activator.CreateInstance(ft, true);
                        if (IsGameType(ft)) Normalize(value, depth + 1);
                        f.SetValue(target, value);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        // ---------------- Instantiate ----------------

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            Component comp = original as Component;
            if ((object)go == null && (object)comp == null)
            {
                // The copy is memberwise, so fields holding reference types point at the same
                // objects as the original. Unity instead copies the object through serialization,
                // which gives nested serializable values copies of their own.
                Object copy = (Object)CloneShallow(original);
                copy.instanceId = Object.NewId();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = (object)go != null ? go : comp.gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone;
            EngineHost.Suspend(true);
            try
            {
                clone = CopyTree(source, map, pairs);
                foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
                clone.name = source.name + "(Clone)";
                if ((object)parent != null) clone.transform.SetParent(parent, worldStays);
                if (position.HasValue) clone.transform.position = position.Value;
                if (rotation.HasValue) clone.transform.rotation = rotation.Value;
            }
            finally
            {
                EngineHost.Suspend(false);
            }
            EngineHost.Refresh(clone);
            return (object)go != null ? (Object)clone : (Object)map[comp];
        }

        static object CloneShallow(object o)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject ng = new GameObject(src.name, false);
            ng.m_ActiveSelf = src.m_ActiveSelf;
            ng.layer = src.layer;
            ng.tag = src.tag;
            ng.isStatic = src.isStatic;
            ng.placeholder = src.placeholder;
            map[src] = ng;
            map[src.transform] = ng.transform;
            ng.transform.localPosition = src.transform.localPosition;
            ng.transform.localRotation = src.transform.localRotation;
            ng.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component nc = EngineHost.NewComponent(c.GetType(), ng);
                if ((object)nc == null) continue;
                Behaviour b = c as Behaviour;
                if ((object)b != null) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                ng.components.Add(nc);
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in src.transform.m_Children.ToArray())
            {
                if (child.gameObject.destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map, pairs);
                cc.transform.SetParent(ng.transform, false);
            }
            return ng;
        }

        static readonly object Leave = new object();

        // Game classes: their serialized fields are copied (others keep what the constructor gave).
        // Other stand-ins and engine components: every field but delegates and the host's own state.
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && !IsCoreType(t); t = t.BaseType)
            {
                bool game = IsGameType(t);
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsLiteral || f.IsStatic) continue;
                    if (game ? !IsSerialized(f) : typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object v = CopyValue(f.GetValue(src), map, game, 0);
                    if (v == Leave) continue;
                    try
                    {
                        f.SetValue(dst, v);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool game, int depth)
        {
            if (v == null) return null;
            Object uo = v as Object;
            if ((object)uo != null)
            {
                object mapped;
                return map.TryGetValue(uo, out mapped) ? mapped : uo;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Delegate) return game ? Leave : null;
            if (depth > 7) return game ? Leave : v;
            if (t.IsArray)
            {
                Array a = (Array)v;
                // A multidimensional array is returned as the same instance, so a game field of
                // that type ends up shared with the original. Unity does not serialize such
                // arrays, so its clone keeps what the constructor gave.
                if (a.Rank != 1) return v;
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = CopyValue(a.GetValue(i), map, game, depth + 1);
                    if (e != Leave) copy.SetValue(e, i);
                }
                return copy;
            }
            if (IsList(t))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e = CopyValue(item, map, game, depth + 1);
                    list.Add(e == Leave ? null : e);
                }
                return list;
            }
            if (IsSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map);
                return copy;
            }
            return game ? Leave : v;
        }
    }
}
