// Stand-in for the ad service (UnityEngine.Advertisements), which is not rebuilt: no ad is fetched or shown. An ad is
// ready and watched to the end, unless a test sets ready or result otherwise.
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

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ad " + placementId + ": " + result);
            showOptions.resultCallback(result);
        }
    }
}
