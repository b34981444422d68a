// Stand-in for BestHTTP's updater object: events received on the Socket.IO client's threads wait in a
// queue and are handed to the callbacks at the start of each engine frame (EngineHost.BeforeUpdate).
using System;
using System.Collections.Concurrent;

namespace BestHTTP
{
    internal static class SocketUpdater
    {
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static bool hooked;

        internal static void Hook()
        {
            if (hooked) return;
            hooked = true;
            UnityEngine.EngineHost.BeforeUpdate += Drain;
        }

        internal static void Post(Action action) { queue.Enqueue(action); }

        internal static void Drain()
        {
            // Only what was queued when the frame began: a reply to an emit made here waits for the next frame.
            for (int n = queue.Count; n > 0 && queue.TryDequeue(out Action action); n--) action();
        }
    }
}
