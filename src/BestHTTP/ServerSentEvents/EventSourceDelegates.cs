/*
 * Declares the EventSource callback signatures; each handler receives the EventSource, plus a
 * message, error text or the old and new States.
 */
namespace BestHTTP.ServerSentEvents
{
    public delegate void OnGeneralEventDelegate(EventSource eventSource);

    public delegate void OnMessageDelegate(EventSource eventSource, Message message);

    public delegate void OnErrorDelegate(EventSource eventSource, string error);

    /// <summary>
    /// Returns a bool, so the handler hands a decision back to the EventSource.
    /// </summary>
    public delegate bool OnRetryDelegate(EventSource eventSource);

    public delegate void OnEventDelegate(EventSource eventSource, Message message);

    public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);
}
