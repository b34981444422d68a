// Stand-in for BestHTTP's Socket.IO packet: handed to callbacks; the scripts never read it.
namespace BestHTTP.SocketIO
{
    public class Packet
    {
    }
}
