/*
 * Shows one team's name and its member list on the ready screen. SetData sets the title and hands
 * the members to RefreshTeamMemberList. That method clears the scroll list and starts a coroutine
 * that adds one row per frame. Initialize only fills the two column headers and needs to run once
 * before the view is used.
 */
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;

/// <summary>
/// 参加準備完了画面右側のチームのメンバーが表示されるビューのクラスです。
/// </summary>
public class StrifeTeamMemberView : MonoBehaviour
{
    /// <summary>チーム名のラベル</summary>
    [SerializeField]
    private SpriteText title;

    /// <summary>プレイヤー名のリストヘッダ</summary>
    [SerializeField]
    private SpriteText playerNameHeader;

    /// <summary>個人レートのリストヘッダ</summary>
    [SerializeField]
    private SpriteText personalRateHeader;

    /// <summary>メンバーのスクロールリスト</summary>
    [SerializeField]
    private CommonUIScrollList memberScrollList;

    /// <summary>リストに表示するアイテムのプレハブ</summary>
    [SerializeField]
    private GameObject listItemPrefab;

    /// <summary>リスト要素が入るUIListItemContainer</summary>
    private UIListItemContainer container;

    /// <summary>
    /// セットアップを行います。画面リフレッシュの前に
    /// 必ず 1 度は呼ばねばなりません。
    /// </summary>
    public void Initialize()
    {
        playerNameHeader.Text   = TermDefinition.Instance.StrifePlayerName; 
        personalRateHeader.Text = TermDefinition.Instance.StrifePersonalRate;
    }

    /// <summary>
    /// データをセットします。
    /// </summary>
    /// <param name="entryTeamInfo">エントリーチームの情報</param>
    public void SetData( StrifeEntryTeamInfo entryTeamInfo )
    {
        title.Text = entryTeamInfo.TeamName;

        RefreshTeamMemberList( entryTeamInfo.MemberInfos );
    }

    /// <summary>
    /// チームのメンバーリストを更新します。
    /// </summary>
    /// <param name="memberInfos">メンバー情報</param>
    public void RefreshTeamMemberList( List<StrifeTeamMemberInfo> memberInfos )
    {
        // Stopping a fill still in progress keeps rows from an earlier call from being added to
        // the newly cleared list.
        StopAllCoroutines();
        memberScrollList.ClearList( true );

        // Rows appear over the following frames, not before this method returns.
        StartCoroutine( CreateListItems(memberInfos) );
    }

    /// <summary>
    /// メンバーリストのアイテムを1本ずつ生成します。
    /// </summary>
    /// <param name="memberInfos">メンバー情報</param>
    private System.Collections.IEnumerator CreateListItems( List<StrifeTeamMemberInfo> memberInfos )
    {
        // An empty member list adds nothing and leaves the list cleared.
        for (int i = 0; i < memberInfos.Count; i++)
        {
            // The row is created with null as the first argument and joins the scroll list only
            // through AddItem below.
            var item = Utility.InstantiateGetComponent<StrifeTeamMemberScrollListItem>(
                                                         null, listItemPrefab);

            // Waiting one frame per row spreads the creation cost, so five members fill the list
            // over five frames.
            yield return null;

            var memberInfo = memberInfos[i];
            // The container field only ever holds the latest row's container; each row is added
            // right away.
            container = item.GetComponent<UIListItemContainer>();

            memberScrollList.AddItem( container );
            // The index i drives the alternating row color, and the rate is shown in its string
            // form.
            item.SetData( i
                        , memberInfo.Name
                        , memberInfo.Rate.ToString()
                        , memberInfo.UserId
                        );
        }
    }

    /// <summary>
    /// 開きます。
    /// </summary>
    public void Open()
    {
        Utility.SetActiveSelf( gameObject, true );
    }

    /// <summary>
    /// 閉じます。
    /// </summary>
    public void Close()
    {
        Utility.SetActiveSelf( gameObject, false );
    }
}
