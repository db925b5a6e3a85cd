// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no network; an initialized ad is ready and Show reports it finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        // Stand-in: whether an ad is ready once initialized.
        public static bool ready = true;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return isInitialized && ready;
        }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }

        // Stand-in: back to uninitialized and ready.
        public static void Reset()
        {
            isInitialized = false;
            ready = true;
        }
    }
}
