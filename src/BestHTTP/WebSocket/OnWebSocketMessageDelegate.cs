/*
 * Declares the callback that receives a WebSocket and a text message.
 */
namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);
}
