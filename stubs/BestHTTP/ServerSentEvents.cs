// Stand-in for the BestHTTP library: only the Server-Sent Events types the bundled fragments name.
namespace BestHTTP.ServerSentEvents
{
    public sealed class EventSource
    {
    }

    public sealed class Message
    {
    }
}
