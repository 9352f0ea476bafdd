// Stand-in for the BestHTTP library: only the WebSocket types the bundled fragments name.
namespace BestHTTP.WebSocket
{
    public sealed class WebSocket
    {
    }

    public sealed class WebSocketResponse
    {
    }
}

namespace BestHTTP.WebSocket.Frames
{
    public sealed class WebSocketFrame
    {
    }

    public sealed class WebSocketFrameReader
    {
    }
}
