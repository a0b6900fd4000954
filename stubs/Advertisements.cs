// Stand-in for the Unity Ads service (UnityEngine.Advertisements). There is no ad network here: no
// ad is ever ready unless a test's own call makes one ready, and then it reports the result that
// call set.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? ready;

        // How many ads were shown since the last MakeReady.
        public static int shown;

        // For tests only: an ad that reports this result, or none with null.
        public static void MakeReady(ShowResult? result)
        {
            ready = result;
            shown = 0;
        }

        public static bool IsReady(string placementId)
        {
            return ready != null;
        }

        public static void Show(string placementId, ShowOptions options = null)
        {
            if (ready != null)
                shown++;
            options?.resultCallback?.Invoke(ready ?? ShowResult.Failed);
        }
    }
}
