/*
 * Passes text to a static Android Java method through Unity's JNI bridge.
 */
using UnityEngine;

class OSHookBridge {
    public static void shareIntent(string text) {
        using (var pluginClass = new AndroidJavaClass("com.kaypee.oshook.Bridge"))
            pluginClass.CallStatic("shareIntent", text);
    }
}
