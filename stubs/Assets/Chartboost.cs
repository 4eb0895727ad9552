// Stand-in for the Chartboost SDK (ChartboostSDK): only the members the game's scripts call.
// There is no ad network; what would be shown is printed through Debug.Log.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");

        private readonly string name;

        private CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public static class Chartboost
    {
        private static bool autoCacheAds;

        public static void setAutoCacheAds(bool autoCache)
        {
            autoCacheAds = autoCache;
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost interstitial would be shown at location " + location
                + (autoCacheAds ? " (ads auto-cached)" : ""));
        }
    }
}
