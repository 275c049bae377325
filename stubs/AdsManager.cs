// A plain stand-in for the ad networks (Heyzap, Chartboost, AdMob), which are not rebuilt here:
// no ad is loaded or shown; each call only logs which one was asked for.
using UnityEngine;

public static class AdsManager
{
    public static void loadNetworks() { Ask("load the ad networks"); }
    public static void loadHeyzapIntrestitial() { Ask("load Heyzap interstitial"); }
    public static void showHeyzapIntrestitial() { Ask("show Heyzap interstitial"); }
    public static void loadChartboostIntrestitial() { Ask("load Chartboost interstitial"); }
    public static void showChartboostIntrestitial() { Ask("show Chartboost interstitial"); }
    public static void loadAdmobIntrestitial() { Ask("load AdMob interstitial"); }
    public static void showAdmobIntrestitial() { Ask("show AdMob interstitial"); }

    static void Ask(string what)
    {
        Debug.Log("AdsManager stand-in: " + what + " (no ad)");
    }
}
