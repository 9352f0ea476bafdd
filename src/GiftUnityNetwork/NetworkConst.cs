/*
 * Shared network limits: at most three connections per server, and ten-second request and
 * connection timeouts.
 */
using System;

namespace GiftUnityNetwork
{
    public class NetworkConst
    {
        public static readonly byte MaxConnectionPerServer = 3;
        public static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(10);
        public static readonly TimeSpan ConnectionTimeout = TimeSpan.FromSeconds(10);
    }
}
