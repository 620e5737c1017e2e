/*
 * Owns the mission list and an icon lookup. On Start it reads the time of the last daily reset,
 * builds the icon map, loads each mission's saved state, then starts a coroutine that checks every
 * wait20s for a new day and, when one has begun, records the time and resets every mission.
 * TouchMissionItem forwards progress to all missions; CanBeReward reports whether any mission is
 * ready to pay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MissionManager : MonoBehaviourSingleton<MissionManager>
{
    [System.Serializable]
    public class MissionIcon
    {
        [SerializeField]
        public MissionItem.MissionTarget _target;
        [SerializeField]
        public Sprite _icon;
    }
    /// <summary>
    /// Holds a file time from ToFileTime; 0 means no reset has been recorded.
    /// </summary>
    private long _lastInialiseTime;
    const string LastInitialiseMissionKey = "Last_Initialise_Mission_Key";
    [SerializeField]
    private List<MissionIcon> _missionIcons = new List<MissionIcon>();
    private Dictionary<MissionItem.MissionTarget, MissionIcon> _missionIconMap = new Dictionary<MissionItem.MissionTarget, MissionIcon>();
    [SerializeField]
    private List<MissionItem> _missionItems = new List<MissionItem>();
    void Start()
    {
        string csStr = PlayerPrefs.GetString(LastInitialiseMissionKey, "0");
        if (csStr == "0")
        {
            _lastInialiseTime = 0;
        }
        else
        {
            try
            {
                // A failed parse writes 0, which the day check treats as never reset.
                long.TryParse(csStr, out _lastInialiseTime);
            }
            catch (System.Exception)
            {
                _lastInialiseTime = 0;
            }
        }
        _loadIconMap();
        _readMissionItem();
        // Started after loading, so its first check can reset the freshly loaded state.
        StartCoroutine(_loopCheckNextDay());
    }
    private void _loadIconMap()
    {
        int count = _missionIcons.Count;
        for (int i = 0;i<count;i++)
        {
            MissionIcon icon = _missionIcons[i];
            // A target listed twice makes Dictionary.Add throw.
            _missionIconMap.Add(icon._target, icon);
        }
    }
    public List<MissionItem> MissionItems
    {
        get
        {
            return _missionItems;
        }
    }
    private void _readMissionItem()
    {
        int count = _missionItems.Count;
        for(int i = 0;i<count;i++)
        {
            MissionItem item = _missionItems[i];
            item.LoadFromLocal();
        }
    }
    public void TouchMissionItem(MissionItem.MissionTarget target,int count)
    {
        int count1 = _missionItems.Count;
        for (int i = 0; i < count1; i++)
        {
            MissionItem item = _missionItems[i];
            item.Touch(target, count);
        }
    }
    private bool _isNeedInitialise()
    {
        // With no recorded time the first check resets all missions, as on a first run.
        if (_lastInialiseTime == 0)
            return true;
        System.DateTime lastTime = System.DateTime.FromFileTime(_lastInialiseTime).ToLocalTime();
        
        System.DateTime today = System.DateTime.Now.ToLocalTime();
        // Compares the dates, so the same day of another year is a new day.
        if (today.Date == lastTime.Date)
        {
            return false;
        }
        // A new day counts only from 3:00 local time; last reset at 22:00, a check at 01:00 next
        // day returns false, at 03:00 true.
        if (today.Hour >= 3)
        {
            return true;
        }

        return false;
    }
    private void _initialiseDaliy()
    {
        // The time is saved before resetting so the next check sees the new day as done.
        _lastInialiseTime = System.DateTime.Now.ToFileTime();

        PlayerPrefs.SetString(LastInitialiseMissionKey, string.Empty + _lastInialiseTime);

        int count = _missionItems.Count;
        for (int i = 0; i < count; i++)
        {
            MissionItem item = _missionItems[i];
            item.Reset();
        }
    }

    public Sprite GetSpriteByTarget(MissionItem.MissionTarget target)
    {
        MissionIcon icon = null;
        _missionIconMap.TryGetValue(target, out icon);
        if(icon!=null)
        {
            return icon._icon;
        }
        return null;
    }

    IEnumerator _loopCheckNextDay()
    {
        while(true)
        {
            if(_isNeedInitialise())
            {
                _initialiseDaliy();
            }
            // The loop has no exit and keeps checking for as long as the coroutine runs.
            yield return Constants.WaitSeconds.wait20s;
        }
    }

    public bool CanBeReward()
    {
        int count = _missionItems.Count;
        for (int i = 0; i < count; i++)
        {
            MissionItem item = _missionItems[i];
            if(item.CanBeReward())
            {
                return true;
            }
        }
        return false;
    }
}
