// Stand-in for Unity's MonoBehaviour, coroutines (Coroutine, YieldInstruction, WaitForSeconds) and Invoke by method name.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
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
        internal float repeat = -1f;
    }

    public class MonoBehaviour : Behaviour
    {
        public MonoBehaviour() { }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (go is null || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = this };
            co.stack.Push(routine);
            EngineHost.coroutines.Add(co);
            EngineHost.Step(co);
            return co;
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

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new InvokeEntry { owner = this, method = methodName, time = Time.now + time, repeat = repeatRate });
        }

        public void CancelInvoke() { EngineHost.invokes.RemoveAll(e => ReferenceEquals(e.owner, this)); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(e => ReferenceEquals(e.owner, this) && e.method == methodName); }
        public bool IsInvoking(string methodName) { return EngineHost.invokes.Exists(e => ReferenceEquals(e.owner, this) && e.method == methodName); }
    }
}
