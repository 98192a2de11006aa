/*
 * A shared base for Android controllers: it finds the current Unity activity and calls its Java
 * methods by name, with exceptions ignored.
 */
using UnityEngine;

public class AndroidControllerBase : MonoBehaviour
{
    #region PrivateFields
    //Plugin Handler
    private static AndroidJavaClass pluginUnityPlayerClass;

    #endregion

    #region ProtectedMethods

    protected AndroidJavaObject getPluginActivityInstance()
    {
        if (pluginUnityPlayerClass == null)
        {
            pluginUnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        }
        // The current activity is fetched on each call rather than cached, and the caller must
        // dispose the returned object.
        return pluginUnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    protected void pluginCallMethod(string methodName, params object[] args)
    {
        try
        {
            using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
            {
                // The call returns nothing, and the catch below swallows any failure, so callers
                // cannot tell whether the native method ran.
                pluginActivity.Call(methodName, args);
            }
        }
        catch
        {

        }
    }

    #endregion

}
