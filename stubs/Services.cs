// Stand-ins for the services src/ calls: GameAnalyticsSDK (analytics), the ad services
// (ConsoliGSSUtills, AdmobBanner) and the minimap asset's MapCanvasController and MapMarker. They
// show nothing and write what they were asked.
using System;
using UnityEngine;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void Initialize() => Console.WriteLine("GameAnalytics: initialized");

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, int score) =>
            Console.WriteLine($"GameAnalytics: {progressionStatus} {progression01} {score}");
    }
}

public static class ConsoliGSSUtills
{
    internal static bool adsRemoved;

    internal static void Show(string what) => Console.WriteLine(adsRemoved ? "Ads: removed, no " + what : "Ads: " + what);

    public static void showBanner() => Show("banner");
    public static void showAd(int place) => Show("ad at place " + place);

    public static void removeAds()
    {
        adsRemoved = true;
        Console.WriteLine("Ads: removed");
    }
}

public class AdmobBanner : MonoBehaviour
{
    public void showbanner() => ConsoliGSSUtills.Show("AdMob banner");
    public void hidebanner() => Console.WriteLine("Ads: AdMob banner hidden");
}

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
}

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
