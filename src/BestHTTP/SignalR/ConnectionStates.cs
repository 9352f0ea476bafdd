namespace BestHTTP.SignalR
{
    /// <summary>
    /// Represents the connection's states possible values.
    /// </summary>
    public enum ConnectionStates
    {
        /// <summary>
        /// The connection is not yet negotiated its parameters with the server. This is the starting state too.
        /// </summary>
        Initial,

        /// <summary>
        /// Authenticating with the server. This is the first message sent before any negotiation request. Only if an IAuthenticationProvider is implemented and assigned to the Connection.
        /// </summary>
        Authenticating,

        /// <summary>
        /// Negotiating the connection's parameters with the server.
        /// </summary>
        Negotiating,

        /// <summary>
        /// Connecting to the server.
        /// </summary>
        Connecting,

        /// <summary>
        /// Connected to the server.
        /// </summary>
        Connected,

        /// <summary>
        /// Reconnecting to the server after an error occured.
        /// </summary>
        Reconnecting,

        /// <summary>
        /// The connection is closed, not connected to the server.
        /// </summary>
        Closed,
    }
}
