/*
 * Reads push notification data and the registration token from the Android activity. It also
 * clears pending notifications there.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class AndroidPushNotification : AndroidControllerBase, IPushNotification
{
    #region PublicMethods

    public void Clear()
    {
        // Unlike pluginCallMethod, this call has no catch, so a failure in the native method
        // reaches the caller.
        using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
        {
            pluginActivity.Call("ClearRemoteNotifications");
        }
    }

    /// <summary>
    /// Returns true whenever the activity reports a pending notification, even when both values are
    /// missing. Example: world id "12" and scene "" give worldId 12, sceneName "" and true. A world
    /// id that is not a number makes Int32.Parse throw out of this method.
    /// </summary>
    public bool GetStartWorldAndScene(out int worldId, out string sceneName)
    {
        worldId = 0;
        sceneName = String.Empty;

        using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
        {
            if (pluginActivity.Call<bool>("HasRemoteNotifications"))
            {
                // The dictionary holds only non-empty values, so a null or empty string from the
                // plugin is treated the same as an absent value.
                var dic = new Dictionary<string, string>();

                string resultWorldId = pluginActivity.Call<String>("RemoteNotificationsWorldId");
                string resultSceneName = pluginActivity.Call<String>("RemoteNotificationsSceneName");
                if (!String.IsNullOrEmpty(resultWorldId))
                {
                    dic.Add("world_id", resultWorldId);
                }
                if (!String.IsNullOrEmpty(resultSceneName))
                {
                    dic.Add("scene_name", resultSceneName);
                }

                if (dic.ContainsKey("world_id"))
                {
                    worldId = Int32.Parse(dic["world_id"]);
                }
                else
                {
                    worldId = 0;
                }
                if (dic.ContainsKey("scene_name"))
                {
                    sceneName = dic["scene_name"];
                }
                else
                {
                    sceneName = String.Empty;
                }
                return true;
            }
        }

        return false;
    }

    public Task<string> GetDeviceToken()
    {
        // The task runs PollingDeviceID through GameModel's task runner. The caller gets the task
        // back right away and reads the token from its result.
        var task = new Task<string>(onCompleted => PollingDeviceID(onCompleted));
        GameModel.Current.StartTask(task);
        return task;
    }

    #endregion

    #region PrivateMethods

    /// <summary>
    /// Calls onCompleted exactly once and ends without yielding a frame. The token is null if the
    /// native call throws.
    /// </summary>
    private IEnumerator PollingDeviceID(Action<string> onCompleted)
    {
        string token = null;
        try
        {
            using (AndroidJavaObject pluginActivity = this.getPluginActivityInstance())
            {
                token = pluginActivity.Call<String>("GetRegistrationID");
            }
        }
        catch
        {
            // デバイストークン不明
        }
        onCompleted(token);
        yield break;
    }
    #endregion
}
