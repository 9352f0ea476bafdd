namespace BestHTTP.SignalR.Messages
{
    /// <summary>
    /// All the messages that has MessageType property must implement this interface.
    /// </summary>
    public interface IServerMessage
    {
        /// <summary>
        /// The message's type.
        /// </summary>
        MessageTypes Type { get; }

        /// <summary>
        /// Parses the given data and fills up the structures of the message.
        /// </summary>
        /// <param name="data">The decoded data from the Json Encoder.</param>
        void Parse(object data);
    }
}
