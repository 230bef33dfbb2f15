// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): there is no ad network, so a
// video is ready once the service is initialized and plays to its end at once.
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
        // What the next video hands to its callback: a test's own call may ask for Skipped or Failed.
        public static ShowResult nextResult = ShowResult.Finished;

        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(nextResult);
    }
}
