/*
 * Network error categories, an event-logging callback, and a struct that holds development and
 * production domains plus a client name. The struct's string fields default to null until
 * assigned.
 */
using UnityEngine.Networking;
using UnityEngine;

namespace GiftUnityNetwork {
    public enum ErrorState {
        Unknown,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut
    }

    public delegate void NetworkEventLogger(string eventName, string parameter, string value);

    public struct GiftAPIBaseInfo {
        public  string gift_domain_development;
        public  string gift_domain_production;
        public  string gift_client_name;
    }
}
