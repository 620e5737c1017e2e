// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and for the game's Android
// activity behind it: not Android. Every call that the activity gets is logged and kept in Calls; no ad is
// shown and the billing call purchaseVip answers unpaid: no purchase is ever reported.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Each call the activity got, in order, as "method(arguments)".</summary>
        public static readonly List<string> Calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Debug.Log("activity: " + call + (methodName == "purchaseVip" ? ": not paid" : string.Empty));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>For "currentActivity": the activity.</summary>
        public T GetStatic<T>(string fieldName) where T : new() { return new T(); }
    }
}
