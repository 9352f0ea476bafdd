/*
 * Declares Socket.IO event and acknowledgement callbacks; both share one signature with params
 * arguments.
 */
namespace BestHTTP.SocketIO.Events
{
    public delegate void SocketIOCallback(Socket socket, Packet packet, params object[] args);

    public delegate void SocketIOAckCallback(Socket socket, Packet packet, params object[] args);
}
