/*
 * Wraps calls into the Android activity for full-screen, banner and native ads, the no-ads
 * purchase and an ad-state query. Each call is wrapped in try/catch, so an exception from the Java
 * bridge is logged rather than thrown to the caller. The full-screen calls set _playingMark once
 * the Java call returns. OnPlaySuccess, a public method with one string parameter, clears that
 * mark and stamps _lastPlayTime, which GetLastTime returns. Init only logs its two arguments.
 */
using UnityEngine;
public class AdSdk : MonoBehaviourSingleton<AdSdk>
{

    //////////////////////////////////////////////////////////////////////////
    ///以下真正的核心功能
    /// 


    public bool hasAds = true;
    private bool _inAppConnected = false;
    public int noAdsNum;
    /// <summary>
    /// Starts at -1000 so that, before any successful play, realtimeSinceStartup is already far
    /// ahead of it; for example, 10 s after start the gap is 1010 s.
    /// </summary>
    private float _lastPlayTime = -1000f;
    private float _playingTime;
    /// <summary>
    /// It is set only after the Java call returns, so a call that throws leaves it unchanged, and
    /// OnPlaySuccess sets it back to false.
    /// </summary>
    private bool _playingMark;
    #region   初始化参数

    public void Init(string root, string method)
    {
        Debug.Log("init " + root + "," + method);
    }

    #endregion

    #region   对外接口
    // 传入的参数 定义为方法名

    //检测剩余时间
    public float GetLastTime()
    {
        // Returns a timestamp, not a duration: the realtimeSinceStartup value of the last reported
        // successful play, or -1000 if none has been reported yet.
        return _lastPlayTime;
    }

    //全屏广告
    public void showFullAd(string wherey = null, bool autoAd = false)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // wherey is passed to showFullScreen unchanged, including when it is null.
            jo.Call("showFullScreen", wherey);
            _playingMark = true;
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    //按照序列来
    public void showFullAd_index(int index, string wherey = null, bool autoAd = false)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The arguments are passed as an int followed by a string, so the Java method must
            // take them in that order.
            jo.Call("showFullScreen_index", index, wherey);
            _playingMark = true;
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    //横幅广告
    public void showBannerAd()
    {
        //直接调用原生广告
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showBottomBanner");
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }
    public void hideBannerAd()
    {

    }

    //原生广告
    public void showNativeAd(int y)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // y is passed unchanged as the int argument of showNative.
            jo.Call("showNative", y);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void hideNativeAd()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("hideNative");
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    //购买无广告
    public void purchaseAds(string sku)
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("purchaseVip", sku);
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void getAdsState()
    {
        try
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The non-generic Call invokes a void Java method, so no state comes back to this
            // method.
            jo.Call("getAdsState");
        }
        catch (System.Exception e)
        {
            Debug.LogException(e);
        }
    }


    #endregion

    #region   回调方法

    //Native 内部的广告播放回调函数
    public void OnPlaySuccess(string param)
    {
        _playingMark = false;
        // realtimeSinceStartup keeps counting while timeScale is 0, so this stamp stays comparable
        // with later reads of the same clock, even across pauses.
        _lastPlayTime = Time.realtimeSinceStartup;
        OutLog.Log("play ad success,lastPlayTime is::" + _lastPlayTime + ", type is::" + param);
    }

    #endregion
}
