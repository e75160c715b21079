// Stand-in for the Unity Ads SDK, which can't run here: an ad is ready once initialised, and a
// shown ad is logged and ends with the player's result.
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
        public static string gameId;
        public static bool isInitialized;
        // How the player ends the shows that follow; only a test sets another.
        public static ShowResult playerResult = ShowResult.Finished;

        public static void Initialize (string gameId) {
            isInitialized = true;
        }

        public static bool IsReady (string placementId = null) {
            return isInitialized;
        }

        public static void Show (string placementId, ShowOptions options = null) {
            Debug.Log ("Ad " + placementId + " shown: " + playerResult);
            options?.resultCallback?.Invoke (playerResult);
        }
    }
}
