/*
 * Declares the SignalR Connection callback signatures; each receives the Connection, plus error
 * text, raw data, a request with its RequestTypes, or the old and new states.
 */
namespace BestHTTP.SignalR
{
    public delegate void OnClosedDelegate(Connection connection);

    public delegate void OnConnectedDelegate(Connection connection);

    public delegate void OnErrorDelegate(Connection connection, string error);

    public delegate void OnNonHubMessageDelegate(Connection connection, object data);

    public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);

    public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);
}
