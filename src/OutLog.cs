/*
 * A static helper that passes a message on to Debug.Log.
 */
using UnityEngine;

public class OutLog
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
