/*
 * Declares an internal callback signature that receives a single ConnectionBase.
 */
namespace BestHTTP
{
    internal delegate void HTTPConnectionRecycledDelegate(ConnectionBase conn);
}
