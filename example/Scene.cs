// The example's scene: the engine's part of loading one. Build lays the project's components out as a
// Unity scene holds them, sets their inspector values (private ones through reflection, as the engine
// does), activates the whole at once (Awake, OnEnable) and runs the first frame (Start).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static MissionItem.MissionMode;
using static MissionItem.MissionTarget;

/// <summary>
/// Holds the components the example drives; missionRows and collections have fixed sizes of 4 and
/// 2, which Build's loops fill index by index.
/// </summary>
public class Scene
{
    /// <summary>
    /// Parent of every object that Add makes without one; it stays inactive during Build so that no
    /// script wakes before its fields are set.
    /// </summary>
    static GameObject root;
    public MissionUI missionUI;
    public MissionUIItem[] missionRows = new MissionUIItem[4];
    public CollectionCtrl[] collections = new CollectionCtrl[2];
    public HelpManager help;
    public EffectPlayer effectPlayer;
    public AnimationEventTriggerInfo animationEvents;
    public AwardMessageAnimateEvent awardEvents;

    /// <summary>
    /// Builds the scene once for the process, as the singletons keep their first instance. The device
    /// holds a save from earlier today: the missions were reset today, the Gold mission has 7 of 50,
    /// and some collection items are owned.
    /// </summary>
    public static Scene Build()
    {
        // Saves are written before any component exists, so scripts that read them on Awake,
        // OnEnable or Start find them. The reset time is now, as a file time in a string.
        PlayerPrefs.SetString("Last_Initialise_Mission_Key", string.Empty + DateTime.Now.ToFileTime());
        PlayerPrefs.SetString("MissionItem_0_50", "7_0_0");
        // Item 103 gets no save, so its count reads as the default 0.
        foreach ((int itemID, int count) in new[] { (101, 2), (102, 1), (201, 1), (202, 1), (203, 1) })
        {
            PlayerPrefs.SetInt("CollectionItemCount_" + itemID, count);
        }

        Scene scene = new Scene();
        root = new GameObject("Scene");
        // Attach wakes a component only when its object is active in the hierarchy, so while root
        // is off every Add below only attaches.
        root.SetActive(false);
        GameLogic logic = Add<GameLogic>("GameLogic");
        Add<ExchangeAward>("ExchangeAward");
        Add<AdSdk>("AdSdk");
        Add<AdManager>("AdManager");
        Add<GAStats>("GAStats");

        MissionManager missions = Add<MissionManager>("MissionManager");
        // One icon for each MissionTarget value, its sprite named after the target, such as
        // GoldIcon.
        Set(missions, "_missionIcons", Enum.GetValues<MissionItem.MissionTarget>().Select(t => new MissionManager.MissionIcon { _target = t, _icon = new Sprite { name = t + "Icon" } }).ToList());
        // Five missions for four rows; the fields are set by reflection, as the inspector would
        // set them.
        Set(missions, "_missionItems", new List<MissionItem> {
            Mission(Gold, 50, getTarget, MagicCoin, 12), Mission(Shake, 3, useTarget, Gold, 27),
            Mission(Slot, 5, getTarget, Magnet, 2), Mission(Wall, 2, useTarget, Push, 3),
            Mission(Meteorite, 4, getTarget, Turntable, 1) });
        scene.missionUI = Add<MissionUI>("MissionUI");
        for (int i = 0; i < scene.missionRows.Length; i++)
        {
            // Each row's children are named after the fields they fill, so Program reaches them
            // through Find by those same names.
            MissionUIItem row = scene.missionRows[i] = Add<MissionUIItem>("Row" + i, scene.missionUI);
            foreach (string field in new[] { "_captionText", "_conditionText", "_rewardText" })
                Set(row, field, Add<Text>(field, row));
            foreach (string field in new[] { "_getIcon", "_rewardIcon" })
                Set(row, field, Add<Image>(field, row));
            Set(row, "_noArriveUI", Add<Image>("_noArriveUI", row).gameObject);
            Image arrive = Add<Image>("_arriveUI", row);
            Set(row, "_arriveUI", arrive.gameObject);
            Set(row, "_arriveRewardIcon", Add<Image>("_arriveRewardIcon", arrive));
            Set(row, "_arriveRewardText", Add<Text>("_arriveRewardText", arrive));
            // The Claim button sits under _arriveUI, so its path from the row is _arriveUI/Claim.
            Add<Button>("Claim", arrive).onClick.AddListener(row.GetReward);
        }
        Set(scene.missionUI, "_items", scene.missionRows.ToList());

        Canvas_Collection canvas = Add<Canvas_Collection>("Canvas_Collection");
        canvas.collectionInfoList = new List<CollectionInfo> {
            new CollectionInfo { collectionID = 1, collectionName = "Sweets", collectionItemIDList = new List<int> { 101, 102, 103 } },
            new CollectionInfo { collectionID = 2, collectionName = "Toys", collectionItemIDList = new List<int> { 201, 202, 203 } } };
        string[] images = { "Candy", "Cake", "Cookie", "Robot", "Ball", "Kite" };
        canvas.collectionCtrlList = new List<CollectionCtrl>();
        foreach (CollectionInfo info in canvas.collectionInfoList)
        {
            // The slot is collectionID minus one, so the IDs here must be 1 and 2.
            CollectionCtrl ctrl = scene.collections[info.collectionID - 1] = Add<CollectionCtrl>(info.collectionName, canvas);
            ctrl.text_Name = Add<Text>("Name", ctrl);
            ctrl.button_LevelUp = Add<Button>("LevelUp", ctrl);
            ctrl.imageList_Star = Enumerable.Range(1, 3).Select(s => Add<Image>("Star" + s, ctrl)).ToList();
            ctrl.itemCtrlList = new List<CollectionItemCtrl>();
            foreach (int itemID in info.collectionItemIDList)
            {
                CollectionItemCtrl item = Add<CollectionItemCtrl>("Item" + itemID, ctrl);
                item.image_Collection = Add<Image>("Image", item);
                item.text_Collection = Add<Text>("Count", item);
                item.btn_Sell = Add<Button>("Sell", item);
                ctrl.itemCtrlList.Add(item);
                // Image names are handed out by a running count across both collections: 101
                // Candy, 102 Cake, 103 Cookie, 201 Robot, 202 Ball, 203 Kite.
                logic.collectionItemInfoList.Add(new CollectionItemInfo { itemID = itemID, imageName = images[logic.collectionItemInfoList.Count] });
            }
            canvas.collectionCtrlList.Add(ctrl);
        }

        // Named ObjectName._canvas_Help under ViewMgr, because ViewMgr.HideView finds its views by
        // that child name.
        HelpManager help = scene.help = Add<HelpManager>(ObjectName._canvas_Help, Add<ViewMgr>("ViewMgr"));
        help.HelpSprites = new[] { new Sprite { name = "HelpPage1" }, new Sprite { name = "HelpPage2" }, new Sprite { name = "HelpPage3" } };
        GameObject[] slots = Enumerable.Range(1, 3).Select(i => Add<Image>("item_" + i, help).gameObject).ToArray();
        for (int i = 0; i < slots.Length; i++)
        {
            // The slots sit at x = -10, 0 and 10; HelpScreen takes the one at exactly 0 as the
            // shown page.
            slots[i].transform.position = new Vector3((i - 1) * 10f, 0f, 0f);
        }
        (help.item_1, help.item_2, help.item_3) = (slots[0], slots[1], slots[2]);
        help.bar_trans = Add<Image>("Bar", help).transform;
        // One marker for each help sprite, three here, added as children of the bar in order.
        for (int i = 1; i <= help.HelpSprites.Length; i++)
            Add<Image>("Marker" + i, help.bar_trans);
        help.cancle_Btn = Add<Button>("Cancel", help);

        scene.effectPlayer = Add<EffectPlayer>("EffectPlayer");
        scene.effectPlayer.transform.position = new Vector3(1f, 2f, 0f);
        scene.effectPlayer.effectSystem = Add<ParticleSystem>("CoinBurst", scene.effectPlayer);
        Animation animation = Add<Animation>("AwardMessage");
        // A 2 s clip, so a 1 s frame adds 0.5 to its normalizedTime.
        animation.AddClip(new AnimationClip { length = 2f }, "AwardMessageShow");
        scene.animationEvents = animation.gameObject.AddComponent<AnimationEventTriggerInfo>();
        scene.awardEvents = animation.gameObject.AddComponent<AwardMessageAnimateEvent>();
        // Both event components sit on the animation's object and watch the same clip name.
        scene.animationEvents.AnimationName = scene.awardEvents.AnimationName = "AwardMessageShow";

        // Activating root runs Awake then OnEnable through each object, its own components first
        // and then its active children in the order added. The 0.02 s frame then runs Start and a
        // first Update on every enabled script.
        root.SetActive(true);
        Engine.RunFrame(0.02f);
        return scene;
    }

    /// <summary>A swipe from one x to another (a touch begins, then ends), then a second of frames.</summary>
    public static void Swipe(float fromX, float toX)
    {
        // Each touch lasts one frame: Began at fromX, then Ended at toX. The ten 0.1 s frames
        // bring a swipe to 1.04 s in all.
        Engine.RunFrame(0.02f, new Touch { phase = TouchPhase.Began, position = new Vector2(fromX, 0f) });
        Engine.RunFrame(0.02f, new Touch { phase = TouchPhase.Ended, position = new Vector2(toX, 0f) });
        for (int i = 0; i < 10; i++)
            Engine.RunFrame(0.1f);
    }

    /// <summary>The help page in the centre slot and the markers, "o" for the shown one: "HelpPage2 .o.".</summary>
    public string HelpScreen()
    {
        // First throws if no slot sits at exactly x = 0.
        GameObject centre = new[] { help.item_1, help.item_2, help.item_3 }.First(slot => slot.transform.position.x == 0f);
        Transform bar = help.bar_trans;
        return centre.GetComponent<Image>().sprite.name + " " + string.Concat(Enumerable.Range(0, bar.childCount).Select(i => bar.GetChild(i).gameObject.activeSelf ? "o" : "."));
    }

    /// <summary>The component of the child found by a path of names below owner, such as "_arriveUI/Claim".</summary>
    public static T Find<T>(Component owner, string path)
    {
        Transform found = owner.transform;
        foreach (string name in path.Split('/'))
            found = found.Find(name);
        return found.GetComponent<T>();
    }

    static T Add<T>(string name, Component parent = null) where T : Component, new()
    {
        GameObject obj = new GameObject(name);
        // A null parent means the scene root.
        obj.transform.parent = parent != null ? parent.transform : root.transform;
        return obj.AddComponent<T>();
    }

    static void Set(object target, string field, object value)
    {
        // Private fields of a base class are not found this way, so each name must be declared on
        // the target's own type or be public; a missing field throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static MissionItem Mission(MissionItem.MissionTarget target, int count, MissionItem.MissionMode mode, MissionItem.MissionTarget reward, int rewardCount)
    {
        // Builds a MissionItem as a serialized inspector entry would, by setting its private
        // fields.
        MissionItem item = new MissionItem();
        Set(item, "_target", target);
        Set(item, "_targetCount", count);
        Set(item, "_missionMode", mode);
        Set(item, "_rewardTarget", reward);
        Set(item, "_rewardCount", rewardCount);
        return item;
    }
}
