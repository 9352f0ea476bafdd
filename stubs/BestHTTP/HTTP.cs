// Stand-in for the BestHTTP library: only the HTTP types the bundled fragments name.
namespace BestHTTP
{
    public class HTTPRequest
    {
    }

    public class HTTPResponse
    {
    }

    public abstract class ConnectionBase
    {
    }
}
