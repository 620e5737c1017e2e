/*
 * Shows each collection through its controller and changes the saved item counts and star levels
 * through GameLogic, redrawing after each change. collectionCtrlList[i] is given
 * collectionInfoList[i] on every enable, after a sale and after a level-up, so the two lists must
 * keep the same order.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The collection screen: collectionCtrlList[i] shows collectionInfoList[i].
/// </summary>
public class Canvas_Collection : MonoBehaviourSingleton<Canvas_Collection>
{
    public List<CollectionCtrl> collectionCtrlList;
    public List<CollectionInfo> collectionInfoList;

    void OnEnable()
    {
        Refresh();
    }

    void Refresh()
    {
        for (int i = 0; i < collectionCtrlList.Count; i++)
        {
            collectionCtrlList[i].Init(collectionInfoList[i]);
        }
    }

    public void SellCollectionItem(int itemID)
    {
        GameLogic logic = GameLogic.Instance;
        logic.SetCollectionItemCountByID(itemID, logic.GetCollectionItemCountByID(itemID) - 1);
        logic.CreateManyCoin(ExchangeAward.AwardType.Coin1, CommonConfig.CollectionItemSellCoin);
        Refresh();
    }

    /// <summary>
    /// Takes the items the next star needs and raises the star level, only when every item is owned
    /// at its need count.
    /// </summary>
    public void ShowCollectionBuffLevelUp(int collectionID)
    {
        GameLogic logic = GameLogic.Instance;
        CollectionInfo info = collectionInfoList.Find(c => c.collectionID == collectionID);
        int starLevel = logic.GetCollectionLevelByID(collectionID);
        foreach (int itemID in info.collectionItemIDList)
        {
            // Checks every item before taking any, so a refusal changes nothing. At star level 0
            // each item needs 1: Toys owns one of each, so all drop to 0 and the level becomes 1.
            // Sweets has no save for 103, which reads 0, so the method returns.
            if (logic.GetCollectionItemCountByID(itemID) < logic.GetLevelUpNeedCollectionItemCountByID(collectionID, itemID, starLevel))
            {
                return;
            }
        }
        foreach (int itemID in info.collectionItemIDList)
        {
            int need = logic.GetLevelUpNeedCollectionItemCountByID(collectionID, itemID, starLevel);
            logic.SetCollectionItemCountByID(itemID, logic.GetCollectionItemCountByID(itemID) - need);
        }
        logic.SetCollectionLevelByID(collectionID, starLevel + 1);
        Refresh();
    }
}
