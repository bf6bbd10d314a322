// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ads are shown. Every placement
// is ready, and Show answers at once with Finished unless a test has set Advertisement.result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>Stand-in-only: the result the next ads give.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady()
        {
            return true;
        }

        public static bool IsReady(string placementId)
        {
            return true;
        }

        public static void Show()
        {
            Debug.Log("Ad shown");
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ad shown: " + placementId);
            showOptions.resultCallback(result);
        }
    }
}
