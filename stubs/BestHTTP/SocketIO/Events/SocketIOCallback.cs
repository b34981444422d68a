// Stand-in for BestHTTP's Socket.IO event callback delegate.
namespace BestHTTP.SocketIO.Events
{
    public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);
}
