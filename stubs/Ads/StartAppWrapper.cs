// Stand-in for the second ad network's plug-in (StartApp): its back-key ad never shows here.
namespace StartApp
{
    public static class StartAppWrapper
    {
        public static int adsLoaded;
        public static void loadAd() { adsLoaded++; }
        /// <summary>Shows no ad here, so the game goes on to quit.</summary>
        public static bool onBackPressed(string gameObjectName) { return false; }
    }
}
