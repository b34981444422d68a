// Stand-in for BestHTTP's Socket.IO built-in event kinds (the ones the scripts listen to).
namespace BestHTTP.SocketIO
{
    public enum SocketIOEventTypes
    {
        Connect,
        Disconnect,
        Error
    }
}
