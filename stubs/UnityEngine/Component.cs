// Stand-in for Unity's Component and Behaviour: attached to a GameObject; Behaviour adds `enabled`.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, onEnabled, started;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        public override string name { get { return go?.name; } set { if (!(go is null)) go.name = value; } }

        internal virtual bool IsEnabled { get { return true; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool on = true;

        internal override bool IsEnabled { get { return on; } }

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                // On a destroyed component only the flag changes here, while Unity throws
                // MissingReferenceException.
                if (go is null || destroyed) return;
                if (value) EngineHost.EnableComponent(this);
                else EngineHost.DisableComponent(this, false);
            }
        }
    }
}
