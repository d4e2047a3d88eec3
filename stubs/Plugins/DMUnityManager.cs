// Stand-in for the Domob ad plug-in: it keeps whether an interstitial is showing; no ad is fetched.
public static class DMUnityManager
{
    public static bool interstitialShowing;

    public static void DomobPresentInterstitialsAd(string placement)
    {
        interstitialShowing = true;
    }

    public static void DomobRemoveInterstitialsAd(string placement)
    {
        interstitialShowing = false;
    }
}
