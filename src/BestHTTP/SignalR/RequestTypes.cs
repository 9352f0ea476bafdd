namespace BestHTTP.SignalR
{
    /// <summary>
    /// An enumerator for better readability and less error prone HTTPRequest callback function.
    /// </summary>
    public enum RequestTypes
    {
        /// <summary>
        /// Negotiate is zero and is therefore the default RequestTypes value.
        /// </summary>
        Negotiate,
        Connect,
        Start,
        Poll,
        Send,
        Reconnect,
        Abort,
        Ping
    }
}
