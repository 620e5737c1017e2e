/*
 * Sends ad requests to the running Android activity through Unity's Java bridge and passes screen
 * views on to GAStats. Each show or hide method fetches UnityPlayer.currentActivity again and
 * calls the Java method with the same name on it. ShowInterstitialAd requests both game ads one
 * after the other and grants the thank-you reward straight away. DelayShowInterstitialAd shows the
 * first ad now and the second only after a realtime wait, run as a coroutine on this scene
 * singleton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AdManager : MonoBehaviourSingleton<AdManager>
{

    #region  ad
    //广告SDK
    private bool mIsShowAd = false;
    private float mTime = 0;

    /// <summary>
    /// Write-only; setting it true starts the five-second countdown that Update runs.
    /// </summary>
    public bool IsShowAd
    {
        set { mIsShowAd = value; }
    }
    public void showGameAd0()
    {
        // Nothing here catches exceptions, so any failure in AndroidJavaClass or in the Java call
        // reaches the caller.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showGameAd0");
    }

    public void showGameAd1()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showGameAd1");
    }

    public void showBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showBanner");
    }

    public void hideBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("hideBanner");
    }

    public bool ShowInterstitialAd()
    {

        showGameAd0();
        showGameAd1();

        // The reward is granted as soon as the requests are sent, without waiting for either ad to
        // finish, and the method returns true whatever happened on the Java side.
        ExchangeAward.Instance.ShowThankYouReward();

        return true;
    }

    public void ShowBannerAd()
    {
        showBanner();
    }

    public void GoogleAnalyticsScreen(string screenName)
    {
        // Until a GAStats exists in the scene, Instance is null and the screen view is dropped
        // without any message.
        if (GAStats.Instance != null)
        {
            GAStats.Instance.SendScreenView(screenName);
        }

    }

    public void GoogleAnalyticsStartSession()
    {
        //暂时没有用
    }

    public void DelayShowInterstitialAd(int delayTime)
    {
        showGameAd0();
        StartCoroutine(DelayShowInterstitialAd_(delayTime));
    }

    IEnumerator DelayShowInterstitialAd_(int delayTime)
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so a delayTime of 3 waits three real
        // seconds even while the game is paused at timeScale 0.
        yield return new WaitForSecondsRealtime(delayTime);
        showGameAd1();
    }

    void ShowAdReward()
    {
        ExchangeAward.Instance.ShowThankYouReward();
    }
    #endregion

    #region  update
    /// <summary>
    /// mIsShowAd turns itself off once mTime reaches 5 seconds, and mTime starts again from 0 for the
    /// next time.
    /// </summary>
    void Update()
    {
        if (mIsShowAd)
        {
            mTime += Time.deltaTime;
            if (mTime >= 5f)
            {
                mIsShowAd = false;
                mTime = 0;
            }
        }
    }
    #endregion
}
