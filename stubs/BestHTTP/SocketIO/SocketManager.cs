// Stand-in for BestHTTP's Socket.IO manager: new SocketManager(uri) connects at once through the NuGet
// package SocketIOClient (Socket.IO v4 / EIO 4); the URI's path, if any, is the Socket.IO path.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BestHTTP.JSON;
using SocketIOClient;
using SocketIOClient.Common;

namespace BestHTTP.SocketIO
{
    public class SocketManager
    {
        internal readonly SocketIOClient.SocketIO Client;
        internal volatile bool Closed;

        /// <summary>
        /// Only the root namespace's socket exists here, while BestHTTP's manager also hands out
        /// sockets for other namespaces through GetSocket.
        /// </summary>
        public Socket Socket { get; private set; }

        public SocketManager(Uri uri)
        {
            SocketUpdater.Hook();
            Socket = new Socket(this);
            string path = uri.AbsolutePath.TrimEnd('/');
            SocketIOOptions options = new SocketIOOptions { EIO = EngineIO.V4 };
            if (path != "") options.Path = path;
            Client = new SocketIOClient.SocketIO(new Uri(uri.GetLeftPart(UriPartial.Authority)), options);
            Client.OnConnected += (s, e) => { Socket.SetConnected(true); Socket.Receive(SocketIOEventTypes.Connect); };
            Client.OnDisconnected += (s, reason) => { Socket.SetConnected(false); Socket.Receive(SocketIOEventTypes.Disconnect, reason); };
            Client.OnError += (s, message) => Socket.Receive(SocketIOEventTypes.Error, message);
            Client.OnAny((name, ctx) =>
            {
                // RawText is the packet's JSON array: the event name, then its arguments.
                List<object> all = JsonDecoder.Decode(ctx.RawText.Substring(ctx.RawText.IndexOf('['))) as List<object>;
                Socket.Receive(name, all.GetRange(1, all.Count - 1).ToArray());
                return Task.CompletedTask;
            });
            Task.Run(async () =>
            {
                try { await Client.ConnectAsync(); }
                catch (Exception e) { Socket.Receive(SocketIOEventTypes.Error, e.Message); }
            });
        }

        public void Close()
        {
            if (Closed) return;
            Closed = true;
            Task.Run(async () =>
            {
                try { await Client.DisconnectAsync(); } catch (Exception) { }
                Client.Dispose();
            });
        }
    }
}
