// Stand-in for the BestHTTP library: only the Socket.IO types the bundled fragments name.
namespace BestHTTP.SocketIO
{
    public sealed class Socket
    {
    }

    public sealed class Packet
    {
    }
}
