/*
 * Declares the callback that receives a WebSocket and a byte array payload.
 */
namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);
}
