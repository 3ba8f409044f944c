// Stand-in of Unity's player loop internals: not the real thing. Keeps the scene roots, calls the
// script messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) by reflection in
// Unity's order, and does the deferred Destroy at the end of a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scripts are driven through a tree walk that starts at each root, in root order, and yields
    /// every object before its children. Message methods are looked up by reflection and cached by
    /// type and message name, misses included. Per-script flags keep Awake and Start to one call
    /// each, pair OnEnable with OnDisable, and skip destroyed scripts. Activation, enabling and
    /// adding a component wake scripts at once. RunStarts, RunMessage and RunDestroys make up a
    /// frame, and RunDestroys removes each queued object whose time has come. Clear destroys every
    /// live root and empties the queue and the coroutines.
    /// </summary>
    internal static class World
    {
        internal static List<GameObject> roots = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static void Clear()
        {
            foreach (var r in roots.ToArray()) if (!r.destroyed) DestroyNow(r);
            roots = new List<GameObject>();
            destroyQueue.Clear();
            Coroutines.Clear();
        }

        internal static void Register(GameObject go)
        {
            go.inWorld = true;
            if (go.transform.parent == null && !roots.Contains(go)) roots.Add(go);
        }

        // ---- walking ----
        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var c in go.transform.children.ToArray())
                foreach (var g in Tree(c.gameObject)) yield return g;
        }
        internal static List<GameObject> AllInOrder()
        {
            var l = new List<GameObject>();
            foreach (var r in roots.ToArray()) l.AddRange(Tree(r));
            return l;
        }
        internal static string PathOf(GameObject go)
        {
            string p = go.name;
            for (var t = go.transform.parent; t != null; t = t.parent) p = t.gameObject.name + "/" + p;
            return p;
        }
        internal static IEnumerable<Type> RequiredTypes(Type type)
        {
            foreach (var a in type.GetCustomAttributes(true))
            {
                if (a.GetType().Name != "RequireComponent") continue;
                foreach (var f in a.GetType().GetFields())
                    if (f.FieldType == typeof(Type) && f.GetValue(a) is Type t) yield return t;
                foreach (var p in a.GetType().GetProperties())
                    if (p.PropertyType == typeof(Type) && p.GetValue(a, null) is Type t2) yield return t2;
            }
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "::" + name;
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { m = mi; break; }
                if (m != null) break;
            }
            methods[key] = m;
            return m;
        }

        /// <summary>Calls a message on a script; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg = null, bool withArg = false)
        {
            var m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object r = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg });
                if (r is System.Collections.IEnumerator e && (name == "Start")) Coroutines.Start(mb, e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            CallMessage(mb, "Awake");
        }
        static void Enable(MonoBehaviour mb)
        {
            if (mb.onEnableCalled || mb.destroyed) return;
            mb.onEnableCalled = true;
            CallMessage(mb, "OnEnable");
        }
        static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnableCalled) return;
            mb.onEnableCalled = false;
            CallMessage(mb, "OnDisable");
        }

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
            Awake(mb);
            if (mb.enabled && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        /// <summary>Awake/OnEnable (or OnDisable) for every script whose object changed state.</summary>
        internal static void ActiveChanged(GameObject go, bool now)
        {
            foreach (var g in new List<GameObject>(Tree(go)))
            {
                if (g.activeInHierarchy != now || g.destroyed) continue;
                foreach (var c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || c.destroyed) continue;
                    if (now)
                    {
                        Awake(mb);
                        if (mb.enabled && g.activeInHierarchy) Enable(mb);
                    }
                    else
                    {
                        Disable(mb);
                        Coroutines.StopAll(mb);
                    }
                }
            }
        }
        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (!(b is MonoBehaviour mb)) return;
            if (value) { Awake(mb); Enable(mb); } else Disable(mb);
        }

        /// <summary>Brings a built tree (scene or clone) into the world and wakes its scripts.</summary>
        internal static void Activate(GameObject root)
        {
            foreach (var g in Tree(root)) g.inWorld = true;
            if (root.transform.parent == null && !roots.Contains(root)) roots.Add(root);
            if (root.activeInHierarchy) ActiveChanged(root, true);
        }

        // ---- the frame ----
        internal static List<MonoBehaviour> Scripts()
        {
            var l = new List<MonoBehaviour>();
            foreach (var go in AllInOrder())
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb) l.Add(mb);
            return l;
        }
        internal static void RunStarts()
        {
            foreach (var mb in Scripts())
                if (!mb.started && mb.awoken && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    CallMessage(mb, "Start");
                }
        }
        internal static void RunMessage(string name)
        {
            foreach (var mb in Scripts())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) CallMessage(mb, name);
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        internal static void RunDestroys()
        {
            var due = new List<Object>();
            for (int i = 0; i < destroyQueue.Count; i++)
                if (destroyQueue[i].Value <= Time.time) { due.Add(destroyQueue[i].Key); destroyQueue.RemoveAt(i); i--; }
            foreach (var o in due) if (!o.destroyed) DestroyNow(o);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = new List<GameObject>(Tree(go));
                if (go.inWorld)
                    foreach (var g in tree)
                        foreach (var c in g.components.ToArray())
                            if (c is MonoBehaviour mb) { Disable(mb); Coroutines.StopAll(mb); }
                if (go.inWorld)
                    foreach (var g in tree)
                        foreach (var c in g.components.ToArray())
                            if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) CallMessage(mb, "OnDestroy");
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                else roots.Remove(go);
                foreach (var g in tree)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                }
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c is MonoBehaviour mb && c.gameObject.inWorld)
                {
                    Disable(mb); Coroutines.StopAll(mb);
                    if (mb.awoken) CallMessage(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
    }
}
