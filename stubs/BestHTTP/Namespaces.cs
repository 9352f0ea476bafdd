// Stand-in for the BestHTTP library: the namespaces the SDK imports but takes nothing from.
namespace BestHTTP.JSON
{
    internal class NamespacePlaceholder
    {
    }
}

namespace BestHTTP.Caching
{
    internal class NamespacePlaceholder
    {
    }
}
