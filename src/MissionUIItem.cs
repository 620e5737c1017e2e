/*
 * One row of the mission panel. ResetData links a MissionItem both ways and draws it; _refreash
 * fills the caption, icons, progress and reward texts and switches between the unreached and
 * claimable sub-views. Changes in the mission call Refreash, which redraws and asks the panel to
 * reapply the three-row limit. GetReward pays the mission and redraws.
 */
using UnityEngine;
using UnityEngine.UI;


public class MissionUIItem : MonoBehaviour
{
    private MissionUI _missionUI;
    private MissionItem _itemData;
    [SerializeField]
    private Image _getIcon;
    [SerializeField]
    private Text _captionText;
    [SerializeField]
    private Text _conditionText;
    [SerializeField]
    private Image _rewardIcon;
    [SerializeField]
    private Text _rewardText;
    [SerializeField]
    private Image _arriveRewardIcon;
    [SerializeField]
    private Text _arriveRewardText;

    [SerializeField]
    private GameObject _noArriveUI;
    [SerializeField]
    private GameObject _arriveUI;


    public void ResetData(MissionItem item)
    {
        _itemData = item;
        // The back-link lets MissionItem.Touch refresh this row and ignore progress while it is
        // hidden.
        _itemData.UIItem = this;
        _refreash();
    }
    public MissionUI MissionUI
    {
        set
        {
            _missionUI = value;
        }
    }
    /// <summary>
    /// Redraws the row, then the panel, which shows or hides the rows again.
    /// </summary>
    public void Refreash()
    {
        _refreash();
        if (_missionUI != null)
        {
            _missionUI.Refresh3Item();
        }
    }

    private void _refreash()
    {

        if (_itemData.MissionTargetMode == MissionItem.MissionMode.getTarget)
        {
            _captionText.text = "Get";
        }
        else
        {
            _captionText.text = "Use";
        }

        _getIcon.sprite = _itemData.TargetIcon;
        // Shows for example "3/10"; the count can pass the goal since Touch does not cap it.
        _conditionText.text = string.Empty + _itemData.TouchCount + "/" + _itemData.TargetCount;

        _rewardIcon.sprite = _itemData.RewardTargetIcon;
        _rewardText.text = "x" + _itemData.RewardCount;

        _arriveRewardIcon.sprite = _itemData.RewardTargetIcon;
        _arriveRewardText.text = "x" + _itemData.RewardCount;

        // The claimable view appears only when reached and not yet rewarded.
        if (_itemData.CanBeReward())
        {
            _noArriveUI.SetActive(false);
            _arriveUI.SetActive(true);
        }
        else
        {
            _noArriveUI.SetActive(true);
            _arriveUI.SetActive(false);
        }
    }
    /// <summary>
    /// Returns the updated count of shown rows; a row is hidden once three are shown, when no mission
    /// is bound to it, or when its mission is rewarded.
    /// </summary>
    public int TouchShow(int showCount)
    {
        // The fourth and later qualifying rows are hidden here.
        if(showCount>=3)
        {
            this.gameObject.SetActive(false);
            return showCount;
        }
        if(_itemData == null || _itemData.IsCompltete())
        {
            this.gameObject.SetActive(false);
            return showCount;
        }
        this.gameObject.SetActive(true);
        return showCount + 1;
    }
    public void GetReward()
    {
        // Reward only logs when the goal is not reached; the redraw then hides the row if it was
        // rewarded.
        _itemData.Reward();
        Refreash();
    }
    public bool IsShow()
    {
        // activeSelf reads this object's own flag, not whether its parents are active.
        return this.gameObject.activeSelf;
    }
}
