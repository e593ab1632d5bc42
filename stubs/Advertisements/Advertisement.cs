// Stands in for the Unity Ads service: ready once initialised, every ad plays to the end.
using System;
using System.Collections;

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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported
        {
            // Always true in this stub, on any platform; Unity Ads gives false where it cannot
            // run.
            get { return true; }
        }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Debug.Log("Ads initialised: " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ad playing: " + (placementId ?? "default placement"));
            new GameObject("Ad").AddComponent<AdPlayer>().options = showOptions;
        }
    }

    // Reports the result once the ad has played, a frame later.
    class AdPlayer : MonoBehaviour
    {
        internal ShowOptions options;

        IEnumerator Start()
        {
            yield return null;
            options?.resultCallback?.Invoke(ShowResult.Finished);
            Destroy(gameObject);
        }
    }
}
