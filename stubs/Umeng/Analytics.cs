// Stand-in for the Umeng analytics service (not its code): prints each call with its arguments and
// sends nothing anywhere.
using System;

namespace Umeng
{
    public static class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Console.WriteLine("Umeng.Analytics.StartWithAppKeyAndChannelId(" + appKey + ", " + channelId + ")");
        }
    }

    public static class GA
    {
        public static void StartLevel(string level)
        {
            Console.WriteLine("Umeng.GA.StartLevel(" + level + ")");
        }

        public static void FinishLevel(string level)
        {
            Console.WriteLine("Umeng.GA.FinishLevel(" + level + ")");
        }
    }
}
