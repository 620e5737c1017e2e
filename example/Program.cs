// The example program: builds the scene, then plays the player, the device and the native ad layer: runs
// frames, hands on one input of each kind that the scripts take, and prints after each what the screen shows.
// Lines from the engine's Debug.Log (the Android activity's calls among them) come in between.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static MissionItem.MissionTarget;

/// <summary>
/// Drives the built scene step by step from Main: each step calls script methods or button
/// listeners, moves the clock with Engine.RunFrame and prints what the components then hold. All
/// steps share one scene and one set of PlayerPrefs, so each reading depends on the steps before
/// it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Set once by Main; the print helpers below read it and throw if they run before Build.
    /// </summary>
    static Scene scene;

    public static void Main()
    {
        scene = Scene.Build();
        Step("1. Daily missions shown (the Gold mission's 7/50 restored from the save)");
        Missions();

        Step("2. Mission events: TouchMissionItem(Shake, 3), then (Wall, 1) whose row is hidden");
        MissionManager.Instance.TouchMissionItem(Shake, 3);
        MissionManager.Instance.TouchMissionItem(Wall, 1);
        Missions();
        // The Shake save is read under the same key form as the Gold save that Scene.Build writes:
        // list index, then target count. The Wall count comes straight from MissionItems[3], since
        // no row shows it.
        Console.WriteLine("  saved Shake: " + PlayerPrefs.GetString("MissionItem_1_3", "") + ", Wall touches: " + MissionManager.Instance.MissionItems[3].TouchCount);

        Step("3. The Shake row's claim button, then (Wall, 2) and the Wall row's");
        // Clicking runs the listener that Scene.Build added to each row's Claim button, the row's
        // GetReward.
        Scene.Find<Button>(scene.missionRows[1], "_arriveUI/Claim").onClick.Invoke();
        Missions();
        MissionManager.Instance.TouchMissionItem(Wall, 2);
        Scene.Find<Button>(scene.missionRows[3], "_arriveUI/Claim").onClick.Invoke();
        Missions();
        // Award_18 is the key that ExchangeAward.showAward keeps for award 18, which its comment
        // names push; the Wall mission was built with a Push reward of 3.
        Console.WriteLine("  push stock: " + PlayerPrefs.GetInt("Award_18", 0));

        Step("4. Daily reset: the last reset set back to yesterday, then 20 s of frames");
        // Writes yesterday's file time into the manager's private _lastInialiseTime by reflection,
        // so the frames that follow run with a last reset a day old. GetField gives null and the
        // call throws if the field is renamed.
        typeof(MissionManager).GetField("_lastInialiseTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(MissionManager.Instance, DateTime.Now.AddDays(-1).ToFileTime());
        Engine.RunFrame(20f);
        // Lists every mission, the hidden Wall one included; the note is added only when the local
        // hour is below 3.
        Console.WriteLine("  " + string.Join(", ", MissionManager.Instance.MissionItems.Select(m => m.Target + " " + m.TouchCount + (m.IsReward() ? " claimed" : ""))) + (DateTime.Now.Hour < 3 ? " (before 3 a.m.: not yet reset)" : ""));
        Missions();

        Step("5. Collection screen");
        Collections();
        Step("6. Candy's sell button");
        // Item101 shows Candy, because Scene.Build names the item images in the order the IDs are
        // added, 101 first.
        Scene.Find<Button>(scene.collections[0], "Item101/Sell").onClick.Invoke();
        Collections();
        Step("7. Level-up buttons: Toys (every item owned), then Sweets (no Cookie: refused)");
        // Scene.Build adds no listener to LevelUp or Sell, so whatever these clicks do comes from
        // the collection scripts themselves.
        Scene.Find<Button>(scene.collections[1], "LevelUp").onClick.Invoke();
        Scene.Find<Button>(scene.collections[0], "LevelUp").onClick.Invoke();
        Collections();

        Step("8. Help pages");
        Help("opened");
        // Each tuple holds a touch's start and end x. Scene.Swipe runs 1.04 s of frames per swipe,
        // so each reading comes a little over a second after the touch ends.
        foreach ((float from, float to, string what) in new[] { (100f, 0f, "swipe to next"), (100f, 0f, "swipe to next"), (100f, 0f, "swipe to next at the last page"), (0f, 100f, "swipe back") })
        {
            Scene.Swipe(from, to);
            Help(what);
        }
        scene.help.cancle_Btn.onClick.Invoke();
        Console.WriteLine("  cancel: help view shown " + scene.help.gameObject.activeSelf + ", state " + StaticData.currentGameState);
        // Reactivating wakes the view and its active children again, so their OnEnable runs before
        // the next reading.
        scene.help.gameObject.SetActive(true);
        Help("reopened");
        Scene.Swipe(0f, 100f);
        Help("swipe back at the first page");
        Scene.Swipe(100f, 0f);
        Help("swipe to next");

        Step("9. AdManager: interstitial with the thank-you reward, a delayed second ad, banner, IsShowAd");
        AdManager.Instance.ShowInterstitialAd();
        Console.WriteLine("  coins: " + PlayerPrefs.GetInt("Coin", 0));
        AdManager.Instance.DelayShowInterstitialAd(3);
        // Frames of 2.9 s then 0.2 s against a 3 s delay: the reading between them falls before
        // the due time, and the next frame passes it at 3.1 s.
        Engine.RunFrame(2.9f);
        Console.WriteLine("  2.9 s later (no second ad yet)");
        Engine.RunFrame(0.2f);
        AdManager.Instance.ShowBannerAd();
        AdManager.Instance.hideBanner();
        AdManager.Instance.IsShowAd = true;
        // The 4.9 s and 0.2 s frames read the private flag on both sides of 5 s after it was set.
        Engine.RunFrame(4.9f);
        Console.WriteLine("  IsShowAd after 4.9 s: " + ShowAdFlag());
        Engine.RunFrame(0.2f);
        Console.WriteLine("  after 5.1 s: " + ShowAdFlag());
        AdManager.Instance.IsShowAd = true;
        Engine.RunFrame(0.1f);
        Console.WriteLine("  set again, a frame later: " + ShowAdFlag());

        Step("10. AdSdk: full-screen, indexed, bottom banner, native show and hide, the play callback");
        AdSdk ads = AdSdk.Instance;
        ads.showFullAd("Pause");
        ads.showFullAd_index(2, "Shop");
        ads.showBannerAd();
        ads.showNativeAd(120);
        ads.hideNativeAd();
        ads.OnPlaySuccess("full");
        // The realtime clock printed beside it is the sum of the seconds of every RunFrame so far.
        Console.WriteLine("  GetLastTime: " + ads.GetLastTime() + " (clock " + Time.realtimeSinceStartup + ")");

        Step("11. No-ads purchase");
        ads.purchaseAds("noads");
        ads.getAdsState();
        Console.WriteLine("  hasAds: " + ads.hasAds);

        Step("12. Analytics");
        GAStats.Instance.SendEvent("Mission", "Claim", "Shake");
        GAStats.Instance.SendEvent("Shop", "Open");
        AdManager.Instance.GoogleAnalyticsScreen("Collection");

        Step("13. Animation events, a second apart, on a 2 s clip");
        scene.animationEvents.GetComponent<Animation>().Play("AwardMessageShow");
        Engine.RunFrame(1f);
        scene.animationEvents.TriggerEvent("CoinsLand");
        Engine.RunFrame(1f);
        scene.awardEvents.TriggerEvent("MessageShown");
        Console.WriteLine("  CoinsLand " + scene.animationEvents.IsEventTriggered("CoinsLand") + " at " + scene.animationEvents.GetEventProgress("CoinsLand") + ", MessageShown " + scene.awardEvents.IsEventTriggered("MessageShown") + " at " + scene.awardEvents.GetEventProgress("MessageShown") + ", Missed " + scene.awardEvents.IsEventTriggered("Missed"));

        Step("14. Effect: PlayEffect, fLifeTime " + scene.effectPlayer.fLifeTime + " s");
        scene.effectPlayer.PlayEffect();
        Engine.RunFrame(0.02f);
        Engine.RunFrame(0.9f);
        // GameObject.Find sees only active objects, and a destroyed one converts to false.
        // Counting the 0.02 s frame, the readings come 0.92 s and 1.12 s after PlayEffect.
        Console.WriteLine("  0.9 s later: " + (GameObject.Find("CoinBurst(Clone)") ? "CoinBurst(Clone) still there" : "gone"));
        Engine.RunFrame(0.2f);
        Console.WriteLine("  1.1 s later: " + (GameObject.Find("CoinBurst(Clone)") ? "still there" : "gone"));

        Step("15. Singletons: a second AdSdk");
        // A GameObject made with no parent is active, so AddComponent wakes the new AdSdk at once,
        // before the check.
        GameObject second = new GameObject("AdSdk (2)");
        AdSdk other = second.AddComponent<AdSdk>();
        // !second is true only once the object is destroyed. No frame runs in between, and Destroy
        // waits for the end of a frame, so only an immediate destroy reads true here.
        Console.WriteLine("  Instance is still the first: " + (AdSdk.Instance == ads && AdSdk.Instance != other) + ", the second destroyed: " + !second);
    }

    static void Step(string title)
    {
        Console.WriteLine();
        Console.WriteLine("== " + title);
    }

    static void Missions()
    {
        foreach (MissionUIItem row in scene.missionRows)
        {
            // Each text and icon is looked up by child name under the row; a missing child or a
            // null sprite throws. [Claim] marks a row whose _arriveUI object is active.
            string shown = Scene.Find<Text>(row, "_captionText").text + " " + Scene.Find<Image>(row, "_getIcon").sprite.name + " " + Scene.Find<Text>(row, "_conditionText").text
                + ", reward " + Scene.Find<Image>(row, "_rewardIcon").sprite.name + " " + Scene.Find<Text>(row, "_rewardText").text + (Scene.Find<Image>(row, "_arriveUI").gameObject.activeSelf ? "  [Claim]" : "");
            Console.WriteLine("  " + row.gameObject.name + ": " + (row.IsShow() ? shown : "hidden"));
        }
        // These are the defaults GameLogic.CreateManyCoin starts from, so an unsaved purse prints
        // the base that the first payment adds to.
        Console.WriteLine("  coins " + PlayerPrefs.GetInt("Coin", CommonConfig.Coin1) + ", magic coins " + PlayerPrefs.GetInt("MagicCoin", CommonConfig.MagicCoin1));
    }

    static void Collections()
    {
        foreach (CollectionCtrl ctrl in scene.collections)
        {
            // A star prints as * when its Image is enabled and as - when not; then each item's
            // sprite name and count text follow.
            Console.WriteLine("  " + ctrl.text_Name.text + " " + string.Concat(ctrl.imageList_Star.Select(star => star.enabled ? "*" : "-")) + "  "
                + string.Join("  ", ctrl.itemCtrlList.Select(item => item.image_Collection.sprite.name + " " + item.text_Collection.text)));
        }
        Console.WriteLine("  coins " + PlayerPrefs.GetInt("Coin", CommonConfig.Coin1));
    }

    static void Help(string what)
    {
        Console.WriteLine("  " + what + ": " + scene.HelpScreen() + ", state " + StaticData.currentGameState);
    }

    static bool ShowAdFlag()
    {
        // Reads the private mIsShowAd behind IsShowAd; this throws if there is no such field.
        return (bool)typeof(AdManager).GetField("mIsShowAd", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AdManager.Instance);
    }
}
