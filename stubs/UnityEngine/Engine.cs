// Stand-in of the Unity player itself: not the real thing. The host and the tests drive the engine
// through this class: boot, advance frames, and give the input a phone's screen would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static string assetsPath, prefsPath;
        static readonly List<Action> nextFrame = new List<Action>();
        static GameObject pressTarget, dragTarget;
        static PointerEventData pointer;
        static bool moved;

        /// <summary>src/Assets; default: found by walking up from the current dir and the app's base dir.</summary>
        public static string AssetsPath
        {
            get { return assetsPath ?? (assetsPath = FindAssets()); }
            set { assetsPath = value; }
        }
        /// <summary>PlayerPrefs file; default env GAME_PREFS or &lt;AssetsPath&gt;/../../.prefs.</summary>
        public static string PrefsPath
        {
            get
            {
                if (prefsPath != null) return prefsPath;
                var env = Environment.GetEnvironmentVariable("GAME_PREFS");
                return prefsPath = !string.IsNullOrEmpty(env) ? env : Path.GetFullPath(Path.Combine(AssetsPath, "../../.prefs"));
            }
            set { prefsPath = value; PlayerPrefs.Reload(); }
        }
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        static string FindAssets()
        {
            foreach (var start in new[] { Environment.CurrentDirectory, AppDomain.CurrentDomain.BaseDirectory, Path.GetDirectoryName(SourceFile()) })
                for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                {
                    var p = Path.Combine(d.FullName, "src", "Assets");
                    if (Directory.Exists(p)) return p;
                }
            throw new DirectoryNotFoundException("src/Assets not found above " + Environment.CurrentDirectory + "; set Engine.AssetsPath");
        }

        static string SourceFile([System.Runtime.CompilerServices.CallerFilePath] string path = "") { return path; }

        /// <summary>Clears the world, calls the [RuntimeInitializeOnLoadMethod]s around loading the first scene.</summary>
        public static void Boot(string firstScene = null)
        {
            Debug.mainThread = System.Threading.Thread.CurrentThread.ManagedThreadId;
            World.Clear();
            Resources.Clear();
            SceneManager.Reset();
            Time.Reset(); Input.Reset(); UnityEngine.Screen.Reset();
            PlayerPrefs.Reload();
            lock (nextFrame) nextFrame.Clear();
            pressTarget = dragTarget = null; pointer = null;
            QuitRequested = false;

            try { Assembly.Load("Assembly-CSharp"); } catch (Exception) { }
            var before = new List<MethodInfo>(); var after = new List<MethodInfo>();
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a == typeof(Engine).Assembly || !References(a)) continue;
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (var t in types)
                {
                    if (t == null) continue;
                    foreach (var m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        foreach (RuntimeInitializeOnLoadMethodAttribute at in m.GetCustomAttributes(typeof(RuntimeInitializeOnLoadMethodAttribute), false))
                            (at.loadType == RuntimeInitializeLoadType.BeforeSceneLoad ? before : after).Add(m);
                }
            }
            foreach (var m in before) RunInit(m);
            string scene = firstScene;
            if (scene == null)
            {
                var list = SceneManager.BuildList();
                if (list.Count == 0) throw new FileNotFoundException("no scene in Scenes/scenes.txt");
                scene = list[0];
            }
            SceneManager.LoadNow(scene, LoadSceneMode.Single);
            foreach (var m in after) RunInit(m);
        }
        static void RunInit(MethodInfo m)
        {
            try { m.Invoke(null, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }
        static bool References(Assembly a)
        {
            foreach (var r in a.GetReferencedAssemblies()) if (r.Name == typeof(Engine).Assembly.GetName().Name) return true;
            return false;
        }

        /// <summary>One frame: queued actions, Start, Update, coroutines, LateUpdate, end of frame, destroys.</summary>
        public static void Step(float dt = 1f / 60f)
        {
            Time.Advance(dt);
            SceneManager.RunPending();
            Action[] actions;
            lock (nextFrame) { actions = nextFrame.ToArray(); nextFrame.Clear(); }
            foreach (var a in actions)
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            World.RunStarts();
            // No FixedUpdate message is sent in this frame, unlike Unity, which runs FixedUpdate
            // and the physics step before Update.
            World.RunMessage("Update");
            Coroutines.Tick(false);
            World.RunMessage("LateUpdate");
            // OnGUI is called once per frame, unlike Unity, which calls it for layout and for
            // repaint and again for input events.
            World.RunMessage("OnGUI");
            Coroutines.Tick(true);
            World.RunDestroys();
            SceneManager.RunPending();
            Input.EndFrame();
        }

        /// <summary>Steps 1/60 s frames until that many seconds have passed.</summary>
        public static void Wait(float seconds)
        {
            for (float t = 0f; t < seconds - 1e-4f; t += 1f / 60f) Step();
        }

        /// <summary>Thread-safe; the action runs at the start of the next Step.</summary>
        public static void RunNextFrame(Action a) { lock (nextFrame) nextFrame.Add(a); }

        /// <summary>By '/' path from a scene root, else the first active object whose path ends with it;
        /// PATH#N: the N-th active object whose path ends with PATH (items of a list share a name).</summary>
        public static GameObject Find(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            path = path.Trim('/');
            var all = World.AllInOrder();
            int hash = path.LastIndexOf('#');
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out int n))
            {
                string end = "/" + path.Substring(0, hash).Trim('/');
                foreach (var g in all) if (g.activeInHierarchy && ("/" + World.PathOf(g)).EndsWith(end) && --n == 0) return g;
                return null;
            }
            foreach (var g in all) if (g.activeInHierarchy && World.PathOf(g) == path) return g;
            foreach (var g in all) if (g.activeInHierarchy && ("/" + World.PathOf(g)).EndsWith("/" + path)) return g;
            foreach (var g in all) if (World.PathOf(g) == path) return g;
            return null;
        }

        static GameObject Need(string path)
        {
            var g = Find(path);
            if (g == null || !g.activeInHierarchy) throw new InvalidOperationException("no active object at " + path + "\n" + Screen());
            return g;
        }

        // ---- pointer ----
        /// <summary>Unity's ExecuteHierarchy: the first object from go upwards with an active handler T gets it.</summary>
        static GameObject Send<T>(GameObject go, Action<T> call) where T : class
        {
            for (var t = go == null ? null : go.transform; t != null; t = t.parent)
            {
                var hs = new List<T>();
                foreach (var c in t.gameObject.components)
                    if (c is T h && !(c is Behaviour b && !b.isActiveAndEnabled)) hs.Add(h);
                if (hs.Count == 0) continue;
                foreach (var h in hs)
                {
                    try { call(h); } catch (Exception e) { Debug.LogException(e); }
                }
                return t.gameObject;
            }
            return null;
        }
        static Vector2 ScreenPointOf(GameObject go)
        {
            var cam = Camera.main;
            var w = go.transform.position;
            var s = cam != null ? cam.WorldToScreenPoint(w) : new Vector3(w.x + UnityEngine.Screen.width / 2f, w.y + UnityEngine.Screen.height / 2f, 0f);
            return new Vector2(s.x, s.y);
        }

        /// <summary>Pointer down, up and click on the object (Button.onClick, Toggle flip), as a finger tap.</summary>
        public static void Tap(string path)
        {
            var go = Need(path);
            var pos = ScreenPointOf(go);
            var e = new PointerEventData { position = pos, pressPosition = pos };
            Send<IPointerEnterHandler>(go, h => h.OnPointerEnter(e));
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(e));
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
            Send<IPointerExitHandler>(go, h => h.OnPointerExit(e));
        }

        /// <summary>Finger down at screen point x,y on the object at path (null: no object): pointer down, begin drag.</summary>
        public static void Press(string path, float x, float y)
        {
            pressTarget = path == null ? null : Need(path);
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.held = true; Input.down = true;
            moved = false;
            pointer = new PointerEventData { position = new Vector2(x, y), pressPosition = new Vector2(x, y) };
            var e = pointer;
            Send<IPointerEnterHandler>(pressTarget, h => h.OnPointerEnter(e));
            Send<IPointerDownHandler>(pressTarget, h => h.OnPointerDown(e));
            // Begin drag is sent at once on press, unlike Unity's EventSystem, which sends it only
            // after the pointer moves past the drag threshold.
            dragTarget = Send<IBeginDragHandler>(pressTarget, h => h.OnBeginDrag(e));
        }
        /// <summary>Finger moved; with a path, it has moved onto that object (pointer enter).</summary>
        public static void Move(float x, float y, string over = null)
        {
            var p = new Vector2(x, y);
            var e = pointer ?? new PointerEventData { pressPosition = p };
            e.delta = p - (pointer != null ? pointer.position : p);
            e.position = p;
            Input.mousePosition = new Vector3(x, y, 0f);
            moved = true;
            Send<IDragHandler>(dragTarget ?? pressTarget, h => h.OnDrag(e));
            // Only enter reaches the new object; unlike Unity, the object the pointer left gets no
            // OnPointerExit.
            if (over != null) Send<IPointerEnterHandler>(Need(over), h => h.OnPointerEnter(e));
        }
        /// <summary>Finger up: pointer up, end drag (a click when the finger did not move).</summary>
        public static void Release(float x, float y)
        {
            var p = new Vector2(x, y);
            var e = pointer ?? new PointerEventData { pressPosition = p };
            e.delta = p - e.position; e.position = p;
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.held = false; Input.up = true;
            Send<IPointerUpHandler>(pressTarget, h => h.OnPointerUp(e));
            // A drag handler found at press blocks the click. So a still tap on a button inside a
            // draggable parent does not click here, whereas in Unity it does.
            if (dragTarget != null) Send<IEndDragHandler>(dragTarget, h => h.OnEndDrag(e));
            else if (!moved) Send<IPointerClickHandler>(pressTarget, h => h.OnPointerClick(e));
            Send<IPointerExitHandler>(pressTarget, h => h.OnPointerExit(e));
            pressTarget = dragTarget = null; pointer = null;
        }

        /// <summary>A physics contact: OnTriggerEnter2D (either collider a trigger) or OnCollisionEnter2D on both objects.</summary>
        public static void Contact(string a, string b)
        {
            var ga = Need(a); var gb = Need(b);
            var ca = ga.GetComponent<Collider2D>(); var cb = gb.GetComponent<Collider2D>();
            // No Rigidbody2D is checked and a missing collider is passed on as null, unlike Unity,
            // where a contact needs colliders on both objects and a Rigidbody2D on at least one.
            bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
            if (trigger)
            {
                Deliver(ga, "OnTriggerEnter2D", cb);
                Deliver(gb, "OnTriggerEnter2D", ca);
            }
            else
            {
                Deliver(ga, "OnCollisionEnter2D", new Collision2D(gb, cb, ca));
                Deliver(gb, "OnCollisionEnter2D", new Collision2D(ga, ca, cb));
            }
        }
        static void Deliver(GameObject go, string message, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) World.CallMessage(mb, message, arg, true);
        }

        /// <summary>Active objects under each "Canvas" (or other object with a CanvasScaler), indented by depth, with their Text/InputField texts.</summary>
        public static string Screen()
        {
            var b = new StringBuilder();
            foreach (var g in World.AllInOrder())
            {
                if (!IsCanvas(g) || !g.activeInHierarchy) continue;
                bool nested = false;
                for (var t = g.transform.parent; t != null; t = t.parent) if (IsCanvas(t.gameObject)) nested = true;
                if (nested) continue;
                foreach (Transform ch in g.transform) Lines(ch.gameObject, 0, b);
            }
            return b.ToString();
        }
        static bool IsCanvas(GameObject g) { return g.name == "Canvas" || g.GetComponent<UI.CanvasScaler>() != null; }
        static void Lines(GameObject g, int depth, StringBuilder b)
        {
            if (!g.activeSelf || g.destroyed) return;
            b.Append(' ', depth * 2).Append(g.name);
            var texts = new List<string>();
            foreach (var c in g.components)
            {
                if (c is UI.Text tx && !string.IsNullOrEmpty(tx.text)) texts.Add(tx.text);
                if (c is UI.InputField f && !string.IsNullOrEmpty(f.text)) texts.Add(f.text);
            }
            if (texts.Count > 0) b.Append(": ").Append(string.Join(" | ", texts).Replace("\r", "").Replace("\n", "\\n"));
            b.Append('\n');
            foreach (Transform ch in g.transform) Lines(ch.gameObject, depth + 1, b);
        }
    }
}
