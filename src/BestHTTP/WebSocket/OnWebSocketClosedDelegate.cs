/*
 * Declares the close callback receiving the WebSocket, a 16-bit code and message text.
 */
using System;

namespace BestHTTP.WebSocket
{
    public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, UInt16 code, string message);
}
