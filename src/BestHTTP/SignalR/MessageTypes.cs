namespace BestHTTP.SignalR
{
    /// <summary>
    /// An enum representing the possible message types received from the server.
    /// </summary>
    public enum MessageTypes
    {
        /// <summary>
        /// KeepAlive is zero, so an unset Type reads as KeepAlive.
        /// </summary>
        KeepAlive,
        Data,
        Multiple,
        Result,
        Failure,
        MethodCall,
        Progress
    }
}
