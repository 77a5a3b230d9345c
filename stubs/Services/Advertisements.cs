// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: supported,
// ready once initialised, and Show plays the ad to its end.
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
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady() { return isInitialized; }
        public static bool IsReady(string placementId) { return isInitialized; }
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Finished;
            Debug.Log("ad " + placementId + " " + result);
            // the ad plays, then reports
            if (options != null && options.resultCallback != null) Host.NextFrame(() => options.resultCallback(result));
        }
        public static void Reset() { isInitialized = false; }
    }
}
