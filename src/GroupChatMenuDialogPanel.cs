/*
 * Drives the group chat menu dialog: it shows a group's title, brief and auto-join state and
 * offers edit, invite, member list, leave and delete actions. Initialize must run first, since it
 * stores the event interfaces and callbacks and wires the buttons, and Open must run before any
 * action because every handler reads currentGroupChatInfo. Each action is split in two: a button
 * handler asks eventInterface to do the work, and a matching public OnComplete or OnError method
 * is called back to hide the panel, end the loading indicator and hand over to the next screen.
 * setDefaultActiveSetting is how the menu returns to its default state once an action finishes.
 */
using System;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using System.Collections.Generic;
using EZGUI;
using static CommonDialogWindow;
using Solleren.Extensions;

/// <summary>
/// グループチャットメニューダイアログ.
/// </summary>
public class GroupChatMenuDialogPanel : NGUIBase
{
    /// <summary>
    /// タイトル.
    /// </summary>
    [SerializeField]
    private UILabel title;

    /// <summary>
    /// 紹介文.
    /// </summary>
    [SerializeField]
    private UILabel brief;

    /// <summary>
    /// 編集ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton editButton;

    /// <summary>
    /// 招待ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton inviteButton;

    /// <summary>
    /// グループチャットメニュー閉じるボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton dialogCloseButton;

    /// <summary>
    /// グループ退室ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton leaveGroupChatButton;

    /// <summary>
    /// 参加者一覧ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton memberListButton;

    /// <summary>
    /// グループ削除ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton deleteGroupButton;

    /// <summary>
    /// 紹介文用スクロールビュー.
    /// </summary>
    [SerializeField]
    private UIScrollView briefScrollView;

    /// <summary>
    /// ボタンのグリッド.
    /// </summary>
    [SerializeField]
    private UIGrid buttonGrid;

    /// <summary>
    /// 自動参加設定欄.
    /// </summary>
    [SerializeField]
    private UILabel autoJoinNewMemberLabel;
    /// <summary>
    /// イベントインターフェース.
    /// </summary>
    private IGroupChatViewEvent eventInterface;

    /// <summary>
    /// グループチャットと個別チャット共通インターフェース.
    /// </summary>
    private IChatViewEvent chatCommonInterface;

    /// <summary>
    /// 現在開いているグループチャット情報.
    /// </summary>
    private GroupChatInfo currentGroupChatInfo;

    /// <summary>
    /// グループチャットメニュー総合のデフォルト状態に戻す処理.
    /// </summary>
    private System.Action setDefaultActiveSetting;

    /// <summary>
    /// グループチャットメンバーリスト画面へ切り替わる.
    /// </summary>
    private System.Action<GroupChatInfo, List<GroupChatMemberInfo>> onOpenChatMemberList;

    /// <summary>
    /// グループ編集画面へ切り替わる.
    /// </summary>
    private System.Action<GroupChatInfo> onOpenEditPanel;

    /// <summary>
    /// 紹介文Label用のコライダー.
    /// </summary>
    private BoxCollider briefBoxCollder;

    /// <summary>
    /// このPanelが開かれているかどうかを返します.
    /// </summary>
    public bool IsOpened
    {
        get
        {
            // Reflects whether this panel's GameObject is active, which Open sets and every
            // closing path clears.
            return this.gameObject.IsActive();
        }
    }

    /// <summary>
    /// 初期化する
    /// </summary>
    /// <param name="eventInterface">イベントインターフェース.</param>
    /// <param name="chatCommonInterface">グループチャットと個別チャット共通インターフェース.</param>
    /// <param name="setDefaultActiveSetting">グループチャットメニュー総合のデフォルト状態に戻す処理.</param>
    /// <param name="onOpenChatMemberList">グループチャットメンバーリスト画面へ切り替わる.</param>
    /// <param name="onOpenEditPanel">グループ編集Panelへ切り替わる.</param>
    public void Initialize(IGroupChatViewEvent eventInterface, IChatViewEvent chatCommonInterface, System.Action setDefaultActiveSetting, System.Action<GroupChatInfo, List<GroupChatMemberInfo>> onOpenChatMemberList, System.Action<GroupChatInfo> onOpenEditPanel)
    {
        // All five references are kept for later: handlers and the OnComplete methods call them
        // long after Initialize returns, so Initialize has to run before the panel is opened.
        this.eventInterface = eventInterface;
        this.chatCommonInterface = chatCommonInterface;
        this.setDefaultActiveSetting = setDefaultActiveSetting;
        this.onOpenChatMemberList = onOpenChatMemberList;
        this.onOpenEditPanel = onOpenEditPanel;

        // テキスト書き変え
        this.editButton.Text = TermDefinition.Instance.GroupChatMenuEditButtonLabel;
        this.inviteButton.Text = TermDefinition.Instance.hInviteUser;
        this.leaveGroupChatButton.Text = TermDefinition.Instance.GroupChatMenuLeaveButtonLabel;
        this.memberListButton.Text = TermDefinition.Instance.GroupChatMenuMemberButtonLabel;
        this.deleteGroupButton.Text = TermDefinition.Instance.GroupChatMenuDeleteButtonLabel;

        //紹介文用のコライダーを取得
        this.briefBoxCollder = brief.GetComponent<BoxCollider>();

        // ボタンDeleg登録
        this.editButton.SetOnClickDelegate(this.OnEditButton);
        this.inviteButton.SetOnClickDelegate(this.OnInviteButton);
        this.dialogCloseButton.SetOnClickDelegate(this.OnCloseButton);
        this.leaveGroupChatButton.SetOnClickDelegate(this.OnLeaveGroupChatButton);
        this.memberListButton.SetOnClickDelegate(this.OnMemberListButton);
        this.deleteGroupButton.SetOnClickDelegate(this.OnDeleteGroupButton);
    }

    /// <summary>
    /// オープンする
    /// </summary>
    /// <param name="groupChatInfo">グループチャット情報.</param>
    /// <param name="isAdmin">true:オーナー.</param>
    public void Open(GroupChatInfo groupChatInfo, bool isAdmin)
    {
        // Stored so the leave, delete, invite and completion handlers can read the group's name,
        // member list and identifier afterwards.
        this.currentGroupChatInfo = groupChatInfo;
        this.title.text = string.Format(TermDefinition.Instance.GroupMenuTitle, groupChatInfo.GroupInfo.Name);
        this.brief.text = groupChatInfo.Brief;

        //紹介文用のコライダーをセット
        this.briefBoxCollder.size = new Vector3(brief.localSize.x, brief.localSize.y, 1);

        // ボタン表示非表示制御
        this.deleteGroupButton.gameObject.SetActiveSelf(isAdmin);
        this.leaveGroupChatButton.gameObject.SetActiveSelf(!isAdmin);
        this.gameObject.SetActiveSelf(true);

        //個人チャットの場合の動的変更
        if (groupChatInfo.GroupInfo.DispGroupType == ChatDispGroupType.PrivateChatGroup)
        {
            this.editButton.gameObject.SetActiveSelf(false);
            this.inviteButton.gameObject.SetActiveSelf(isAdmin);
        }
        else 
        {
            this.editButton.gameObject.SetActiveSelf(isAdmin);
            this.inviteButton.gameObject.SetActiveSelf(false);
        }

        //自動参加設定判定
        if (groupChatInfo.AutoInviteNewMemberFlg != null)
        {
            if (groupChatInfo.AutoInviteNewMemberFlg.Value) 
            {
                autoJoinNewMemberLabel.text = "[FF3C3C]" + TermDefinition.Instance.GroupMenuEditAutoAdditionOn;
            }
            else 
            {
                autoJoinNewMemberLabel.text = string.Empty;
            }
        }

        // ボタン配置更新.
        buttonGrid.Reposition();

        // 紹介文スクロール調整.
        float oneLineHeight = briefScrollView.GetComponent<UIPanel>().baseClipRegion.w;
        briefScrollView.contentPivot = brief.localSize.y > oneLineHeight ? UIWidget.Pivot.Top : UIWidget.Pivot.Center;
        // Both calls follow the pivot change so the scroll view re-applies the new pivot to the
        // current content.
        briefScrollView.ResetPosition();
        briefScrollView.UpdatePosition();
    }

    /// <summary>
    /// グループチャットメニューを閉じる.
    /// </summary>
    /// <param name="button">Button.</param>
    public void OnCloseButton(NGUIButton button)
    {
        // The event is sent first, then the panel hides, and only then is the overall menu put
        // back to its default state.
        this.eventInterface.OnCloseGroupMenu();
        this.gameObject.SetActiveSelf(false);
        this.setDefaultActiveSetting();
    }

    /// <summary>
    /// ダイアログメッセージを生成する.
    /// </summary>
    private void GenerateDialogMessage(string objectWord, Action<string> executeAction)
    {
        // Builds a confirm dialog warning that leaving for objectWord moves away from the current
        // screen. Accept runs executeAction, which must close the dialog itself, as both callers
        // do. Decline only closes the dialog.
        string msg = this.chatCommonInterface.GenerateDialogMessage(objectWord, ChatPanelView.DialogMessageType.Move);
        var yesConfirm = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, executeAction, null);
        var noConfirm = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (f) => { GameModel.Current.CloseDialog(); });
        GameModel.Current.ShowDialog(
            msg,
            null,
            yesConfirm,
            noConfirm,
            CommonDialogWindow.DialogSize.AutoWide,
            CommonDialogWindow.AlignmentType.Center,
            TermDefinition.Instance.ConfirmationDialogTitle);
    }

    /// <summary>
    /// 参加者一覧を開く
    /// </summary>
    /// <param name="obj">NGUIButton.</param>
    private void OnMemberListButton(NGUIButton obj)
    {
        // A false result means the chat input still holds text, so the user confirms before it is
        // discarded; on accept the input is cancelled, the list is requested and the dialog
        // closes.
        if (this.chatCommonInterface.OnCheckMessageEmpty() == false)
        {
            this.GenerateDialogMessage(TermDefinition.Instance.GroupChatMemberListView, (f) =>
            {
                this.chatCommonInterface.CancelInputSetting();
                this.eventInterface.OnOpenGroupChatMemberList();
                GameModel.Current.CloseDialog();
            });
        }
        else
        {
            this.eventInterface.OnOpenGroupChatMemberList();
        }
    }

    /// <summary>
    /// 参加者一覧を開く処理
    /// </summary>
    /// <param name="members">Members.</param>
    public void OnCompleteOpenGroupChatMemberList(List<GroupChatMemberInfo> members)
    {
        this.gameObject.SetActiveSelf(false);
        // Called back once the member list has loaded; it passes the group stored by Open together
        // with the loaded members to the member list screen.
        this.onOpenChatMemberList.TryInvoke(this.currentGroupChatInfo, members);
    }

    /// <summary>
    /// 退室ボタン
    /// </summary>
    /// <param name="button">NGUIButton.</param>
    private void OnLeaveGroupChatButton(NGUIButton button)
    {
        GameModel.Current.ShowConfirmDialog(
            string.Format(TermDefinition.Instance.GroupMenuLeaveConfirmText, this.currentGroupChatInfo.GroupInfo.Name),
            TermDefinition.Instance.ConfirmationDialogTitle,
            () => {
                // The indicator started here is ended by OnCompleteLeaveGroup on success or by
                // OnErrorOnLeaveGroup on failure, so one of them must follow every request.
                GameModel.Current.IndicatorController.BeginIndicator();
                this.eventInterface.OnLeaveGroup();
            });
    }

    /// <summary>
    /// グループ退室完了後処理
    /// </summary>
    /// <param name="pushedCloseAction">退室完了後の表示閉じ処理.</param>
    public void OnCompleteLeaveGroup(Action pushedCloseAction)
    {
        this.gameObject.SetActiveSelf(false);
        GameModel.Current.IndicatorController.EndIndicator();
        // The name comes from currentGroupChatInfo, so it must still hold the group that was left.
        string groupName = this.currentGroupChatInfo.GroupInfo.Name;
        string dialogMessage = string.Format(TermDefinition.Instance.GroupMenuLeftConfirmText, groupName);
        GameModel.Current.Dialog.ShowCloseDialog(TermDefinition.Instance.ConfirmationDialogTitle, dialogMessage, () =>
        {
            // The default state is restored only when the closing dialog is dismissed, and then
            // the caller's optional action runs.
            this.setDefaultActiveSetting();
            if (pushedCloseAction != null)
            {
                pushedCloseAction();
            }
        });
    }

    /// <summary>
    /// グループ退室失敗時.
    /// </summary>
    public void OnErrorOnLeaveGroup()
    {
        // Ends the indicator started in OnLeaveGroupChatButton; the panel stays open so the user
        // can try again.
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// グループ削除ボタン
    /// </summary>
    /// <param name="button">NGUIButton.</param>
    private void OnDeleteGroupButton(NGUIButton button)
    {
        GameModel.Current.ShowConfirmDialog(
            string.Format(TermDefinition.Instance.GroupMenuDeleteConfirmText, this.currentGroupChatInfo.GroupInfo.Name),
            TermDefinition.Instance.ConfirmationDialogTitle,
            () => {
                // As with leaving, this indicator is ended by either OnCompleteDeleteGroup or
                // OnErrorDeleteGroup.
                GameModel.Current.IndicatorController.BeginIndicator();
                this.eventInterface.OnDeleteGroup();
            });
    }

    /// <summary>
    /// グループ削除完了後
    /// </summary>
    /// <param name="pushedCloseAction">削除完了後の表示閉じ処理.</param>
    public void OnCompleteDeleteGroup(Action pushedCloseAction)
    {
        this.gameObject.SetActiveSelf(false);
        GameModel.Current.IndicatorController.EndIndicator();
        string groupName = this.currentGroupChatInfo.GroupInfo.Name;
        string dialogMessage = string.Format(TermDefinition.Instance.GroupMenuDeleteEndConfirmText, groupName);
        GameModel.Current.Dialog.ShowCloseDialog(TermDefinition.Instance.ConfirmationDialogTitle, dialogMessage, () =>
        {
            // Same closing order as leaving: default state first, then the optional caller action.
            this.setDefaultActiveSetting();
            if (pushedCloseAction != null)
            {
                pushedCloseAction();
            }
        });
    }

    /// <summary>
    /// グループ削除失敗時.
    /// </summary>
    public void OnErrorDeleteGroup()
    {
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// 編集ボタンタップ.
    /// </summary>
    /// <param name="button">Button.</param>
    private void OnEditButton(NGUIButton button)
    {
        // Same unsent-input check and confirmation flow as the member list button, here opening
        // the edit screen.
        if (chatCommonInterface.OnCheckMessageEmpty() == false)
        {
            this.GenerateDialogMessage(TermDefinition.Instance.GroupChatEditView, (f) =>
            {
                this.chatCommonInterface.CancelInputSetting();
                this.eventInterface.OnOpenEditGroup();
                GameModel.Current.CloseDialog();
            });
        }
        else
        {
            this.eventInterface.OnOpenEditGroup();
        }
    }

    /// <summary>
    /// 編集画面を開いた時.
    /// </summary>
    public void OnCompleteOpenEditGroup(GroupChatInfo groupChatInfo)
    {
        this.gameObject.SetActiveSelf(false);
        // Uses the groupChatInfo passed in by the caller, not currentGroupChatInfo.
        this.onOpenEditPanel.TryInvoke(groupChatInfo);
    }

    /// <summary>
    /// 招待ボタンタップ.
    /// </summary>
    /// <param name="button">Button.</param>
    private void OnInviteButton(NGUIButton button)
    {
        //グループの人数チェック
        var chatSetting = GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster;

        //グループ人数が最大値以上の時
        if (this.currentGroupChatInfo.MemberList.Count >= chatSetting.PrivateChatMemberMaxNum)
        {
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.PrivateChatInviteGroupReachTheLimit);
        }
        else
        {
            //Member検索画面に切り替え
            this.eventInterface.OnOpenInviteUserSearchPanel();

            // 表示崩れバグ対応
            NGUITools.ImmediatelyCreateDrawCalls(gameObject);
            this.GetComponent<UIPanel>().SetDirty();
        }
    }

    /// <summary>
    /// ユーザー検索完了後、招待確認処理
    /// </summary>
    /// <param name="member">Member.</param>
    public void OnCompleteSearchUser(GroupChatMemberInfo member)
    {
        //ユーザーが見つからない時
        if (member == null)
        {
            // A null member means the search found no one, so no invite dialog appears.
            return;
        }
        //ユーザーが見つかった時
        var terms = TermDefinition.Instance;
        var groupName = this.currentGroupChatInfo.GroupInfo.Name;
        var title = string.Format(terms.PrivateChatInviteUserConfirmTitle, groupName);
        var dialogMessage = string.Format(terms.PrivateChatInviteUserConfirmMessage, member.User.UserName, groupName);
        GameModel.Current.Dialog.ShowAcceptDeclineDialog(
            title,
            dialogMessage,
            () =>
            {
                // The group identifier and the user id are read only when the user accepts, and
                // are sent to eventInterface, which then reports back through
                // OnCompleteInvitePrivateChatMember.
                int identifierID = this.currentGroupChatInfo.GroupInfo.IdentifierId;
                int acceptUserID = member.User.UserId;
                this.eventInterface.OnInvitePrivateChat(identifierID, acceptUserID);
            });
    }

    /// <summary>
    /// 個別チャットユーザー招待後の処理
    /// Panelを閉じて,メニューを初期状態にして戻る
    /// </summary>
    public void OnCompleteInvitePrivateChatMember()
    {
        this.gameObject.SetActiveSelf(false);
        // Unlike the other closing paths, this one checks for null, so it also works if Initialize
        // passed no reset action.
        if (this.setDefaultActiveSetting != null)
        {
            this.setDefaultActiveSetting();
        }
    }
}
