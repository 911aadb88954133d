// Stand-in for the Unity engine (UnityEngine): what Object.Instantiate copies. A GameObject (or a component's
// GameObject) is copied with its children and components; on a game script the fields Unity serializes are
// copied (public or [SerializeField], not [NonSerialized]; values of serializable types: primitives, strings,
// structs, engine objects, arrays and List<> of those, [Serializable] classes, deep-copied), on an engine
// component every field. References to objects inside the copied tree point to their copies. The copy is a
// new root named "<name>(Clone)"; its Awake/OnEnable run once it is complete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = (Object)New(original.GetType());
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var root = CopyTree(srcGo, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, map, 0);
                    if (c is Behaviour b) ((Behaviour)pair.Value).m_Enabled = b.m_Enabled;
                }
            root.name = srcGo.name + "(Clone)";
            root.transform.localPosition = position ?? srcGo.transform.position;
            root.transform.localRotation = rotation ?? srcGo.transform.rotation;
            root._activeSelf = srcGo._activeSelf;
            PlayerLoop.RefreshTree(root);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go._activeSelf = parent != null && src._activeSelf; // the root stays inactive until filled in
            if (parent != null) go.transform.parent = parent;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src._components)
                if (!(c is Transform)) { var cc = (Component)New(c.GetType()); go.Attach(cc); map[c] = cc; }
            foreach (var child in src.transform._children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
            ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

        static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(Fields))
                {
                    if (engine) { f.SetValue(dst, Copy(f.GetValue(src), map, depth, true)); continue; }
                    if (f.IsNotSerialized || f.IsInitOnly || f.IsLiteral || !(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !Serializable(f.FieldType)) continue;
                    f.SetValue(dst, Copy(f.GetValue(src), map, depth, false));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            // Unlike Unity, which does not serialize a list whose elements are themselves lists or
            // arrays, this check accepts such a List<> when the inner type passes.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");
        }

        // Engine fields (engine = true) keep what can't be copied; script fields drop it, as Unity does.
        static object Copy(object v, Dictionary<object, object> map, int depth, bool engine)
        {
            // A null script field of a [Serializable] class stays null in the copy here, while
            // Unity gives it a new instance when it deserializes.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (depth >= 10) return engine ? v : null;
            if (v is Array a && t.GetArrayRank() == 1)
            {
                var r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth + 1, engine), i);
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) r.Add(Copy(e, map, depth + 1, engine));
                return r;
            }
            if (engine && v is IDictionary d && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var r = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in d) r[e.Key] = Copy(e.Value, map, depth + 1, true);
                return r;
            }
            if (!engine && Serializable(t)) { var r = New(t); CopyFields(v, r, map, depth + 1); return r; }
            return engine ? v : null;
        }
    }
}
