// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): only the members the game's
// scripts call. There is no ad network; what would be shown is printed through Debug.Log.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static string gameId;
        private static bool testMode;
        private static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
            initialized = true;
        }

        public static bool IsReady()
        {
            return initialized;
        }

        public static void Show()
        {
            if (!initialized)
            {
                return;
            }
            Debug.Log("Unity Ads video for game " + gameId + " would be shown" + (testMode ? " (test mode)" : ""));
        }
    }
}
