// Stand-in for the AdMob ad plug-in: no ad service runs here. It keeps one instance, remembers a
// loaded interstitial and that it was shown, and says so on the console.
using System;

public class AdmobAd
{
    static AdmobAd instance;
    public bool loaded;
    public int shown;

    public static AdmobAd Instance() => instance ??= new AdmobAd();

    public void LoadInterstitialAd(bool option)
    {
        loaded = true;
        Console.WriteLine("AdmobAd: interstitial loaded");
    }

    public void ShowInterstitialAd()
    {
        Console.WriteLine(loaded ? "AdmobAd: interstitial shown" : "AdmobAd: no interstitial loaded");
        if (loaded)
            shown++;
        loaded = false;
    }
}
