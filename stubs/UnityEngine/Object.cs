// Stand-in for Unity's Object: name, "destroyed equals null", Destroy at the end of the frame, Instantiate as a deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string mName;

        public virtual string name { get { return mName; } set { mName = value; } }

        internal static bool Alive(Object o) { return !(o is null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (Alive(obj)) EngineHost.pendingDestroy.Add((obj, Time.now + t));
        }

        // Copies a GameObject (children, components, field values); references into the copy point at the copy.
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // The original must be a GameObject. Any other Object leaves src null and CloneTree
            // fails, while Unity also accepts a component and clones its whole object.
            GameObject src = original as GameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(src, map);
            foreach (var kv in map)
                if (kv.Key is Component oc && !(oc is Transform)) CopyFields(oc, kv.Value, oc.GetType(), map, 0);
            copy.name = src.name + "(Clone)";
            // worldPositionStays is ignored, and the copy keeps the original's local position and
            // scale; in Unity, true keeps the world position instead.
            copy.transform.Attach(Alive(parent) ? parent : null);
            if (copy.activeInHierarchy) EngineHost.Activate(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject s, Dictionary<object, object> map)
        {
            var g = new GameObject(s.name, false);
            g.self = s.self;
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localScale = s.transform.localScale;
            map[s] = g;
            map[s.transform] = g.transform;
            foreach (Component c in s.components)
            {
                if (c is Transform) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.go = g;
                if (c is Behaviour b) ((Behaviour)nc).on = b.on;
                g.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform ch in s.transform.children)
            {
                GameObject cg = CloneTree(ch.gameObject, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map, int depth)
        {
            // Every instance field is copied, private and unserialized ones too, while Unity's
            // Instantiate carries over only serialized fields.
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
        }

        // Shallow, except: engine references into the copy are remapped; arrays, lists and serializable
        // (or NGUI) classes are copied so that the copy's references point into the copy.
        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null || v is string) return v;
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
            if (v is Delegate d)
            {
                Delegate res = null;
                foreach (Delegate one in d.GetInvocationList())
                    res = Delegate.Combine(res, one.Target != null && map.TryGetValue(one.Target, out object nt)
                        ? Delegate.CreateDelegate(d.GetType(), nt, one.Method) : one);
                return res;
            }
            Type t = v.GetType();
            if (t.IsValueType || depth > 10) return v;
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                if (!t.GetElementType().IsValueType)
                    for (int i = 0; i < na.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (object x in (IList)v) nl.Add(CopyValue(x, map, depth + 1));
                return nl;
            }
            if ((t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly) || (t.Assembly == typeof(Object).Assembly && t.Namespace == null))
            {
                object n = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, t, map, depth + 1);
                return n;
            }
            return v;
        }
    }
}
