/*
 * Holds the enums used by zlib code: compression direction, flush kind, strategy, and the internal
 * block state and deflate flavor.
 */
namespace BestHTTP.Decompression.Zlib
{
    public enum CompressionMode { Compress, Decompress }

    public enum FlushType { None, Partial, Sync, Full, Finish }

    public enum CompressionStrategy
    {
        Default = 0,
        Filtered = 1,
        HuffmanOnly = 2
    }

    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone = 1,
        FinishStarted = 2,
        FinishDone = 3,
    }

    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }

    /// <summary>
    /// The three stream flavors take fixed values 1950, 1951 and 1952 rather than 0 to 2.
    /// </summary>
    internal enum ZlibStreamFlavor { ZLIB = 1950, DEFLATE = 1951, GZIP = 1952 }
}
