using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Delegate for failed ClientMessages.
    /// </summary>
    /// <param name="hub">The Hub instance that provoked the event.</param>
    /// <param name="originalMessage">The original ClientMessage that will execute the callbacks.</param>
    /// <param name="error">The error response from the server.</param>
    public delegate void OnMethodFailedDelegate(Hub hub, ClientMessage originalMessage, FailureMessage error);
}
