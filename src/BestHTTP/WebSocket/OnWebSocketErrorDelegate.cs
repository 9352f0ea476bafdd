using System;

namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called when an error occured on the client side.
    /// </summary>
    public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);
}
