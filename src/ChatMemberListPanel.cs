/*
 * Shows the member list of one chat group. Initialize loads the row prefab from the path
 * GetListResourcePath returns and wires the close button. Open then lets a derived class filter
 * the members, activates the panel, sizes the background, starts a coroutine that builds the rows,
 * fills the title and count labels and raises the scroll panel's depth. Filtering, sorting, row
 * creation and clearing are virtual hooks that do nothing in this class. Closing deactivates the
 * panel and calls the action given to Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.IteratorTasks.Implement;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using UnityEngine;

using Task = Solleren.IteratorTasks.Task;

public class ChatMemberListPanel : NGUIBase
{
    //--------------------------------------------------------------------------
    #region Inspectorで設定する値
    /// <summary>閉じるボタン</summary>
    [SerializeField]
    protected NGUIButton closeButton;

    /// <summary>メンバーのリストを格納する親</summary>
    [SerializeField]
    protected UITable memberTable;

    /// <summary>メンバーの人数</summary>
    [SerializeField]
    protected UILabel memberCountLabel;

    /// <summary>グループ名</summary>
    [SerializeField]
    protected UILabel memberListLabel;

    /// <summary>プレイヤー名</summary>
    [SerializeField]
    protected UILabel playerNameLabel;

    /// <summary>本拠地座標</summary>
    [SerializeField]
    protected UILabel basePositionLabel;

    /// <summary>スクロールが可能なエリア</summary>
    [SerializeField]
    protected UIScrollView scrollArea;

    /// <summary>メンバーリストの背景</summary>
    [SerializeField]
    UISprite memberListBg;

    /// <summary>メンバーリスト1行の高さ</summary>
    [SerializeField]
    [Header("メンバリストUIの高さ")]
    protected float memberColumnHeight = 82.9f;

    #endregion
    //--------------------------------------------------------------------------

    protected GameObject memberListPrefab;
    /// <summary>
    /// Called without a null check when the panel closes, so Initialize must receive a non-null
    /// action.
    /// </summary>
    protected Action setDefaultActiveSetting;
    protected GroupChatInfo currentGroupInfo;

    /// <summary>
    /// GroupChatViewのイベント
    /// </summary>
    protected IGroupChatViewEvent eventInterface;

    /// <summary>
    /// 初期化時の処理.
    /// </summary>
    public void Initialize(Action setDefaultActiveSetting)
    {
        this.setDefaultActiveSetting = setDefaultActiveSetting;
        memberListPrefab = Resources.Load(this.GetListResourcePath()) as GameObject;
        closeButton.SetOnClickDelegate(this.OnCloseButton);
    }

    /// <summary>
    /// パネルのオープン処理
    /// </summary>
    /// <param name="eventInterface">GroupChatViewのイベント</param>
    /// <param name="members">メンバー情報</param>
    /// <param name="info">グループの情報</param>    
    /// <param name="existsNotSaidMessage">過去に発言したか</param>
    /// <param name="hideChat">チャットを非表示にする処理</param>
    public void Open(IGroupChatViewEvent eventInterface, List<GroupChatMemberInfo> members, GroupChatInfo info, bool existsNotSaidMessage, Action<bool, bool> hideChat)
    {
        this.eventInterface = eventInterface;
        currentGroupInfo = info;

        // Passed by ref so an override can replace the list; the counts below use the filtered
        // list.
        this.FilteringMembers(ref members);

        // Activated before SetMember because Unity cannot start a coroutine on an inactive object.
        Utility.SetActiveSelf(gameObject, true);
        this.CalculateMemberListBgHeight(members.Count);
        SetMember(members, existsNotSaidMessage, hideChat);

        memberListLabel.text = string.Format(TermDefinition.Instance.GroupChatMemberListPanelTitleLabel, info.GroupInfo.Name);
        this.UpdateMemberCountLabel(members.Count);

        //メンバーリストパネルをチャットパネルの上に表示する。
        UIPanel uiPanel = this.GetComponent<UIPanel>();
        UIPanel scrollPanel = this.scrollArea.GetComponent<UIPanel>();
        // Putting the scroll panel one depth above this panel draws the rows over the panel's own
        // widgets.
        scrollPanel.depth = uiPanel.depth + 1;
    }

    /// <summary>
    /// メンバーリストに取得してきた情報をセットする
    /// </summary>
    /// <param name="members">メンバー情報</param>
    /// <param name="existsNotSaidMessage"> 過去に発言したか </param>
    protected void SetMember(List<GroupChatMemberInfo> members, bool existsNotSaidMessage, Action<bool, bool> hideChat)
    {
        // Old rows are cleared before sorting and queuing the new ones.
        ClearMemberObjects();
        // Sorting runs before the coroutine starts, so rows are created in sorted order; they are
        // added after this call returns, so the scroll reset that follows applies before the rows
        // exist.
        this.SortMembers(members);

        // メンバー数分ガッと画像を作成すると重いので一フレームごとに1メンバー分ずつ作成する。
        this.StartCoroutine(AddMemberObjects(members, existsNotSaidMessage, hideChat));

        // スクロールを一番上に持っていく。
        scrollArea.ResetPosition();
    }

    /// <summary>
    /// パネルを閉じる際の処理
    /// </summary>
    protected void PanelCloseAction()
    {
        Utility.SetActiveSelf(gameObject, false);

        setDefaultActiveSetting();
    }

    /// <summary>
    /// 閉じるボタンをタップした際の処理
    /// </summary>
    /// <param name="button"></param>
    protected void OnCloseButton(NGUIButton button)
    {
        PanelCloseAction();
    }

    /// <summary>
    /// メンバーリストの人数を取得し、Listの背景を計算し、変更する
    /// </summary>
    protected void CalculateMemberListBgHeight(int listCount)
    {
        // With no members the background is hidden and its height is left as it was.
        if (listCount == 0)
        {
            Utility.SetActiveSelf(memberListBg.gameObject, false);
            return;
        }

        Utility.SetActiveSelf(memberListBg.gameObject, true);
        float fBgHeight = memberColumnHeight * listCount;

        // The cast truncates: 3 rows × 82.9 = 248.7 gives a height of 248.
        memberListBg.height = (int)fBgHeight;
    }

    /// <summary>
    /// メンバーの人数を表示する
    /// </summary>
    protected void UpdateMemberCountLabel(int count)
    {
        // グループ作成者も足しておく
        memberCountLabel.text = string.Format(TermDefinition.Instance.GroupChatMemberListPanelMemberCountLabel, count + 1);
    }

    /// <summary>
    /// 指定されたメンバーを並び変える
    /// </summary>
    /// <param name="members">メンバー情報</param>
    protected virtual void SortMembers(List<GroupChatMemberInfo> members)
    {
    }

    /// <summary>
    /// 描画対象となるメンバー一覧を絞り込む
    /// </summary>
    protected virtual void FilteringMembers(ref List<GroupChatMemberInfo> members)
    {
    }

    /// <summary>
    /// 各ビューにメンバー情報を設定する
    /// </summary>
    /// <param name="members">メンバー情報</param>
    protected virtual IEnumerator AddMemberObjects(List<GroupChatMemberInfo> members, bool existsNotSaidMessage, Action<bool, bool> hideChat)
    {
        // The base coroutine waits one frame and adds no rows.
        yield return null;
    }

    protected virtual string GetListResourcePath()
    {
        // Derived panels return the Resources path of the row prefab that Initialize loads.
        return string.Empty;
    }

    protected virtual void ClearMemberObjects()
    {
    }
}
