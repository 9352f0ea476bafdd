// Stand-in for the Facebook SDK for Unity: app events are printed, not sent.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogAppEvent(string logEvent)
        {
            Console.WriteLine("FB.LogAppEvent: " + logEvent);
        }
    }
}
