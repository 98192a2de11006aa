using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// <see cref="UnityEditor"/>向けの<see cref="IPushNotification"/>
/// </summary>
public class EditorPushNotification : IPushNotification
{

    /// <summary>
    /// プッシュ通知で受け取った世界軸ID、シーン名をクリア
    /// </summary>
    public void Clear()
    {
    }

    /// <summary>
    /// プッシュ通知で受け取った世界軸ID、シーン名
    /// </summary>
    /// <param name="worldId">受け取った世界軸ID </param>
    /// <param name="sceneName"> 受け取ったシーン名 </param>
    /// <returns> 常にfalse </returns>
    public bool GetStartWorldAndScene(out int worldId, out string sceneName)
    {
        // -1 and null mean no world or scene was received, and false tells the caller to ignore
        // both.
        worldId = -1;
        sceneName = null;
        return false;
    }

    /// <summary>
    /// Deviceトークンを取得
    /// </summary>
    public Task<string> GetDeviceToken()
    { 
        var task = new Task<string> (PollingDeviceID);
        GameModel.Current.StartTask (task);
        return task;
    }
    private IEnumerator PollingDeviceID(Action<string> onCompleted)
    {
        // Yields one frame so the task completes after StartTask, not synchronously.
        yield return null;
        onCompleted ("EditorToken");
        yield break;
    }

}
