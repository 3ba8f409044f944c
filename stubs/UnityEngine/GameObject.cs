// Stand-in of UnityEngine.GameObject: not the real thing. Holds components (always a RectTransform first),
// the active flag, tag and layer; messages go through World (Awake/OnEnable/OnDisable in Unity's order).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool inWorld;          // false for prefabs (Resources) and objects being built
        internal bool dontDestroy;
        RectTransform _transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool inWorld)
        {
            this.name = name;
            // Every new object gets a RectTransform as its transform in this stub, whereas Unity
            // gives a plain Transform unless a RectTransform is added.
            _transform = new RectTransform();
            _transform.gameObject = this;
            components.Add(_transform);
            if (inWorld) World.Register(this);
        }

        public Transform transform { get { return _transform; } }
        internal RectTransform rect { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t != null; t = t.parent)
                    if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            bool now = activeInHierarchy;
            if (inWorld && was != now) World.ActiveChanged(this, now);
        }

        /// <summary>
        /// This stub makes a bare object named after the primitive type, with no mesh, renderer or
        /// collider, whereas Unity adds a MeshFilter, a MeshRenderer and a fitting collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            return new GameObject(type.ToString());
        }

        // ---- components ----
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform)) return _transform;
            foreach (var t in World.RequiredTypes(type))
                if (GetComponent(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (inWorld) World.ComponentAdded(c);
            return c;
        }
        internal Component AddComponentQuiet(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var l = new List<T>(); Collect(l, true, includeInactive); return l.Count > 0 ? l[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(l, true, includeInactive); return l.ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (Transform t = _transform; t != null; t = t.parent)
            {
                if (!t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && o == null)) return c;
            }
            return default(T);
        }

        void Collect<T>(List<T> into, bool children, bool includeInactive)
        {
            IEnumerable<GameObject> gos = children ? World.Tree(this) : new[] { this };
            foreach (var go in gos)
            {
                if (children && !includeInactive && !go.activeInHierarchy) continue;
                foreach (var c in go.components) if (!c.destroyed && c is T t) into.Add(t);
            }
        }

        // ---- messages ----
        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            bool any = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && World.CallMessage(mb, methodName, value, true)) any = true;
            if (!any)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----
        /// <summary>Active object by name, or by '/' path ("/Canvas/x" from a root).</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool rooted = name.StartsWith("/");
            string p = name.TrimStart('/');
            foreach (var go in World.AllInOrder())
            {
                if (!go.activeInHierarchy) continue;
                if (p.IndexOf('/') < 0) { if (go.name == p && (!rooted || go.transform.parent == null)) return go; continue; }
                if (World.PathOf(go) == p || (!rooted && World.PathOf(go).EndsWith("/" + p))) return go;
            }
            return null;
        }
    }
}
