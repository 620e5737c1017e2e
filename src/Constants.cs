/*
 * One shared 20-second WaitForSeconds that coroutines can yield again and again.
 */
using UnityEngine;

public class Constants
{
    public class WaitSeconds
    {
        public static readonly WaitForSeconds wait20s = new WaitForSeconds(20f);
    }
}
