// Stand-in for the ad SDK behind AndroidManager: it shows no ad and only writes a line naming it.
// A video ad is reported watched.
public static class AndroidManager
{
    public static void ShowVideoAds(System.Action<bool> callback)
    {
        System.Console.WriteLine("ad: video");
        callback(true);
    }

    public static void ShowMoreGamesAds() => System.Console.WriteLine("ad: more games");

    public static void ShowIntersAds() => System.Console.WriteLine("ad: interstitial");
}
