// Stand-in of Unity's Instantiate: not the real thing. Deep clone of an object's GameObject tree: the
// component values are copied as Unity serializes them (scripts: public and [SerializeField] fields;
// engine components: all their state) and references to objects inside the original point into the
// clone. Events get the listeners the view wired (persistent ones), not those added by code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos = null, Quaternion? rot = null)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return CloneAsset(original);

            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, map);
            root.name = src.name + "(Clone)";
            Vector3 wp = src.transform.position; Quaternion wr = src.transform.rotation;
            if (parent != null)
            {
                root.transform.parentT = parent;
                parent.children.Add(root.transform);
                if (worldStays) { root.transform.position = wp; root.transform.rotation = wr; }
            }
            if (pos.HasValue) { root.transform.position = pos.Value; root.transform.rotation = rot.Value; }
            if (parent == null || parent.gameObject.inWorld) World.Activate(root);
            return map[original];
        }

        /// <summary>Copy of a tree, outside the world (no messages yet); map gets original -> copy.</summary>
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CopyObjects(src, null, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            foreach (var p in pairs) CopyViewCalls(p.Key, p.Value, map);
            return root;
        }

        static GameObject CopyObjects(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name, false);
            go.activeSelfFlag = src.activeSelfFlag; go.tag = src.tag; go.layer = src.layer;
            map[src] = go;
            RectTransform st = src.rect, dt = go.rect;
            map[st] = dt;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            dt.sizeDelta = st.sizeDelta; dt.anchorMin = st.anchorMin; dt.anchorMax = st.anchorMax; dt.pivot = st.pivot;
            if (parent != null) { dt.parentT = parent; parent.children.Add(dt); }
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = go.AddComponentQuiet(c.GetType());
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (var ch in st.children) if (!ch.destroyed) CopyObjects(ch.gameObject, dt, map, pairs);
            return go;
        }

        static bool IsBase(Type t)
        {
            return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
        }
        internal static bool IsEngineType(Type t) { return t.Namespace != null && t.Namespace.StartsWith("UnityEngine"); }
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsNotSerialized) return false;
            return (f.IsPublic && !f.IsInitOnly) || f.IsDefined(typeof(SerializeField), true);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); !IsBase(t); t = t.BaseType)
            {
                bool engine = IsEngineType(t);
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !IsSerialized(f)) continue;
                    if (f.IsStatic) continue;
                    if (CopyValue(f.GetValue(src), map, engine, out var v)) f.SetValue(dst, v);
                }
            }
        }

        /// <summary>False when Unity would not serialize the value (the copy keeps its own initial value).</summary>
        static bool CopyValue(object v, Dictionary<Object, Object> map, bool engine, out object result)
        {
            result = v;
            // A null field of a [Serializable] class stays null in the copy, unlike Unity, whose
            // serializer cannot store null for such classes and gives the clone a new instance.
            if (v == null) return true;
            if (v is Object o) { result = map.TryGetValue(o, out var m) ? m : o; return true; }
            var t = v.GetType();
            // Every struct is copied as it is, unlike Unity, which serializes a script's own
            // struct only when it is marked [Serializable] and otherwise leaves the clone's field
            // at its default.
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return true;
            if (v is UnityEventBase) { result = Activator.CreateInstance(t, true); return true; }
            if (v is Array a)
            {
                var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { CopyValue(a.GetValue(i), map, engine, out var e); na.SetValue(e, i); }
                result = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { CopyValue(e, map, engine, out var ne); nl.Add(ne); }
                result = nl; return true;
            }
            if (v is Delegate) return engine;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return engine;
            if (!t.IsSerializable && !engine) return false;
            if (!t.IsSerializable) return true;
            var copy = Activator.CreateInstance(t, true);
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if ((engine || IsSerialized(f)) && CopyValue(f.GetValue(v), map, engine, out var fv)) f.SetValue(copy, fv);
            result = copy; return true;
        }

        static void CopyViewCalls(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src.viewCalls == null) return;
            foreach (var vc in src.viewCalls)
            {
                var target = map.TryGetValue(vc.target, out var m) ? (Component)m : vc.target;
                ViewReader.Wire(dst, vc.eventName, target, vc.method);
            }
        }

        static Object CloneAsset(Object original)
        {
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            // An asset gets a shallow copy of all fields, private and [NonSerialized] ones too,
            // with references shared; Unity clones through serialization instead, so unserialized
            // fields keep their initial values and serializable nested classes are copied.
            for (var t = original.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(copy, f.GetValue(original));
            copy.name = original.name + "(Clone)";
            return copy;
        }
    }
}
