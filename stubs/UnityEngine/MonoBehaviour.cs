// Stand-in for Unity's MonoBehaviour: coroutines (with WaitForSeconds) and Invoke by method name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    internal sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal double resumeAt;
        internal int lastFrame = -1;
        internal bool done;
    }

    internal sealed class InvokeEntry
    {
        internal MonoBehaviour owner;
        internal string method;
        internal double time;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// In this stub StartCoroutine returns nothing, while Unity's returns the Coroutine that
        /// StopCoroutine takes.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (go is null || !go.activeInHierarchy)
            {
                Debug.LogError("StartCoroutine: " + name + " is inactive");
                return;
            }
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            EngineHost.coroutines.Add(co);
            EngineHost.Step(co);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in EngineHost.coroutines) if (ReferenceEquals(co.owner, this)) co.done = true;
            EngineHost.coroutines.RemoveAll(co => co.done);
        }

        public void Invoke(string methodName, float time)
        {
            EngineHost.invokes.Add(new InvokeEntry { owner = this, method = methodName, time = Time.now + time });
        }

        public void CancelInvoke() { EngineHost.invokes.RemoveAll(e => ReferenceEquals(e.owner, this)); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(e => ReferenceEquals(e.owner, this) && e.method == methodName); }
    }
}
