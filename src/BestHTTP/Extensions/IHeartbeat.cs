using System;

namespace BestHTTP.Extensions
{
    /// <summary>
    /// Interface to handle multiple heartbeat updates in an at once.
    /// </summary>
    public interface IHeartbeat
    {
        /// <summary>
        /// Receives a time difference as a TimeSpan on each heartbeat update.
        /// </summary>
        void OnHeartbeatUpdate(TimeSpan dif);
    }
}
