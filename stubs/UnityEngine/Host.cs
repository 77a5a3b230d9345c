// Stand-in for the Unity player itself: the frame loop with a fixed step, the lifecycle of the
// behaviours (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), message methods, coroutines,
// deferred destroys, scene loads, Instantiate, the touch input (tap, type, slide) and a text screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 1f / 30f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Component> live = new List<Component>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Action> tickers = new List<Action>();
        static readonly List<Action> nextFrame = new List<Action>();
        static string pendingScene;

        /// <summary>Folders holding the scene files (name + ".txt").</summary>
        public static string ScenesDir;
        public static string CurrentScene { get; private set; }
        /// <summary>Raised after every frame (the DOTween stand-in hooks in here).</summary>
        public static void AddTicker(Action tick) { tickers.Add(tick); }
        /// <summary>Runs once in the next frame (an outside service answering later).</summary>
        public static void NextFrame(Action call) { nextFrame.Add(call); }

        /// <summary>Drops every object, coroutine and pending load: a fresh player.</summary>
        public static void Reset()
        {
            // an OnDestroy may make new objects: they go too
            for (int i = 0; i < 5 && roots.Count > 0; i++)
                foreach (GameObject go in roots.ToList()) DestroyNow(go);
            roots.Clear(); live.Clear(); pendingDestroy.Clear(); coroutines.Clear(); nextFrame.Clear();
            pendingScene = null; CurrentScene = null;
            Application.Reset();
            Resources.Reset();
        }

        /// <summary>Starts the player on a scene: it is built at once, as the first scene is.</summary>
        public static void Start(string scene)
        {
            BuildScene(scene);
        }

        public static void LoadScene(string name) { pendingScene = name; }

        static void BuildScene(string name)
        {
            CurrentScene = name;
            string file = Path.Combine(ScenesDir, name + ".txt");
            if (!File.Exists(file)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            List<GameObject> made = SceneText.Build(File.ReadAllLines(file), false);
            foreach (GameObject go in made) roots.Add(go);
            foreach (GameObject go in made) Activate(go);
        }

        /// <summary>One frame: Starts, Updates, coroutines, tweens and timers, destroys, scene load.</summary>
        public static void Frame()
        {
            // deltaTime is fixed at Step on every frame, where Unity measures the real frame time.
            Time.deltaTime = Step;
            RunStarts();
            // Only Update is sent here; this stub has no FixedUpdate or LateUpdate pass, unlike
            // Unity.
            foreach (Component c in live.ToList())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && mb.started && mb.isActiveAndEnabled)
                    Call(mb, "Update", null, false);
            }
            foreach (Coroutine co in coroutines.ToList()) StepCoroutine(co);
            coroutines.RemoveAll(co => co.done);
            foreach (Action call in nextFrame.ToList()) { nextFrame.Remove(call); call(); }
            foreach (Action tick in tickers.ToList()) tick();
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (GameObject go in roots.ToList()) if (!go.keep) DestroyNow(go);
                BuildScene(name);
            }
            if (Application.quit) throw new ApplicationQuitException();
        }

        public static void Wait(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Step));
            for (int i = 0; i < frames; i++) Frame();
        }

        static void RunStarts()
        {
            for (int round = 0; round < 10; round++)
            {
                var todo = live.OfType<MonoBehaviour>().Where(m => !m.started && !m.destroyed && m.awoken && m.isActiveAndEnabled).ToList();
                if (todo.Count == 0) return;
                foreach (MonoBehaviour m in todo)
                {
                    if (m.started || m.destroyed || !m.isActiveAndEnabled) continue;
                    m.started = true;
                    Call(m, "Start", null, false);
                }
            }
        }

        // ---- lifecycle ----

        internal static Component AddComponent(GameObject go, Type type, bool lifecycle)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.Attach(go);
            go.components.Add(c);
            if (!go.asset) live.Add(c);
            SceneText.Defaults(c);
            if (lifecycle) Refresh(c);
            return c;
        }

        /// <summary>Runs Awake / OnEnable / OnDisable as the component's active state now asks.</summary>
        internal static void Refresh(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed) return;
            bool active = b.gameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null, false);
            }
            bool on = active && b.enabled && !b.destroyed;
            if (on && !b.enableCalled)
            {
                b.enableCalled = true;
                Call(b, "OnEnable", null, false);
            }
            else if (!on && b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable", null, false);
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants())
                foreach (Component c in t.gameObject.components.ToList()) Refresh(c);
        }

        /// <summary>Performs a change of the hierarchy, then fires the lifecycle it causes below go.</summary>
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            change();
            if (go.asset || go.destroyed) return;
            Activate(go);
        }

        internal static void DestroyLater(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            GameObject go = o as GameObject;
            // Destroying an asset is silently ignored here, where Unity refuses and logs an error.
            if (go != null && go.asset) return;
            if (!pendingDestroy.Contains(o)) pendingDestroy.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (Component c in t.gameObject.components.ToList()) DestroyComponent(c);
                    t.gameObject.destroyed = true;
                }
                Transform p = go.transform.parentTr;
                if (p != null) p.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is Behaviour b)
            {
                if (b.enableCalled) Call(b, "OnDisable", null, false);
                b.enableCalled = false;
                if (b.awoken) Call(b, "OnDestroy", null, false);
            }
            c.destroyed = true;
            live.Remove(c);
            coroutines.RemoveAll(co => co.owner == c);
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        /// <summary>The most derived method of that name; with an argument, the one taking it first.</summary>
        static MethodInfo FindMethod(Type type, string name, bool hasArg)
        {
            if (methods.TryGetValue((type, name, hasArg), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (hasArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
                if (found != null) break;
            }
            methods[(type, name, hasArg)] = found;
            return found;
        }

        /// <summary>Calls a message method by name; an exception is logged and the frame goes on.</summary>
        internal static bool Call(Component c, string name, object arg, bool hasArg)
        {
            MethodInfo m = FindMethod(c.GetType(), name, hasArg);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg };
            try
            {
                object result = m.Invoke(c, args);
                if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return true;
        }

        internal static void Send(GameObject go, string name, object arg, bool hasArg)
        {
            bool any = false;
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour && !c.destroyed) any |= Call(c, name, arg, hasArg);
            if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) coroutines.Add(co);
            return co;
        }

        static void StepCoroutine(Coroutine co)
        {
            if (co.done) return;
            if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
            if (co.waiting is WaitForSeconds)
            {
                co.waitLeft -= Time.deltaTime;
                if (co.waitLeft > 1e-4f) return;
            }
            else if (co.waiting is WWW www && !www.isDone) return;
            else if (co.waiting is Coroutine inner && !inner.done) return;
            Advance(co);
        }

        static void Advance(Coroutine co)
        {
            co.waiting = null;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waiting = y;
                if (y is WaitForSeconds w) co.waitLeft = w.seconds;
                return;
            }
            co.done = true;
        }

        // ---- finding and cloning ----

        internal static GameObject FindActive(string path)
        {
            string p = path.TrimStart('/');
            if (p.Contains('/'))
            {
                int slash = p.IndexOf('/');
                string first = p.Substring(0, slash), rest = p.Substring(slash + 1);
                foreach (GameObject r in roots.ToList())
                {
                    if (r.name != first || !r.activeInHierarchy) continue;
                    Transform t = r.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (GameObject r in roots.ToList())
                foreach (Transform t in r.transform.SelfAndDescendants())
                    if (t.name == p && t.gameObject.activeInHierarchy) return t.gameObject;
            return null;
        }

        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source.transform, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component c) SceneText.CopyFields(c, (Component)pair.Value, map);
            if (parent != null) { copy.transform.parentTr = parent; parent.children.Add(copy.transform); }
            else roots.Add(copy);
            Activate(copy);
            return map[original];
        }

        static GameObject CopyTree(Transform src, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name, true);
            go.active = src.gameObject.active;
            go.transform.localPosition = src.localPosition;
            go.transform.localScale = src.localScale;
            go.transform.localRotation = src.localRotation;
            ((RectTransform)go.transform).sizeDelta = ((RectTransform)src).sizeDelta;
            map[src.gameObject] = go;
            map[src] = go.transform;
            foreach (Component c in src.gameObject.components)
                if (!(c is Transform) && !c.destroyed) map[c] = AddComponent(go, c.GetType(), false);
            foreach (Transform child in src.children)
            {
                if (child.destroyed) continue;
                GameObject cgo = CopyTree(child, map);
                cgo.transform.parentTr = go.transform;
                go.transform.children.Add(cgo.transform);
            }
            return go;
        }

        // ---- input and screen ----

        static GameObject Target(string path)
        {
            GameObject go = FindActive(path);
            if (go == null) throw new ArgumentException("no active object at " + path);
            return go;
        }

        /// <summary>A tap: pointer-click handlers, then an interactable Button, then OnMouseUp.</summary>
        public static void Tap(string path)
        {
            GameObject go = Target(path);
            foreach (IPointerClickHandler h in go.GetComponents<IPointerClickHandler>())
            {
                try { h.OnPointerClick(new PointerEventData()); }
                catch (Exception e) { Debug.LogException(e); }
            }
            Button b = go.GetComponent<Button>();
            if (b != null && b.interactable) b.onClick.Invoke();
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour && !c.destroyed) Call(c, "OnMouseUp", null, false);
        }

        public static void Type(string path, string text)
        {
            InputField f = Target(path).GetComponent<InputField>();
            f.text = text;
            f.onEndEdit.Invoke(text);
        }

        public static void Slide(string path, float value)
        {
            Slider s = Target(path).GetComponent<Slider>();
            s.value = value;
        }

        /// <summary>The path of every active object, with its text where it has one.</summary>
        public static string Screen()
        {
            var lines = new List<string>();
            foreach (GameObject r in roots.ToList())
                foreach (Transform t in r.transform.SelfAndDescendants())
                {
                    if (!t.gameObject.activeInHierarchy) continue;
                    string line = PathOf(t);
                    Text text = t.GetComponent<Text>();
                    if (text != null && !string.IsNullOrEmpty(text.text)) line += "  \"" + text.text + "\"";
                    lines.Add(line);
                }
            return string.Join("\n", lines);
        }

        public static string PathOf(Transform t) { return t.parentTr == null ? t.name : PathOf(t.parentTr) + "/" + t.name; }
    }

    public class ApplicationQuitException : Exception
    {
        public ApplicationQuitException() : base("Application.Quit") { }
    }
}
