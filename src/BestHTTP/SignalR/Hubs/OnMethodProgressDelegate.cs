using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Delegate for progress reports.
    /// </summary>
    /// <param name="hub">The Hub instance that provoked the event.</param>
    /// <param name="originialMessage">The original ClientMessage that will execute the callbacks.</param>
    /// <param name="progress">The ProgressMessage object.</param>
    public delegate void OnMethodProgressDelegate(Hub hub, ClientMessage originialMessage, ProgressMessage progress);
}
