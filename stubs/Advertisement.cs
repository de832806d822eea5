// A plain stand-in for Unity Ads: it shows no ads, it prints which ad would play.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        // Ads are ready once initialized; a test may set it back to play with no ad ready.
        public static bool isInitialized;

        public static void Initialize(string gameId) => isInitialized = true;

        public static bool IsReady(string placementId = null) => isInitialized;

        public static void Show(string placementId = "video") => Console.WriteLine("Unity ad played: " + placementId);
    }
}
