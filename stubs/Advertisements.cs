// Stand-in for Unity Ads: a rewarded ad is always ready and plays at once to its end. Only a
// test sets ready or result to make it answer otherwise.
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

        public static bool IsReady(string placementId) => ready;

        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("ad played: " + placementId);
            options.resultCallback?.Invoke(result);
        }
    }
}
