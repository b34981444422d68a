// Stand-in for Unity's Transform: the parent/children tree, Find by name or path, local position and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent { get { return parentT; } }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (go.destroyed) return;
            for (Transform t = p; !(t is null); t = t.parentT) if (ReferenceEquals(t, this)) return;
            bool was = go.activeInHierarchy;
            Attach(Alive(p) ? p : null);
            bool now = go.activeInHierarchy;
            if (was && !now) EngineHost.Deactivate(go);
            else if (!was && now) EngineHost.Activate(go);
        }

        // Moves this object under p (null: the scene's root list) without lifecycle calls.
        internal void Attach(Transform p)
        {
            Detach();
            parentT = p;
            if (p is null) EngineHost.roots.Add(go);
            else p.children.Add(this);
        }

        internal void Detach()
        {
            if (parentT is null) EngineHost.roots.Remove(go);
            else parentT.children.Remove(this);
            parentT = null;
        }

        // Direct children by name (inactive ones too), or an "a/b" path.
        public Transform Find(string path)
        {
            Transform cur = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform ch in cur.children)
                    if (ch.go.name == part && !ch.go.destroyed) { next = ch; break; }
                if (next is null) return null;
                cur = next;
            }
            return cur;
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }
}
