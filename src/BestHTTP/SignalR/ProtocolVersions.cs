/*
 * Lists SignalR protocol versions as byte values 0 to 2, in order.
 */
namespace BestHTTP.SignalR
{
    public enum ProtocolVersions : byte
    {
        Protocol_2_0 = 0,
        Protocol_2_1 = 1,
        Protocol_2_2 = 2
    }
}
