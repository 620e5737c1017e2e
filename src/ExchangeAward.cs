using UnityEngine;

/// <summary>
/// Hands awards to the player.
/// </summary>
public class ExchangeAward : MonoBehaviourSingleton<ExchangeAward>
{
    public enum AwardType
    {
        Coin1,
        Coin10,
        MagicCoin1,
        MagicCoin10
    }

    /// <summary>
    /// Adds num to the player's stock of the award: 18 push, 19 wall, 20 magnet, 21 meteorite, 22 slot,
    /// 24 turntable.
    /// </summary>
    public void showAward(int award, int num)
    {
        string key = "Award_" + award;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + num);
        Debug.Log("award " + award + " x" + num);
    }

    public void ShowThankYouReward()
    {
        GameLogic.Instance.CreateManyCoin(AwardType.Coin1, CommonConfig.ThankYouRewardCoin);
    }
}
