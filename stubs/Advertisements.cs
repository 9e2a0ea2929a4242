// Stand-in for the ad service: ads are ready as the game starts, a shown ad is printed, and the
// viewer of a rewarded video watches it to the end. Only tests change ready or result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        public static bool isInitialized { get { return true; } }

        public static bool IsReady(string placementId) { return ready; }

        public static void Show(string placementId) { Console.WriteLine("Ad shown: " + placementId); }

        public static void Show(string placementId, ShowOptions options)
        {
            Show(placementId);
            options.resultCallback(result);
        }
    }
}
