/*
 * Routes debug text to the log only in debug builds: on Android it goes straight to logcat through
 * a JNI call to android.util.Log, and elsewhere to Debug.Log; the constants are hex color strings
 * for callers.
 */
using UnityEngine;

/// <summary>
/// 独自のデバッグ処理
/// </summary>
public static class CustomDebug
{
    // モデルのデバッグログの色
    public const string ModelDebugColor = "#00ffff";

    // モックのデバッグログの色
    public const string MockDebugColor = "#ff00ff";

    // ダンジョンのデバッグログの色
    public const string DungeonDebugColor = "#00ff00";

    // タワーダンジョンのデバッグログの色
    public const string TowerDebugColor = "#ffffaa";

    // ロット会場のデバッグログの色
    public const string LotDebugColor = "#00ff00";

    /// <summary>
    /// デバッグログを出す
    /// </summary>
    /// <param name="msg">デバッグ文字列</param>
    public static void Log(string msg)
    {
        Log(msg, null);
    }

    /// <summary>
    /// デバッグログを出す
    /// </summary>
    /// <param name="msg">デバッグ文字列</param>
    /// <param name="color">ログ出力の色</param>
    public static void Log(string msg, string color)
    {
        // Release builds drop every message here, before any platform check.
        if (!Debug.isDebugBuild)
        {
            return;
        }

        if (Application.platform != RuntimePlatform.Android)
        {
            Debug.Log(msg);
            return;
        }

        // The using block releases the JNI class handle after each call; the message is written at
        // debug level under the fixed tag UnityCustomDebug.
        using (var logCat = new AndroidJavaClass("android.util.Log"))
        {
            logCat.CallStatic<int>("d", "UnityCustomDebug", msg);
        }
    }
}
