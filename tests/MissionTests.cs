/*
 * Checks the mission rows against MissionManager's items: which rows show, and how mission events
 * count and are saved to PlayerPrefs. It also covers paying a claimed reward and resetting every
 * mission when the date changes. At most three unfinished missions have visible rows at once. A
 * mission whose index has no row still counts events. Because the manager is shared, tests read
 * counts and coin totals before acting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MissionItem.MissionTarget;

public class MissionTests
{
    readonly Scene scene = Shared.Scene;
    readonly List<MissionItem> items = MissionManager.Instance.MissionItems;

    [Fact]
    public void RowsShowTheFirstThreeUnfinishedMissionsRestoredFromTheSave()
    {
        // The Gold row's text was captured when Shared was built, so "7/50" means the save had
        // restored 7 towards a target of 50 before any test ran.
        Assert.Equal("7/50", Shared.FirstGoldCondition);
        int shown = 0;
        for (int i = 0; i < scene.missionRows.Length; i++)
        {
            MissionUIItem row = scene.missionRows[i];
            // A row is expected to show only while fewer than three earlier rows show and its
            // mission has not been rewarded.
            Assert.Equal(shown < 3 && !items[i].IsReward(), row.IsShow());
            shown += row.IsShow() ? 1 : 0;
            // The caption reads "Get" for getTarget missions and "Use" for every other mode.
            Assert.Equal(items[i].MissionTargetMode == MissionItem.MissionMode.getTarget ? "Get" : "Use", Scene.Find<Text>(row, "_captionText").text);
            Assert.Equal(items[i].TouchCount + "/" + items[i].TargetCount, Scene.Find<Text>(row, "_conditionText").text);
            Assert.Equal("x" + items[i].RewardCount, Scene.Find<Text>(row, "_arriveUI/_arriveRewardText").text);
            Assert.Equal(items[i].Target + "Icon", Scene.Find<Image>(row, "_getIcon").sprite.name);
            Assert.Equal(items[i].RewardTarget + "Icon", Scene.Find<Image>(row, "_rewardIcon").sprite.name);
            // The claim panel is active exactly when the mission can be rewarded.
            Assert.Equal(items[i].CanBeReward(), Scene.Find<Image>(row, "_arriveUI").gameObject.activeSelf);
        }

        // A row beyond the missions has none bound and stays hidden.
        MissionUIItem spare = new GameObject("SpareRow").AddComponent<MissionUIItem>();
        // With no mission bound, TouchShow(0) returns 0 and the row stays hidden.
        Assert.Equal(0, spare.TouchShow(0));
        Assert.False(spare.IsShow());
    }

    [Fact]
    public void MissionEventsAdvanceOnlyMissionsWithAShownRowOrNoneAndAreSaved()
    {
        int[] before = items.Select(m => m.TouchCount).ToArray();
        // A mission counts when no row exists at its index or its row is shown. Contains(false)
        // ensures there is a hidden-row mission, so the skipped case is really tested.
        bool[] counts = items.Select((m, i) => i >= scene.missionRows.Length || scene.missionRows[i].IsShow()).ToArray();
        Assert.Contains(false, counts);
        foreach (MissionItem.MissionTarget target in items.Select(m => m.Target).ToList())
            MissionManager.Instance.TouchMissionItem(target, 1);
        for (int i = 0; i < items.Count; i++)
        {
            Assert.Equal(before[i] + (counts[i] ? 1 : 0), items[i].TouchCount);
            if (counts[i])
                Assert.StartsWith(items[i].TouchCount + "_", PlayerPrefs.GetString("MissionItem_" + (int)items[i].Target + "_" + items[i].TargetCount, ""));
        }
        Assert.Equal(items[0].TouchCount + "/50", Scene.Find<Text>(scene.missionRows[0], "_conditionText").text);
    }

    [Fact]
    public void ClaimingPaysTheRewardAfterTheAdThenHidesTheRowAndShowsTheNext()
    {
        MissionUIItem shake = scene.missionRows[1], wall = scene.missionRows[3];
        int coins = PlayerPrefs.GetInt("Coin", CommonConfig.Coin1), pushes = PlayerPrefs.GetInt("Award_18", 0);
        // Three Shake touches reach that mission's target, which turns on its claim panel.
        MissionManager.Instance.TouchMissionItem(Shake, 3);
        Assert.True(Scene.Find<Image>(shake, "_arriveUI").gameObject.activeSelf);
        int calls = AndroidJavaObject.Calls.Count;
        Scene.Find<Button>(shake, "_arriveUI/Claim").onClick.Invoke();
        // The first native call after the claim is a full-screen ad labelled DailyReward, shown
        // before the coins are paid.
        Assert.Equal("showFullScreen(DailyReward)", AndroidJavaObject.Calls[calls]);
        Assert.Equal(coins + 27, PlayerPrefs.GetInt("Coin", 0));
        Assert.False(shake.IsShow());
        // With the Shake row hidden, the fourth mission's row takes its place among the three
        // visible ones.
        Assert.True(wall.IsShow());

        MissionManager.Instance.TouchMissionItem(Wall, 2);
        Scene.Find<Button>(wall, "_arriveUI/Claim").onClick.Invoke();
        // The Wall mission pays 3 into the Award_18 total.
        Assert.Equal(pushes + 3, PlayerPrefs.GetInt("Award_18", 0));
        Assert.True(items[3].IsReward());
    }

    [Fact]
    public void ARewardBeforeTheTargetIsReachedPaysNothing()
    {
        int magicCoins = PlayerPrefs.GetInt("MagicCoin", CommonConfig.MagicCoin1);
        Assert.False(items[0].IsArrived());
        // Reward() before the target is reached neither marks the mission rewarded nor pays.
        items[0].Reward();
        Assert.False(items[0].IsReward());
        Assert.Equal(magicCoins, PlayerPrefs.GetInt("MagicCoin", CommonConfig.MagicCoin1));
    }

    [Fact]
    public void TheTwentySecondCheckResetsEveryMissionOnANewDateFromThreeAm()
    {
        // This private field holds the last reset as a file time; setting it to a year ago
        // simulates an older reset.
        FieldInfo lastReset = typeof(MissionManager).GetField("_lastInialiseTime", BindingFlags.Instance | BindingFlags.NonPublic);
        MissionManager.Instance.TouchMissionItem(Slot, 5);
        Scene.Find<Button>(scene.missionRows[2], "_arriveUI/Claim").onClick.Invoke();
        Assert.False(scene.missionRows[2].IsShow());
        MissionManager.Instance.TouchMissionItem(Meteorite, 1);
        Engine.RunFrame(20f);
        // The check after 20 s ran on the same date, so the Meteorite mission kept its count.
        Assert.NotEqual(0, items[4].TouchCount);

        // The same date a year ago is another day.
        lastReset.SetValue(MissionManager.Instance, DateTime.Now.AddYears(-1).ToFileTime());
        Engine.RunFrame(20f);
        // A reset happens only from 3 am, so before that hour every mission keeps its state and
        // the assertion expects not all of them to be zero.
        bool reset = DateTime.Now.Hour >= 3;
        Assert.Equal(reset, items.All(m => m.TouchCount == 0 && !m.IsReward()));
        if (reset)
            Assert.Equal("0_0_0", PlayerPrefs.GetString("MissionItem_8_4", ""));

        // The rows are redrawn: the first three missions, the claimed Slot among them, show again from nought.
        if (reset)
            Assert.Equal(new[] { "0/50", "0/3", "0/5", "hidden" }, scene.missionRows.Select(row => row.IsShow() ? Scene.Find<Text>(row, "_conditionText").text : "hidden"));
    }
}
