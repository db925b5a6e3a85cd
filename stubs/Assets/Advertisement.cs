// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no network; an initialized ad is ready and Show reports NextResult.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // Stand-in: whether an ad is ready once initialized, and how the next shown ad ends.
        public static bool ready = true;
        public static ShowResult NextResult = ShowResult.Finished;
        // Stand-in: ads shown so far, and what Initialize was given.
        public static int ShownCount;
        public static string GameId;
        public static bool TestMode;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            GameId = gameId;
            TestMode = testMode;
            isInitialized = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return isInitialized && ready;
        }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            ShowResult result = ShowResult.Failed;
            if (IsReady(placementId))
            {
                ShownCount++;
                result = NextResult;
            }
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }

        // Stand-in: back to uninitialized, ready, Finished.
        public static void Reset()
        {
            isInitialized = false;
            ready = true;
            NextResult = ShowResult.Finished;
            ShownCount = 0;
            GameId = null;
            TestMode = false;
        }
    }
}
