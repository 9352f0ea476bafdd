namespace BestHTTP.ServerSentEvents
{
    /// <summary>
    /// An enum telling the EventSource's state.
    /// </summary>
    public enum States
    {
        /// <summary>
        /// Not yet connected nor trying to reconnect when in this state.
        /// </summary>
        Initial,

        /// <summary>
        /// EventSource is trying to connect to its endpoint.
        /// </summary>
        Connecting,

        /// <summary>
        /// A connection has been open.
        /// </summary>
        Open,

        /// <summary>
        /// An error occured, EventSource is trying to reconnect.
        /// </summary>
        Retrying,

        /// <summary>
        /// Connection is closing. (Calling its Close function)
        /// </summary>
        Closing,

        /// <summary>
        /// EventSource is closed. Not retrying, not sending/receiving anything.
        /// </summary>
        Closed
    }
}
