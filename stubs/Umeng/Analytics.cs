// Stand-in for the Umeng analytics SDK: calls are printed, nothing is sent.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void Start(string appKey, string channelId)
        {
            Console.WriteLine("Umeng.Analytics.Start: appKey=\"" + appKey + "\" channelId=\"" + channelId + "\"");
        }

        public static void SetLogEnabled(bool value)
        {
            Console.WriteLine("Umeng.Analytics.SetLogEnabled: " + value);
        }
    }
}
