// Stand-in of the Unity Ads plug-in: ready once initialized, and every ad is watched to the end.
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
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool debugMode;

        public static bool isInitialized { get; private set; }

        static Advertisement()
        {
            Engine.Resetting += () =>
            {
                isInitialized = false;
            };
        }

        public static void Initialize(string _gameId, bool _testMode)
        {
            isInitialized = true;
        }

        /// <summary>
        /// The placement is ignored, whereas Unity Ads reports readiness per placement once its ad
        /// has loaded.
        /// </summary>
        public static bool IsReady(string _placementId)
        {
            return isInitialized;
        }

        public static void Show(string _placementId, ShowOptions _options)
        {
            _options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
