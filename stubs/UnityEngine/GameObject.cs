// Stand-in for Unity's GameObject: active state, components, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;

        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool root)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            if (root) EngineHost.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.parentT is null || transform.parentT.go.activeInHierarchy); }
        }
        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (self == value || destroyed) return;
            bool was = activeInHierarchy;
            self = value;
            bool now = activeInHierarchy;
            if (was && !now) EngineHost.Deactivate(this);
            else if (!was && now) EngineHost.Activate(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (activeInHierarchy) EngineHost.EnableComponent(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        // Depth first, active objects only.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform ch in transform.children)
            {
                found = ch.go.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        // Calls the method of that name (any access) on every component; inactive objects get nothing.
        public void SendMessage(string methodName)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = EngineHost.FindMethod(c.GetType(), methodName, 0);
                if (m == null) continue;
                received = true;
                EngineHost.Call(c, m, null);
            }
            if (!received) Debug.LogError("SendMessage: no method " + methodName + " on " + name);
        }

        // Active objects only: by name anywhere, or by "a/b" path.
        public static GameObject Find(string name)
        {
            // The leading slash is dropped, so "/a" is searched the same as "a". In Unity, a
            // leading slash limits the match to root objects.
            string path = name.TrimStart('/');
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject g in EngineHost.ActiveObjects())
            {
                if (g.name != first) continue;
                if (slash < 0) return g;
                Transform t = g.transform.Find(path.Substring(slash + 1));
                if (!(t is null) && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
    }
}
