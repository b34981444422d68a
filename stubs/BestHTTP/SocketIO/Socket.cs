// Stand-in for BestHTTP's Socket.IO socket (the root namespace): On(event, callback) and Emit(event, args...).
// Callbacks run on the engine's frame; emits made before the connection is up are sent once it is.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BestHTTP.SocketIO.Events;

namespace BestHTTP.SocketIO
{
    public class Socket
    {
        readonly SocketManager manager;
        readonly Dictionary<string, List<SocketIOCallback>> callbacks = new Dictionary<string, List<SocketIOCallback>>();
        readonly List<KeyValuePair<string, object[]>> pending = new List<KeyValuePair<string, object[]>>();
        Task sending = Task.CompletedTask;
        bool connected;

        internal Socket(SocketManager manager) { this.manager = manager; }

        public void On(string eventName, SocketIOCallback callback)
        {
            if (!callbacks.TryGetValue(eventName, out List<SocketIOCallback> list))
                callbacks[eventName] = list = new List<SocketIOCallback>();
            list.Add(callback);
        }

        public void On(SocketIOEventTypes type, SocketIOCallback callback) { On(Name(type), callback); }

        /// <summary>
        /// Returns nothing here, while BestHTTP's Emit returns the socket so that calls can be
        /// chained.
        /// </summary>
        public void Emit(string eventName, params object[] args)
        {
            lock (pending)
            {
                if (connected) Send(eventName, args);
                else pending.Add(new KeyValuePair<string, object[]>(eventName, args));
            }
        }

        static string Name(SocketIOEventTypes type)
        {
            return type == SocketIOEventTypes.Connect ? "connect" : type == SocketIOEventTypes.Disconnect ? "disconnect" : "error";
        }

        // Sends one after the other, in the order emitted (caller holds the lock).
        void Send(string eventName, object[] args)
        {
            sending = sending.ContinueWith(_ => manager.Client.EmitAsync(eventName, args)).Unwrap()
                .ContinueWith(t => { if (t.IsFaulted) Console.Error.WriteLine("Socket.IO emit failed: " + t.Exception.InnerException.Message); });
        }

        // Called on the client library's threads.
        internal void SetConnected(bool up)
        {
            lock (pending)
            {
                connected = up;
                if (!up) return;
                foreach (KeyValuePair<string, object[]> e in pending) Send(e.Key, e.Value);
                pending.Clear();
            }
        }

        internal void Receive(string eventName, object[] args)
        {
            SocketUpdater.Post(() =>
            {
                if (manager.Closed || !callbacks.TryGetValue(eventName, out List<SocketIOCallback> list)) return;
                foreach (SocketIOCallback cb in list.ToArray())
                {
                    // Each callback gets a new, empty Packet here, while BestHTTP passes the
                    // packet that was received, with its data.
                    try { cb(this, new Packet(), args); }
                    catch (Exception e) { Console.Error.WriteLine("Socket.IO callback failed: " + e); }
                }
            });
        }

        internal void Receive(SocketIOEventTypes type, params object[] args) { Receive(Name(type), args); }
    }
}
