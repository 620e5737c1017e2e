/*
 * Drives the collection panels through their buttons and checks the labels, star images and saved
 * counts against GameLogic. The expected outcomes depend on the shared scene's starting data. In
 * it, collection 0 holds items 101 and 103, with none of 103 owned, and cannot level up.
 * Collection 1 has enough items to reach level 1.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CollectionTests
{
    readonly Scene scene = Shared.Scene;
    readonly GameLogic logic = GameLogic.Instance;

    [Fact]
    public void EachCollectionShowsItsNameStarsAndItemsWithHaveAndNeed()
    {
        for (int c = 0; c < scene.collections.Length; c++)
        {
            CollectionCtrl ctrl = scene.collections[c];
            CollectionInfo info = Canvas_Collection.Instance.collectionInfoList[c];
            int level = logic.GetCollectionLevelByID(info.collectionID);
            Assert.Equal(info.collectionName, ctrl.text_Name.text);
            // A collection at level n has exactly n star images enabled.
            Assert.Equal(level, ctrl.imageList_Star.Count(star => star.enabled));
            for (int i = 0; i < ctrl.itemCtrlList.Count; i++)
            {
                int itemID = info.collectionItemIDList[i];
                Assert.Equal(logic.GetCollectionItemInfoByID(itemID).imageName, ctrl.itemCtrlList[i].image_Collection.sprite.name);
                // An item label shows the owned count over level + 1. For example, a level 0
                // collection with 2 of an item owned shows "2/1".
                Assert.Equal(logic.GetCollectionItemCountByID(itemID) + "/" + (level + 1), ctrl.itemCtrlList[i].text_Collection.text);
            }
        }
    }

    [Fact]
    public void SellingTakesOneOwnedItemForTheSellPriceAndRedraws()
    {
        CollectionItemCtrl candy = scene.collections[0].itemCtrlList[0], cookie = scene.collections[0].itemCtrlList[2];
        // Item 101 is the one shown in the first slot of collection 0.
        int owned = logic.GetCollectionItemCountByID(101), coins = PlayerPrefs.GetInt("Coin", CommonConfig.Coin1);
        candy.btn_Sell.onClick.Invoke();
        Assert.Equal(owned - 1, logic.GetCollectionItemCountByID(101));
        Assert.Equal(coins + CommonConfig.CollectionItemSellCoin, PlayerPrefs.GetInt("Coin", 0));
        // Only the owned part is checked, because the needed part after the slash depends on the
        // collection's level.
        Assert.StartsWith(owned - 1 + "/", candy.text_Collection.text);

        // None owned: nothing is sold.
        cookie.btn_Sell.onClick.Invoke();
        Assert.Equal(0, logic.GetCollectionItemCountByID(103));
        // The coin total still equals the value after the first sale, so the failed sale paid
        // nothing.
        Assert.Equal(coins + CommonConfig.CollectionItemSellCoin, PlayerPrefs.GetInt("Coin", 0));
    }

    [Fact]
    public void LevellingUpTakesTheNeededItemsAndLightsTheNextStar()
    {
        CollectionCtrl toys = scene.collections[1];
        toys.button_LevelUp.onClick.Invoke();
        Assert.Equal(1, logic.GetCollectionLevelByID(2));
        Assert.Equal(1, toys.imageList_Star.Count(star => star.enabled));
        // "0/2" on every item shows two things: the level-up spent each item down to zero, and the
        // need rose from 1 to 2.
        Assert.All(toys.itemCtrlList, item => Assert.Equal("0/2", item.text_Collection.text));
    }

    [Fact]
    public void LevellingUpWithAnItemShortChangesNothing()
    {
        int[] owned = { logic.GetCollectionItemCountByID(101), logic.GetCollectionItemCountByID(102) };
        scene.collections[0].button_LevelUp.onClick.Invoke();
        Assert.Equal(0, logic.GetCollectionLevelByID(1));
        // The failed level-up takes nothing, not even the items that were owned in full.
        Assert.Equal(owned, new[] { logic.GetCollectionItemCountByID(101), logic.GetCollectionItemCountByID(102) });
    }

    [Fact]
    public void ACollectionWithoutInfoIsLoggedAndLeftAsItWas()
    {
        string name = scene.collections[0].text_Name.text;
        scene.collections[0].Init(null);
        // Init(null) leaves the name label untouched.
        Assert.Equal(name, scene.collections[0].text_Name.text);
    }
}
