/*
 * Declares byte flags selecting statistics groups; All sets all eight bits.
 */
using System;

namespace BestHTTP.Statistics
{
    [Flags]
    public enum StatisticsQueryFlags : byte
    {
        Connections = 0x01,
        Cache = 0x02,
        Cookies = 0x04,
        All = 0xFF
    }
}
