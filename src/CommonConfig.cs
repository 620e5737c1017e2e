/*
 * Holds game-wide tuning values as public static fields: starting amounts of coins and stock, coin
 * amounts per level, offline reward limits, shop prices and pack sizes, shop dialog texts,
 * double-coin thresholds and costs, and unlock levels. The fields are static and can be changed,
 * so a change made at runtime is seen by every piece of code that reads them.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonConfig : MonoBehaviour
{
    #region Coin Money Init
    //初始化圭多数字炸弹数量
    public static int Coin = 45;
    //初始化海飞丝数量
    public static int Props = 45;
    //初始化药膏的数量
    public static int Tool = 10;

    //自动商店   同上
    public static int BigMac = 20;
    public static int Doughnut = 20;
    public static int Waffle = 20;
    public static int FiletOFish = 20;
    public static int Sandwich = 20;
    //初始化第一间房间金币数
    public static int Coin1 = 70;
    //初始化第二商城金币数
    public static int Coin2 = 0;
    //初始化魔法币数量  
    public static int MagicCoin1 = 30;
    #endregion


    /// <summary>
    /// Holds 27 entries rising from 100 to 100000, so valid indices run from 0 to 26 and any higher
    /// index throws.
    /// </summary>
    public static List<int> CoinNumLevelList = new List<int>() {
        100, 200, 300, 400, 500,
        1000,1500,2000,2500,3000,
        4000,5000,6000,7000,8000,
        9000,10000,11000,12000,13000,
        14000,15000,20000,30000,40000,
        50000,100000
    }; //每个等级get到的coin
    public static int OfflineRewardCoinMax = 200; //离线每分钟可以获得的最大金币数
    public static int OfflineRewardTime = 30;//离线上限时间

    #region Shop Dialog Msg Init
    //以下四句商城对话框的文字
    public static string BuyWall = "You need 20 Special Coins to buy.";//buy wall
    /// <summary>
    /// BuyWall, BuyPush and Need hold the same text, and the 20 in them is written into the string
    /// rather than read from any numeric field.
    /// </summary>
    public static string BuyPush = "You need 20 Special Coins to buy.";//buy push
    public static string Need = "You need 20 Special Coins to buy.";//magic coin enough
    public static string BuyMagic = "200 Coins for 10 Special Coins.";//buy sp
    public static string BuyOk = "Completion.";
    public static string MagicNeed = "Out of Special Coins";//sp not enough

    #endregion
    #region Shop what item monry
    /******************************************************************
     * 4 食物的购买金额
     */
    public static List<int> ShopItemSellingprice = new List<int>() {
        20,200,400,980,1920,3800     //购买金额
    };


    /// <summary>
    /// Has six quantities, the same count as the six prices in ShopItemSellingprice above.
    /// </summary>
    public static List<int> ShopItemSellNumber = new List<int>() {
        1,10,20,50,100,200           //购买数量
    };
    #endregion

    #region Shop uesMagic ADD double
    /****************************************************
     * 关于显示双倍金币的
     * 
     * 显示的界面和退出的界面
     */
    public static List<int> DoubleNeedCoinList = new List<int>() {
        1080, 20300, 84910
    };//searchresult
    /// <summary>
    /// Has three magic-coin costs, the same count as the three coin values in DoubleNeedCoinList.
    /// </summary>
    public static List<int> DoubleCostMagicCoinList = new List<int>() {
        50,100,200
    };//useMagic
    #endregion

    public static int CollectionItemSellCoin = 8; //收藏金额的出售价格

    public static int ThankYouRewardCoin = 5; //看完广告的感谢奖励金币

    public static int BackCoinRate = 5; //倍数

    public static int OfflineCoinMax = 10;//离线奖励

    #region vip
    /// <summary>
    /// Has seven entries, and the first is 0.
    /// </summary>
    public static List<int> ManyCoinList = new List<int>() { 0, 15,20,25,30,35,40 }; //7个启动小游戏奖励

    //充值开店等级
    public static int OpenWallLevel = 7;
    public static int OpenPushLevel = 2;

    #endregion

    //在这里加上测试分支的变量  如果大于0则markettesting大于0
    public static int test01 = 2;
}
