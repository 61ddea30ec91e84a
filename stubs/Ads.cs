// Stand-ins for the two ad services the game calls (not their SDKs): no ads are fetched; each
// ad shown is a line on standard output.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
        public static bool IsReady() { return isInitialized; }
        public static void Show() { Console.WriteLine("Ad: placeholder video ad"); }
    }
}

// Caches one interstitial and shows it only when one is cached.
public class ChartboostExample : MonoBehaviour
{
    private bool m_Cached;
    public void CacheInter() { m_Cached = true; }
    public void ShowInter()
    {
        if (!m_Cached) return;
        m_Cached = false;
        Console.WriteLine("Ad: placeholder interstitial");
    }
}
