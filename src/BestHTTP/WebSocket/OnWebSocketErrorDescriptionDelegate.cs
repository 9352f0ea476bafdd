namespace BestHTTP.WebSocket
{
    /// <summary>
    /// Called when an error occured on the client side.
    /// The same as OnWebSocketErrorDelegate, but this is only called on non-Editor platforms as for now.
    /// </summary>
    public delegate void OnWebSocketErrorDescriptionDelegate(WebSocket webSocket, string reason);
}
