/*
 * Loads the push notification settings when the scene starts, builds the settings view from a
 * prefab, and hands it the list with a save callback. Saving asks for confirmation and sends the
 * list. On success it resets the view's change flag and records the batch value as the saved
 * baseline.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;

public class PushNotificationSettingController : MonoBehaviour
{
    [SerializeField]
    private GameObject pushNotificationSettingViewPrefab;

    private PushNotificationSettingView pushNotificationView;

    private void Start()
    {
        GameModel.Current.PushNotificationSetting.GetPushNotificationSettingList().OnComplete(t =>
        {
            if (t.Error == null)
            {
                this.Initialize(t.Result.PushNotification);
            }

            // Scene-change readiness is reported even when loading failed; in that case no view is
            // built.
            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        });
    }

    private void Initialize(List<PushNotification> notificationList)
    {
        this.CreatePushNotificationView();
        this.pushNotificationView.SetData(notificationList, SetPushNofiticationList);
    }

    private void CreatePushNotificationView()
    {
        // The view is created once, and later calls reuse it.
        if (this.pushNotificationView == null)
        {
            this.pushNotificationView = Utility.InstantiateGetComponent<PushNotificationSettingView>(null, this.pushNotificationSettingViewPrefab);
        }
    }

    private void SetPushNofiticationList(List<PushNotification> list)
    {
        GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.PushNotificationSettingConfirmationDialogDescription,
            () =>
        {
            GameModel.Current.PushNotificationSetting.SetPushNotificationSettingList(list).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // The change flag and old batch value are reset only after a successful save;
                    // on error the view keeps its unsaved state and no dialog appears.
                    this.pushNotificationView.IsChange = false;
                    this.pushNotificationView.OldBatchSettingValue = this.pushNotificationView.BatchSettingValue;
                    GameModel.Current.ShowOkDialog(TermDefinition.Instance.PushNotificationSettingSavedDialogDescription);
                }
            });
        });
    }
}
