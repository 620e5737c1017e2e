using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's purse and collections, kept in PlayerPrefs.
/// </summary>
public class GameLogic : MonoBehaviourSingleton<GameLogic>
{
    const string CoinKey = "Coin";
    const string MagicCoinKey = "MagicCoin";
    public List<CollectionItemInfo> collectionItemInfoList = new List<CollectionItemInfo>();

    /// <summary>
    /// Pays count coins of that kind: Coin10 and MagicCoin10 are worth ten each.
    /// </summary>
    public void CreateManyCoin(ExchangeAward.AwardType type, int count)
    {
        int value = (type == ExchangeAward.AwardType.Coin10 || type == ExchangeAward.AwardType.MagicCoin10) ? 10 : 1;
        if (type == ExchangeAward.AwardType.Coin1 || type == ExchangeAward.AwardType.Coin10)
        {
            PlayerPrefs.SetInt(CoinKey, PlayerPrefs.GetInt(CoinKey, CommonConfig.Coin1) + count * value);
        }
        else
        {
            PlayerPrefs.SetInt(MagicCoinKey, PlayerPrefs.GetInt(MagicCoinKey, CommonConfig.MagicCoin1) + count * value);
        }
    }

    public int GetCollectionLevelByID(int id)
    {
        return PlayerPrefs.GetInt("CollectionLevel_" + id, 0);
    }

    public void SetCollectionLevelByID(int id, int level)
    {
        PlayerPrefs.SetInt("CollectionLevel_" + id, level);
    }

    public int GetCollectionItemCountByID(int itemID)
    {
        return PlayerPrefs.GetInt("CollectionItemCount_" + itemID, 0);
    }

    public void SetCollectionItemCountByID(int itemID, int count)
    {
        PlayerPrefs.SetInt("CollectionItemCount_" + itemID, count);
    }

    public CollectionItemInfo GetCollectionItemInfoByID(int itemID)
    {
        return collectionItemInfoList.Find(info => info.itemID == itemID);
    }

    /// <summary>
    /// Each star needs one more of every item than the last.
    /// </summary>
    public int GetLevelUpNeedCollectionItemCountByID(int collectionID, int itemID, int starLevel)
    {
        return starLevel + 1;
    }
}
