/*
 * Shows an editable list of push notification settings. SetData keeps the caller's list and save
 * callback, labels the buttons, and then starts a coroutine that builds one batch row followed by
 * one row per notification. Each row toggle writes Notify straight into the stored list items, and
 * the batch row rewrites every other row and entry. The save button hands that same list back to
 * the callback. The batch switch itself is persisted in PlayerPrefs, while IsChange and
 * OldBatchSettingValue let the close button warn about unsaved toggles and restore the batch
 * switch before going back.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using EZGUI;
using System.Linq;
using Solleren.TSS.Models;

/// <summary>
/// プッシュ通知設定画面を表示するViewです。
/// </summary>
public class PushNotificationSettingView : MonoBehaviour
{
    /// <summary>
    /// 一括設定 入り切り保存用のキー
    /// </summary>
    private const string batchSettingStr = "IsBatchSetting";

    /// <summary>
    /// 画面のタイトルです。
    /// </summary>
    [SerializeField]
    private SpriteText title;
    /// <summary>
    /// 保存ボタンです。
    /// </summary>
    [SerializeField]
    private UIButton saveButton;

    /// <summary>
    /// 閉じるボタンです。
    /// </summary>
    [SerializeField]
    private UIButton closeButton;

    /// <summary>
    /// リストアイテム用のPrefabです。
    /// </summary>
    [SerializeField]
    private GameObject listItemPrefab;

    /// <summary>
    /// スクロールリストです。
    /// </summary>
    [SerializeField]
    private CommonUIScrollList scrollList;

    /// <summary>
    /// 保存ボタンを押下した際に発生するイベントです。
    /// </summary>
    private Action<List<Solleren.TSS.RPC.PushNotification>> saveButtonAction;

    /// <summary>
    /// プッシュ通知設定情報のコレクションです。
    /// </summary>
    private List<Solleren.TSS.RPC.PushNotification> pushNotificationList = new List<Solleren.TSS.RPC.PushNotification>();

    /// <summary>
    /// トグルボタン押下フラグ
    /// </summary>
    public bool IsChange
    {
        // Set by both toggle handlers and cleared by SetData and by a confirmed close; the close
        // button reads it to decide whether to ask for confirmation.
        get;
        set;
    }




    /// <summary>
    /// 前回の一括設定トグルボタンのON/OFFステート
    /// </summary>
    public bool OldBatchSettingValue { get; set; }

    /// <summary>
    /// 一括設定の入り切りを保存する。
    /// </summary>
    public bool BatchSettingValue
    {
        get
        {
            // On the first read, with no stored key yet, the setter writes and saves 1, so the
            // default is on and every later read returns the stored value.
            if (!PlayerPrefs.HasKey(batchSettingStr))
            {
                BatchSettingValue = true;
            }
            return PlayerPrefs.GetInt(batchSettingStr) == 1;
        }
        set
        {
            // Stored as 1 or 0 and saved immediately, so every assignment, including the one
            // inside the getter and the one in ChangeAllToggleAction, is written to PlayerPrefs at
            // once.
            PlayerPrefs.SetInt(batchSettingStr, (value == false) ? 0 : 1);
            PlayerPrefs.Save();
        }
    }


    /// <summary>
    /// 対象データをセットして、画面を表示する。
    /// </summary>
    /// <param name="notificationList">プッシュ通知設定情報のコレクション</param>
    /// <param name="saveAction">保存ボタンを押下した際に発生するイベント</param>
    public void SetData(List<Solleren.TSS.RPC.PushNotification> notificationList, Action<List<Solleren.TSS.RPC.PushNotification>> saveAction)
    {
        // データを設定する
        this.pushNotificationList = notificationList;
        this.saveButtonAction = saveAction;
        this.IsChange = false;
        // Snapshot of the persisted batch switch taken when the screen opens; a confirmed close
        // writes it back.
        OldBatchSettingValue = BatchSettingValue;
        // 初期化をする。
        InitializeUI();
        // リストアイテムを作る
        StartCoroutine(CreateListItems());
    }

    /// <summary>
    /// UIの初期化をする。
    /// </summary>
    private void InitializeUI()
    {
        this.title.Text = Solleren.TSS.Constant.Term.TermDefinition.Instance.Title_PushNotificationSetting;
        this.saveButton.Text = Solleren.TSS.Constant.Term.TermDefinition.Instance.PushNotificationSettingSaveButtonLabel;
        this.closeButton.Text = Solleren.TSS.Constant.Term.TermDefinition.Instance.Close;

        this.saveButton.SetInputDelegate(OnSaveButton);
        this.closeButton.SetInputDelegate(OnCloseButton);
    }

    /// <summary>
    /// プッシュ通知の設定状態リストのアイテムを作成する。
    /// </summary>
    private IEnumerator CreateListItems()
    {
        // 項目名を設定する
        string columnTitle = Solleren.TSS.Constant.Term.TermDefinition.Instance.PushNotificationSettingBatchSettingLabel;
        string columnDescription = Solleren.TSS.Constant.Term.TermDefinition.Instance.PushNotificationSettingBatchSettingDescription;

        // The batch row is created first, so it always sits at scroll index 0 and has a null id;
        // ChangeAllToggleAction depends on this order to skip it and to map the later rows onto
        // list entries.
        PushNotificationListItem item = Utility.InstantiateGetComponent<PushNotificationListItem>(null, this.listItemPrefab);
        // Waits one frame after each instantiation before reading the container and adding it, so
        // the rows are built across several frames instead of in one call.
        yield return null;

        var container = item.GetComponent<UIListItemContainer>();
        this.scrollList.AddItem(container);
        item.SetData(
            null,
            columnTitle,
            columnDescription,
            BatchSettingValue,
            (id, isPushNotification) => ChangeAllToggleAction(id, isPushNotification));

        // Rows follow the list order, so scroll row i+1 shows pushNotificationList[i].
        for (int i = 0; i < this.pushNotificationList.Count; i++)
        {
            item = Utility.InstantiateGetComponent<PushNotificationListItem>(null, this.listItemPrefab);
            yield return null;

            container = item.GetComponent<UIListItemContainer>();
            this.scrollList.AddItem(container);
            item.SetData(
                this.pushNotificationList[i].Id,
                this.pushNotificationList[i].Name,
                this.pushNotificationList[i].Description,
                this.pushNotificationList[i].Notify,
                (id, isPushNotification) => ChangeToggleAction(id, isPushNotification));
        }
    }

    /// <summary>
    /// 保存をするボタン押下時のイベント
    /// </summary>
    /// <param name="ptr">Inputイベントの情報</param>
    private void OnSaveButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.saveButtonAction != null)
            {
                // Passes the same list object the toggles have written into; IsChange is not
                // cleared here.
                this.saveButtonAction.Invoke(this.pushNotificationList);
            }
        }
    }
    /// <summary>
    /// 画面を閉じるボタン押下時のイベント
    /// </summary>
    /// <param name="ptr">Inputイベントの情報</param>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // With unsaved toggles, a confirm dialog is shown and only its confirm callback goes
            // back, after restoring the batch switch saved in SetData. Notify values already
            // written into the list items stay as they are.
            if (this.IsChange)
            {
                GameModel.Current.ShowConfirmDialog(
                    Solleren.TSS.Constant.Term.TermDefinition.Instance.PushNotificationSettingsExitWarning,
                    () =>
                    {
                        IsChange = false;
                        BatchSettingValue = OldBatchSettingValue;
                        GameModel.Current.SceneChanger.Back();
                    });
            }
            else
            {
                GameModel.Current.SceneChanger.Back();
            }

        }
    }

    /// <summary>
    /// トグルボタン押下時の処理
    /// </summary>
    /// <param name="id">対象のID</param>
    /// <param name="isPushNotification">入切の有無</param>
    private void ChangeToggleAction(int? id, bool isPushNotification)
    {
        this.IsChange = true;
        // Entries are matched by comparing ids as int?, so the first entry whose Id equals the
        // row's id receives the new value.
        var index = this.pushNotificationList.FindIndex(t => id == t.Id);
        this.pushNotificationList[index].Notify = isPushNotification;
    }

    /// <summary>
    /// 全てのトグルボタン押下時の処理
    /// </summary>
    /// <param name="id">対象のID</param>
    /// <param name="isPushNotification">入切の有無</param>
    private void ChangeAllToggleAction(int? id, bool isPushNotification)
    {
        // The persisted switch is updated before the loop, so every row and every entry is set
        // from the new value.
        BatchSettingValue = isPushNotification;
        this.IsChange = true;
        int index = 0;
        // nindex trails index by one: row 0 is the batch row and is skipped, and row k maps to
        // entry k-1. For example, with four rows, rows 1 to 3 set entries 0 to 2 and update their
        // toggle display.
        int nindex = -1;

        while (index < this.scrollList.Count)
        {
            if (index != 0)
            {
                this.pushNotificationList[nindex].Notify = BatchSettingValue;
                var listItem = this.scrollList.GetItem(index);
                PushNotificationListItem hogehoge = listItem.gameObject.GetComponent<PushNotificationListItem>();
                hogehoge.SetToggleButtonState(isPushNotification);
            }
            index++;
            nindex++;
        }
    }
}
