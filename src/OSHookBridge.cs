/*
 * Passes text to a static shareIntent method of an Android Java class.
 */
using UnityEngine;

class OSHookBridge
{
    public static void shareIntent(string text)
    {
        using AndroidJavaClass OsHook = new AndroidJavaClass("com.kaypee.oshook.Bridge");
        OsHook.CallStatic("shareIntent", text);
    }
}
