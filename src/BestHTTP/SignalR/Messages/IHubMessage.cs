namespace BestHTTP.SignalR.Messages
{
    /// <summary>
    /// Messages that carry the id of the invocation they belong to.
    /// </summary>
    public interface IHubMessage
    {
        /// <summary>
        /// Unsigned 64-bit, the same type that IHub.HasSentMessageId takes.
        /// </summary>
        ulong InvocationId { get; }
    }
}
