/*
 * Checks the ad and analytics wrappers by reading the strings that AndroidJavaObject logs for each
 * native call. Every test reads only the calls made since its own instance was built. Coin totals
 * come from the one shared scene, so each test reads them before acting and asserts on the
 * difference.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AdTests
{
    readonly Scene scene = Shared.Scene;
    /// <summary>
    /// xUnit builds a new instance for each test, so this records the length of the process-wide
    /// call log as the test begins, and Calls() skips everything logged before it.
    /// </summary>
    readonly int start = AndroidJavaObject.Calls.Count;

    string[] Calls()
    {
        return AndroidJavaObject.Calls.Skip(start).ToArray();
    }

    [Fact]
    public void InterstitialsShowBothAdsWithTheThankYouAndTheSecondWaitsItsSeconds()
    {
        // The default here only applies if no coin total has been saved yet; the assertion after
        // the call expects this value plus the thank-you reward.
        int coins = PlayerPrefs.GetInt("Coin", CommonConfig.Coin1);
        AdManager.Instance.ShowInterstitialAd();
        Assert.Equal(coins + CommonConfig.ThankYouRewardCoin, PlayerPrefs.GetInt("Coin", 0));
        AdManager.Instance.DelayShowInterstitialAd(3);
        // After 2.9 of the 3 seconds, only the first ad of the delayed pair has been called; its
        // showGameAd1 appears once the next 0.2 s frame brings the total to 3.1 s.
        Engine.RunFrame(2.9f);
        Assert.Equal(new[] { "showGameAd0()", "showGameAd1()", "showGameAd0()" }, Calls());
        Engine.RunFrame(0.2f);
        AdManager.Instance.ShowBannerAd();
        AdManager.Instance.hideBanner();
        Assert.Equal(new[] { "showGameAd0()", "showGameAd1()", "showGameAd0()", "showGameAd1()", "showBanner()", "hideBanner()" }, Calls());
    }

    [Fact]
    public void TheShowAdFlagTurnsItselfOffAfterFiveSecondsEachTime()
    {
        // mIsShowAd is private, so reflection reads it, while the public IsShowAd setter turns it
        // on.
        FieldInfo flag = typeof(AdManager).GetField("mIsShowAd", BindingFlags.Instance | BindingFlags.NonPublic);
        // The second pass shows that the five-second switch-off fires again after it has already
        // run once.
        for (int time = 0; time < 2; time++)
        {
            AdManager.Instance.IsShowAd = true;
            Engine.RunFrame(4.9f);
            Assert.True((bool)flag.GetValue(AdManager.Instance));
            Engine.RunFrame(0.2f);
            Assert.False((bool)flag.GetValue(AdManager.Instance));
        }
    }

    [Fact]
    public void AdSdkCallsReachTheActivityAndThePlayCallbackRecordsTheTime()
    {
        AdSdk ads = AdSdk.Instance;
        ads.showFullAd("Pause");
        ads.showFullAd_index(2, "Shop");
        ads.showBannerAd();
        ads.showNativeAd(120);
        ads.hideNativeAd();
        Assert.Equal(new[] { "showFullScreen(Pause)", "showFullScreen_index(2, Shop)", "showBottomBanner()", "showNative(120)", "hideNative()" }, Calls());
        Engine.RunFrame(1f);
        ads.OnPlaySuccess("full");
        // The stored time must equal the realtime clock after the 1 s frame, which is its value
        // when OnPlaySuccess ran.
        Assert.Equal(Time.realtimeSinceStartup, ads.GetLastTime());
    }

    [Fact]
    public void TheNoAdsPurchaseGoesToBillingAndStaysUnpaid()
    {
        AdSdk.Instance.purchaseAds("noads");
        AdSdk.Instance.getAdsState();
        Assert.Equal(new[] { "purchaseVip(noads)", "getAdsState()" }, Calls());
        // No billing reply arrives, so hasAds is still true after the purchase request.
        Assert.True(AdSdk.Instance.hasAds);
    }

    [Fact]
    public void AnalyticsEventsAndScreenViewsReachLogEvent()
    {
        GAStats.Instance.SendEvent("Mission", "Claim", "Shake");
        GAStats.Instance.SendEvent("Shop", "Open");
        AdManager.Instance.GoogleAnalyticsScreen("Collection");
        // A missing third argument is logged as an empty string after the last comma, and a screen
        // view is logged as a ScreenView event.
        Assert.Equal(new[] { "logEvent(Mission, Claim, Shake)", "logEvent(Shop, Open, )", "logEvent(ScreenView, Collection, )" }, Calls());
    }
}
