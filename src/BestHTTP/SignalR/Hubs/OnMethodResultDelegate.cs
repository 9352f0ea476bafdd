using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Delegate for successful ClientMessages.
    /// </summary>
    /// <param name="hub">The Hub instance that provoked the event.</param>
    /// <param name="originalMessage">The original ClientMessage that will execute the callbacks.</param>
    /// <param name="result">The successful data response from the server.</param>
    public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);
}
