// Stand-in for the ads and analytics SDK (ConsoliAds and its two utility wrappers): prints what it is
// asked; a rewarded video counts as watched and raises onRewardedVideoAdShownEvent; removeAds sets hideAds.
using System;
using UnityEngine;

namespace ConsoliSDK
{
    public delegate void AdEvent();
}

public class ConsoliAds
{
    static ConsoliAds instance;
    static ConsoliAds() { Engine.ResetActions.Add(() => { instance = null; onRewardedVideoAdShownEvent = null; }); }
    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }
    public static event ConsoliSDK.AdEvent onRewardedVideoAdShownEvent;

    public bool hideAds;
    public void HideBanner() { Engine.Print("[ads] hide banner"); }
    public void ShowBanner() { Engine.Print(hideAds ? "[ads] banner (ads removed)" : "[ads] show banner"); }
    public void ShowAd(string what) { Engine.Print(hideAds ? "[ads] " + what + " (ads removed)" : "[ads] show " + what); }
    public void LogScreen(string screen) { Engine.Print("[analytics] " + screen); }
    public string RateUsURL() { return "market://details?id=rate-us"; }
    public string MoreFunURL() { return "market://search?q=more-apps"; }
    public void ShowRewardedVideo()
    {
        Engine.Print("[ads] rewarded video watched");
        onRewardedVideoAdShownEvent?.Invoke();
    }
}

public static class ConsoliGSSUtills
{
    public static void showBanner() { ConsoliAds.Instance.ShowBanner(); }
    public static void hideBanner() { ConsoliAds.Instance.HideBanner(); }
    public static void logScreen(string screen) { ConsoliAds.Instance.LogScreen(screen); }
    public static void showAd(int placement) { ConsoliAds.Instance.ShowAd("interstitial " + placement); }
    public static void showExitAd() { ConsoliAds.Instance.ShowAd("exit ad"); }
    public static void showRewardedVideo() { ConsoliAds.Instance.ShowRewardedVideo(); }
    public static void removeAds() { ConsoliAds.Instance.hideAds = true; }
}

public static class ConsoliPELDERIXUtills
{
    public static void showBanner() { ConsoliGSSUtills.showBanner(); }
    public static void logScreen(string screen) { ConsoliGSSUtills.logScreen(screen); }
    public static void showAd(int placement) { ConsoliGSSUtills.showAd(placement); }
    public static void showExitAd() { ConsoliGSSUtills.showExitAd(); }
    public static void showRewardedVideo() { ConsoliGSSUtills.showRewardedVideo(); }
    public static void removeAds() { ConsoliGSSUtills.removeAds(); }
    public static void openRateApp() { Application.OpenURL(ConsoliAds.Instance.RateUsURL()); }
}
