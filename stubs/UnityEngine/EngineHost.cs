// The host's own API (not Unity's): runs frames, the lifecycle of components, coroutines, invokes, end-of-frame
// destroys and scene loads, and fills the scene's missing references with blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<(Object obj, double time)> pendingDestroy = new List<(Object, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Component> pendingStart = new List<Component>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string pendingScene;

        public static event Action BeforeUpdate;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        internal static void LoadScene(string name) { pendingScene = name; }

        // One frame: time, BeforeUpdate, pending Starts, Update, coroutines, invokes, destroys, scene load.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            Time.frameCount++;
            if (BeforeUpdate != null)
                foreach (Action handler in BeforeUpdate.GetInvocationList())
                {
                    try { handler(); }
                    catch (Exception e) { Debug.LogError(e); }
                }
            RunStarts();
            // Update is the only per-frame message sent to components here, while Unity also calls
            // FixedUpdate and LateUpdate.
            foreach (Component c in ActiveComponents()) if (c.onEnabled && c.started && !c.destroyed) Call(c, "Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if (co.lastFrame != Time.frameCount && Ready(co)) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e) || Time.now < e.time) continue;
                invokes.Remove(e);
                if (e.owner.destroyed) continue;
                MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
                if (m == null) Debug.LogError("Invoke: no method " + e.owner.GetType().Name + "." + e.method);
                else Call(e.owner, m, null);
            }
            RunStarts();
            foreach (var d in pendingDestroy.ToArray())
            {
                if (d.time > Time.now) continue;
                pendingDestroy.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                // Every object in roots is destroyed here, while Unity's single-mode scene load
                // keeps objects marked with DontDestroyOnLoad.
                foreach (GameObject g in roots.ToArray()) DestroyNow(g);
                if (scenes.TryGetValue(s, out Action build)) build();
                else Debug.LogError("Scene '" + s + "' is not registered");
            }
        }

        // Destroys every object at once, drops pending work and sets Time back to 0 (scenes and BeforeUpdate stay).
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) DestroyNow(g);
            roots.Clear();
            pendingDestroy.Clear();
            pendingStart.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            Time.now = 0;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                Component[] ps = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (Component c in ps)
                {
                    if (c.started || c.destroyed || !c.onEnabled) continue;
                    c.started = true;
                    object r = Call(c, "Start");
                    if (r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
                }
            }
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) Collect(r, list);
            return list;
        }

        static void Collect(GameObject g, List<GameObject> list)
        {
            if (!g.self || g.destroyed) return;
            list.Add(g);
            foreach (Transform ch in g.transform.children.ToArray()) Collect(ch.go, list);
        }

        static List<Component> ActiveComponents()
        {
            var list = new List<Component>();
            foreach (GameObject g in ActiveObjects()) list.AddRange(g.components);
            return list;
        }

        // --- lifecycle ---

        // g has just become active in the hierarchy.
        internal static void Activate(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) EnableComponent(c);
            foreach (Transform ch in g.transform.children.ToArray())
                if (ch.go.activeInHierarchy) Activate(ch.go);
        }

        internal static void EnableComponent(Component c)
        {
            if (c.destroyed || c.go is null || !c.go.activeInHierarchy) return;
            if (!c.awoken)
            {
                c.awoken = true;
                // References are filled just before Awake, while Unity leaves unassigned
                // references null, so a script's null checks take the other branch here.
                FillPlaceholders(c);
                Call(c, "Awake");
            }
            if (c.IsEnabled && !c.onEnabled && !c.destroyed && c.go.activeInHierarchy)
            {
                c.onEnabled = true;
                if (!c.started) pendingStart.Add(c);
                Call(c, "OnEnable");
            }
        }

        // g has just become inactive in the hierarchy (or is being destroyed).
        internal static void Deactivate(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) DisableComponent(c, true);
            foreach (Transform ch in g.transform.children.ToArray())
                if (ch.go.self) Deactivate(ch.go);
        }

        internal static void DisableComponent(Component c, bool objectInactive)
        {
            // Disabling only clears the flag, and OnDisable is not called here, while Unity calls
            // OnDisable whenever a Behaviour is disabled or its object is deactivated.
            c.onEnabled = false;
            if (objectInactive && c is MonoBehaviour mb) mb.StopAllCoroutines();
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                g.transform.Detach();
                DestroyTree(g);
            }
            else if (o is Transform t) DestroyNow(t.go);
            else if (o is Component c)
            {
                DisableComponent(c, true);
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components.ToArray()) DestroyComponent(c);
            foreach (Transform ch in g.transform.children.ToArray()) DestroyTree(ch.go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                mb.CancelInvoke();
            }
        }

        // --- coroutines ---

        internal static bool Ready(Coroutine co)
        {
            switch (co.wait)
            {
                case WaitForSeconds _: return Time.now >= co.resumeAt;
                case WWW w: return w.isDone;
                // Any other yielded value, null included, resumes the coroutine on the next frame,
                // while Unity waits for its own moment for values such as WaitForEndOfFrame,
                // WaitForFixedUpdate or an unfinished AsyncOperation.
                default: return true;
            }
        }

        // Runs the coroutine to its next yield; a yielded IEnumerator runs to its end first.
        internal static void Step(Coroutine co)
        {
            co.lastFrame = Time.frameCount;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); co.done = true; return; }
                if (!moved) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.now + w.seconds;
                return;
            }
        }

        // --- reflection ---

        // A method of that name and parameter count, any access, searched up the type hierarchy.
        internal static MethodInfo FindMethod(Type type, string name, int paramCount)
        {
            var key = (type, name, paramCount);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == paramCount) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static object Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name, 0);
            return m == null ? null : Call(c, m, null);
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        internal static object Call(Component c, MethodInfo m, object[] args)
        {
            try { return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Debug.LogError(e); return null; }
        }

        // --- placeholders for the missing scene ---

        // Fills each still-null public or [SerializeField] field typed GameObject, Transform or a stand-in component
        // (and the null elements of such arrays that the scene sized) with a blank child named after the field.
        // Prefab fields (name contains "prefab", unless it ends in "parent") and the project's own types stay as they are.
        static void FillPlaceholders(Component c)
        {
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    string n = f.Name.ToLowerInvariant();
                    if (n.Contains("prefab") && !n.EndsWith("parent")) continue;
                    if (f.FieldType.IsArray && Fillable(f.FieldType.GetElementType()))
                    {
                        var arr = (Array)f.GetValue(c);
                        if (arr == null) continue;
                        for (int i = 0; i < arr.Length; i++)
                            if (arr.GetValue(i) == null) arr.SetValue(Placeholder(c.go, f.Name + "[" + i + "]", f.FieldType.GetElementType()), i);
                    }
                    else if (Fillable(f.FieldType) && f.GetValue(c) == null)
                        f.SetValue(c, Placeholder(c.go, f.Name, f.FieldType));
                }
        }

        static bool Fillable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly
                && !t.IsAbstract && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));
        }

        static object Placeholder(GameObject owner, string name, Type type)
        {
            var g = new GameObject(name, false);
            g.transform.Attach(owner.transform);
            if (type == typeof(GameObject)) return g;
            if (type == typeof(Transform)) return g.transform;
            return g.AddComponent(type);
        }
    }
}
