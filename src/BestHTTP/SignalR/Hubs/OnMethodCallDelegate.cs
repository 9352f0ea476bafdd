namespace BestHTTP.SignalR.Hubs
{
    /// <summary>
    /// Delegate for constructing MethodCallMessages dynamically.
    /// </summary>
    /// <param name="hub">The Hub instance that provoked the event.</param>
    /// <param name="method">The name of the method to call.</param>
    /// <param name="args">Extra parameters to send along to the server.</param>
    public delegate void OnMethodCallDelegate(Hub hub, string method, params object[] args);
}
