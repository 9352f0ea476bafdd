/*
 * Declares the callback that receives only the WebSocket that opened.
 */
namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);
}
