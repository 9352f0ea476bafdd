namespace BestHTTP
{
    /// <summary>
    /// The HTTP methods a request can be sent with.
    /// </summary>
    public enum HTTPMethods : byte
    {
        /// <summary>
        /// Backed by byte with explicit values; keep them stable when adding methods.
        /// </summary>
        Get = 0,
        Head = 1,
        Post = 2,
        Put = 3,
        Delete = 4,
        Patch = 5
    }
}
