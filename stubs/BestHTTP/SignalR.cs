// Stand-in for the BestHTTP library: only the SignalR types the bundled fragments name.
namespace BestHTTP.SignalR
{
    public sealed class Connection
    {
    }

    /// <summary>
    /// SignalR's own transport states, apart from the Socket.IO enum of the same name.
    /// </summary>
    public enum TransportStates
    {
    }
}

namespace BestHTTP.SignalR.Authentication
{
    public interface IAuthenticationProvider
    {
    }
}

namespace BestHTTP.SignalR.Hubs
{
    public class Hub
    {
    }
}

namespace BestHTTP.SignalR.Messages
{
    public struct ClientMessage
    {
    }

    public sealed class MethodCallMessage
    {
    }

    public sealed class ResultMessage
    {
    }

    public sealed class FailureMessage
    {
    }

    public sealed class ProgressMessage
    {
    }
}

namespace BestHTTP.SignalR.Transports
{
    public abstract class TransportBase
    {
    }
}
