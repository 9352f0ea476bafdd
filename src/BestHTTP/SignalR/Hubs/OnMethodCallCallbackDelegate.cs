using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Delegate for MethodCall events.
    /// </summary>
    /// <param name="methodCall">The MethodCallMessage received from the server.</param>
    /// <param name="hub">The Hub instance that provoked the event.</param>
    public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);
}
