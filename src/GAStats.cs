/*
 * Passes analytics events to the Android activity's logEvent method as three strings: category,
 * action and label. The two-argument SendEvent passes an empty label. SendScreenView calls it with
 * "ScreenView" as the category and the screen name as the action.
 */
using UnityEngine;
public class GAStats : MonoBehaviourSingleton<GAStats>
{
    public void SendEvent(string category, string action, string label)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("logEvent", category, action, label);
    }

    public void SendScreenView(string screenName)
    {
        SendEvent("ScreenView", screenName);
    }


    /// <summary>
    /// Unlike the Java call here, the call in the three-argument overload is made with a real
    /// label, so both overloads must match a logEvent that takes three strings.
    /// </summary>
    public void SendEvent(string category, string actionLabel)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("logEvent", category, actionLabel, string.Empty);
    }

    public void OpenGooglePlay()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

}
