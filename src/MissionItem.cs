/*
 * Tracks one mission: a target kind, a count to reach, a counting mode and a reward. Touch adds
 * progress for a matching target, sets the reached flag once the goal is met, saves to PlayerPrefs
 * and redraws any bound UI row. Reward needs the reached flag; it marks the mission rewarded, pays
 * out through GameLogic or ExchangeAward, then saves. State is kept as a
 * "touches_reached_rewarded" string under a key built from the target and goal, read back by
 * LoadFromLocal and cleared by Reset.
 */
using UnityEngine;

[System.Serializable]
public class MissionItem
{
    public enum MissionMode
    {
        getTarget,
        useTarget
    }
    public enum MissionTarget
    {
        Gold,
        Shake,
        Slot,
        LoveYou,
        Wall,
        Push,
        /// <summary>
        /// MagicCoin is pinned to 7, so Meteorite through Waffle are 8 to 12; these numbers appear
        /// in the save key.
        /// </summary>
        MagicCoin = 7,
        Meteorite,
        Magnet,
        Sandwich,
        Turntable,
        Waffle
    }
    [SerializeField]
    private MissionTarget _target;
    [SerializeField]
    private int _targetCount;
    [SerializeField]
    private MissionMode _missionMode;
    [SerializeField]
    private MissionTarget _rewardTarget;
    [SerializeField]
    private int _rewardCount;
    [SerializeField]
    private bool _dropRewardMark;
    private int _touchCount;
    private MissionUIItem _uiItem;
    /// <summary>
    /// Once set, it stays true until Reset or a load replaces it; further touches do not clear it.
    /// </summary>
    private bool _arraiveMark = false;
    private bool _rewardMark = false;
    public MissionUIItem UIItem
    {
        set
        {
            _uiItem = value;
        }
    }
    public MissionTarget Target
    {
        get
        {
            return _target;
        }
    }
    public int TargetCount
    {
        get
        {
            return _targetCount;
        }
    }
    public MissionTarget RewardTarget
    {
        get
        {
            return _rewardTarget;
        }
    }
    public int RewardCount
    {
        get
        {
            return _rewardCount;
        }
    }
    public MissionMode MissionTargetMode
    {
        get
        {
            return _missionMode;
        }
    }
    public void Touch(MissionTarget target, int count)
    {
        // Progress is dropped while the bound row is hidden, which includes rows hidden by the
        // three-row limit or after a reward.
        if (_uiItem != null && !_uiItem.IsShow())
        {
            return;
        }
        if (_target == target)
        {
            _touchCount += count;
        }
        else
            return; 
        // Counting continues past the goal with no cap; with a goal of 5, touches of 3 then 2 set
        // the flag on the second call.
        if (_touchCount >= _targetCount)
        {
            _arraiveMark = true;
        }
        _writeToLocal();
        // 同步UI
        if (_uiItem != null)
        {
            _uiItem.Refreash();
        }
    }
    public void LoadFromLocal()
    {
        string sKey = _getSaveKey();
        // The default is the current state, so with no saved key the values parse back unchanged.
        string status = PlayerPrefs.GetString(sKey, _toStatusString());

        _readFromString(status);
    }
    private void _readFromString(string status)
    {
        // For example "4_1_0" gives 4 touches, reached, not rewarded; a missing part leaves its
        // field as it was.
        string[] strings = status.Split('_');
        try
        {
            if (strings.Length > 0)
            {
                // TryParse writes 0 on failure, so an unreadable first part sets the touch count
                // to 0.
                int.TryParse(strings[0], out _touchCount);
            }
            if (strings.Length > 1)
            {
                int tempMark = 0;
                int.TryParse(strings[1], out tempMark);
                // Any nonzero number counts as set.
                if (tempMark == 0)
                {
                    _arraiveMark = false;
                }
                else
                {
                    _arraiveMark = true;
                }
            }
            if (strings.Length > 2)
            {
                int tempMark = 0;
                int.TryParse(strings[2], out tempMark);
                if (tempMark == 0)
                {
                    _rewardMark = false;
                }
                else
                {
                    _rewardMark = true;
                }
            }
        }
        catch (System.Exception) { }
    }
    private void _writeToLocal()
    {
        string key = _getSaveKey();
        string value = _toStatusString();
        PlayerPrefs.SetString(key, value);
    }
    /// <summary>
    /// Logs and pays nothing when the target is not reached.
    /// </summary>
    public void Reward()
    {
        if (!_arraiveMark)
        {
            Debug.LogError("Target is not arraive");
            return;
        }
        // The mark is set before paying out and saved after, so the saved string already shows the
        // reward.
        _rewardMark = true;
        _rewardImpl();
        _writeToLocal();
    }
    private void _rewardImpl()
    {
        // The ad call comes first, before any reward is created.
        AdSdk.Instance.showFullAd("DailyReward", false);
        // LoveYou, Sandwich, Shake and Waffle pay nothing here.
        switch (_rewardTarget)
        {
            case MissionTarget.Gold:
                throwCoins(_rewardCount);
                break;
            case MissionTarget.MagicCoin:
                throwMagicCoins(_rewardCount);
                break;
            case MissionTarget.LoveYou:
                break;
            case MissionTarget.Magnet:
                throwMagnet(_rewardCount);
                break;
            case MissionTarget.Meteorite:
                throwMeteorite(_rewardCount);
                break;
            case MissionTarget.Push:
                addPush(_rewardCount);
                break;
            case MissionTarget.Sandwich:
                break;
            case MissionTarget.Shake:
                break;
            case MissionTarget.Slot:
                throwSlot(_rewardCount);
                break;
            case MissionTarget.Turntable:
                throwTurntable(_rewardCount);
                break;
            case MissionTarget.Waffle:
                break;
            case MissionTarget.Wall:
                addWall(_rewardCount);
                break;
        }
    }
    private void throwCoins(int count)
    {
        if (count <= 0)
            return;
        // Below 10 only single coins are made; 37 becomes 3 Coin10 and 7 Coin1.
        if (count < 10)
        {
            GameLogic.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin1, count);
            return;
        }
        int tens = count / 10;
        int ones = count % 10;
        GameLogic.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin10, tens);
        GameLogic.Instance.CreateManyCoin(ExchangeAward.AwardType.Coin1, ones);
    }
    private void throwMagicCoins(int count)
    {
        if (count <= 0)
            return;
        if (count < 10)
        {
            GameLogic.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin1, count);
            return;
        }
        int tens = count / 10;
        int ones = count % 10;
        GameLogic.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin10, tens);
        GameLogic.Instance.CreateManyCoin(ExchangeAward.AwardType.MagicCoin1, ones);
    }
    void throwMagnet(int count)
    {
        // At least one is granted, so a count of 0 still gives 1.
        ExchangeAward.Instance.showAward(20, Mathf.Max(count, 1));
    }
    void throwMeteorite(int count)
    {
        ExchangeAward.Instance.showAward(21, Mathf.Max(count, 1));
    }
    void throwSlot(int count)
    {
        // The count is passed unchanged, unlike Magnet and Meteorite.
        ExchangeAward.Instance.showAward(22, count);
    }
    void addPush(int count)
    {
        // One award call per unit; zero or a negative count grants none.
        for (int i = 0; i < count; i++)
        {
            ExchangeAward.Instance.showAward(18, 1);
        }
    }
    void addWall(int count)
    {
        for (int i = 0; i < count; i++)
        {
            ExchangeAward.Instance.showAward(19, 1);
        }
    }
    void throwTurntable(int count)
    {
        ExchangeAward.Instance.showAward(24, count);
    }
    public bool IsArrived()
    {
        return _arraiveMark;
    }
    public bool IsReward()
    {
        return _rewardMark;
    }
    public bool CanBeReward()
    {
        // True only between reaching the goal and taking the reward.
        return IsArrived() && !IsReward();
    }
    /// <summary>
    /// A mission counts as complete only once rewarded, not when merely reached.
    /// </summary>
    public bool IsCompltete()
    {
        return IsReward();
    }
    public bool IsDropReward()
    {
        return _dropRewardMark;
    }
    public void Reset()
    {
        _touchCount = 0;
        _rewardMark = false;
        _arraiveMark = false;
        // The cleared state is saved at once, so the next load reads "0_0_0".
        _writeToLocal();
        if (_uiItem != null)
        {
            _uiItem.Refreash();
        }
    }
    private string _toStatusString()
    {
        // A mission with 4 touches, reached and not rewarded gives "4_1_0".
        return string.Empty + _touchCount + "_" + (_arraiveMark ? 1 : 0) + "_" + (_rewardMark ? 1 : 0);
    }
    private string _getSaveKey()
    {
        // Gold with a goal of 50 gives "MissionItem_0_50"; two missions with the same target and
        // goal share one key and one saved state.
        return "MissionItem_" + (int)_target + "_" + _targetCount;
    }
    public Sprite TargetIcon
    {
        get
        {
            // Null when MissionManager has no icon mapped for the target.
            return MissionManager.Instance.GetSpriteByTarget(_target);
        }
    }
    public int TouchCount
    {
        get
        {
            return _touchCount;
        }
    }
    public Sprite RewardTargetIcon
    {
        get
        {
            return MissionManager.Instance.GetSpriteByTarget(_rewardTarget);
        }
    }
}
