/*
 * Drives the team selection screen: a title with the battle start time, a scrollable list of entry
 * teams, two sortable header columns and a back button. Initialize stores the event interface and
 * wires the buttons. SetParams stores the schedule ID and member limit, then fills the list
 * through a task that adds one row per frame. Tapping a row either reports that the team is full
 * or opens a confirmation dialog whose accept button calls RegisterStrifeTeam. A sort tap shows a
 * busy indicator, fades a touch effect and hands sorting to the event interface; the indicator is
 * ended only through the public Complete methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EZGUI;
using EL; // Dialog
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Card;
using static Solleren.TSS.Models.StrifeModel;
using Solleren.TSS.RPC;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;

/// <summary>
/// チーム選択画面のビューのクラスです。
/// </summary>
public class StrifeTeamSelectView : MonoBehaviour
{
    /// <summary>ソート矢印アニメーションの ease 種別</summary>
    [SerializeField]
    private iTween.EaseType sortArrowsAnimationEaseType = iTween.EaseType.easeInBack;

    /// <summary>ソート矢印アニメーションの時間</summary>
    [SerializeField]
    private float sortArrowAnimationTime = 0.2f;

    /// <summary>アニメーション開始時の不透明度</summary>
    [SerializeField]
    private float effectStartAlpha = 0.2f;

    /// <summary>タイトルラベル</summary>
    [SerializeField]
    private SpriteText title;

    /// <summary>チーム検索のテキストフィールド</summary>
    [SerializeField]
    private CommonUITextField teamSearchTextField;

    /// <summary>チーム名のリストヘッダ</summary>
    [SerializeField]
    private SpriteText teamNameHeader;

    /// <summary>エントリーチームのリストに表示するアイテムのプレハブ</summary>
    [SerializeField]
    private GameObject listItemPrefab;

    /// <summary>エントリーチームリスト</summary>
    [SerializeField]
    private CommonUIScrollList teamSelectScrollList;

    /// <summary>戦績列を選択した際にタッチしたように表示するグラフィック</summary>
    [SerializeField]
    private SimpleSprite averageRateTouchedEffect;

    /// <summary>人数列を選択した際にタッチしたように表示するグラフィック</summary>
    [SerializeField]
    private SimpleSprite memberNumberTouchedEffect;

    /// <summary>戦績列のソート用ボタン</summary>
    [SerializeField]
    private UIButton averageRateHeaderSortButton;

    /// <summary>人数列のソート用ボタン</summary>
    [SerializeField]
    private UIButton memberNumberHeaderSortButton;

    /// <summary>戻るボタン</summary>
    [SerializeField]
    private UIButton returnButton;

    /// <summary>戦績列ソート矢印( 昇順 )</summary>
    [SerializeField]
    private SimpleSprite averageRateSortArrowAsc;

    /// <summary>戦績列ソート矢印( 降順 )</summary>
    [SerializeField]
    private SimpleSprite averageRateSortArrowDesc;

    /// <summary>人数列ソート矢印( 昇順 )</summary>
    [SerializeField]
    private SimpleSprite memberNumberSortArrowAsc;

    /// <summary>人数列ソート矢印( 降順 )</summary>
    [SerializeField]
    private SimpleSprite memberNumberSortArrowDesc;

    /// <summary>画面制御用のインタフェース</summary>
    private IStrifeViewEvent eventInterface;

    /// <summary>選択したエントリースケジュールID</summary>
    private int scheduleID;

    /// <summary>リスト要素が入るUIListItemContainer</summary>
    private UIListItemContainer container;

    /// <summary>戦闘エントリー可能な最大人数</summary>
    private int maxTeamMemberNum;

    //--- アニメーション用の色
    private Color averageRateTouchedEffectColor = Constants.TouchEffectColor.Touched;
    /// <summary>
    /// Both colors start as the touched color and only their alpha is changed by the update
    /// handlers; the two separate struct copies keep the two fades apart.
    /// </summary>
    private Color memberNumberTouchedEffectColor = Constants.TouchEffectColor.Touched;

    /// <summary>
    /// セットアップを行います。画面リフレッシュの前に
    /// 必ず 1 度は呼ばねばなりません。
    /// </summary>
    /// <param name="eventInterface">伝播用インターフェース</param>
    public void Initialize( IStrifeViewEvent eventInterface )
    {
        // Stored for the sort, return and register calls made later from button handlers and
        // dialogs.
        this.eventInterface = eventInterface;

        // Header and button texts are set once here, not on each list refresh.
        averageRateHeaderSortButton.Text = TermDefinition.Instance.StrifeAverageRate;
        memberNumberHeaderSortButton.Text = TermDefinition.Instance.WarUserNumTitle;
        returnButton.Text = TermDefinition.Instance.Back;

        // Each handler checks for a tap itself, so other pointer events reach it and are ignored.
        averageRateHeaderSortButton.SetInputDelegate( OnSortAverageRateButton );
        memberNumberHeaderSortButton.SetInputDelegate( OnSortMemberNumberButton );
        returnButton.SetInputDelegate( OnReturnButton );
    }

    /// <summary>
    /// エントリーチームと戦闘情報のセットアップを行います。
    /// </summary>
    /// <param name="scheduleID">スケジュールID</param>
    /// <param name="warStartTime">対戦が開始となる時刻</param>
    /// <param name="entryTeamInfos">エントリーチームの情報</param>
    /// <param name="maxTeamMemberNum">戦闘エントリー可能な最大人数</param>
    public void SetParams( int scheduleID, string warStartTime, List<StrifeEntryTeamInfo> entryTeamInfos, int maxTeamMemberNum )
    {
        // Both values are read later by the row tap callback and the confirmation dialog, so they
        // are set before the list is built.
        this.scheduleID = scheduleID;
        this.maxTeamMemberNum = maxTeamMemberNum;

        title.Text = string.Format(TermDefinition.Instance.StrifeTeamSelection, warStartTime );
        teamNameHeader.Text = TermDefinition.Instance.StrifeTeamName;

        // The search field is hidden every time parameters are set.
        Utility.SetActiveSelf( teamSearchTextField.gameObject, false );

        // The first fill needs no completion action, so null is passed.
        RefreshTeamList( entryTeamInfos, null );
    }

    /// <summary>
    /// エントリーチームリストを更新します。
    /// </summary>
    /// <param name="entryTeamInfos">エントリーチームの情報</param>
    /// <param name="onCompleteRefreshTeamList">エントリーチームリストの更新終了時に呼び出す処理</param>
    public void RefreshTeamList( List<StrifeEntryTeamInfo> entryTeamInfos, Action onCompleteRefreshTeamList)
    {
        // Clearing first removes the old rows at once; the task then adds the new rows over the
        // following frames.
        teamSelectScrollList.ClearList( true );

        // The completion action runs only if the task ended without an error and an action was
        // given.
        RefreshTeamListTask(entryTeamInfos).OnComplete( t =>
            {
                if (t.Error == null && onCompleteRefreshTeamList != null)
                {
                    onCompleteRefreshTeamList();
                }
            });
    }

    /// <summary>
    /// エントリーチームリストを更新するタスクを作成して実行します。
    /// </summary>
    /// <param name="entryTeamInfos">エントリーチームの情報</param>
    /// <returns>タスク</returns>
    private Task RefreshTeamListTask( List<StrifeEntryTeamInfo> entryTeamInfos )
    {
        // The coroutine is wrapped in a Task and started through GameModel.Current, not with
        // StartCoroutine on this view.
        var task = new Task( CreateListItems( entryTeamInfos ) );
        GameModel.Current.StartTask( task );
        return task;
    }

    /// <summary>
    /// ソートボタンの文字色、矢印の色を更新します
    /// </summary>
    /// <param name="averageSortState">戦績列のソート状態</param>
    /// <param name="memberNumberSortState">人数列のソート状態</param>
    public void SetSortButtonColor( Constants.SortState averageSortState,
                                    Constants.SortState memberNumberSortState )
    {
        // Each column's pair of arrows is colored separately: Off sets both to Default, Asc
        // enables only the ascending arrow and Desc only the descending one; any other value
        // leaves the colors as they were.
        switch ( averageSortState )
        {
        // 並び順 
        case Constants.SortState.Off:
            averageRateSortArrowAsc.SetColor( Constants.SortArrowColor.Default );
            averageRateSortArrowDesc.SetColor( Constants.SortArrowColor.Default );
            break;
        case Constants.SortState.Asc:
            averageRateSortArrowAsc.SetColor( Constants.SortArrowColor.Enabled );
            averageRateSortArrowDesc.SetColor( Constants.SortArrowColor.Default );
            break;
        case Constants.SortState.Desc:
            averageRateSortArrowAsc.SetColor( Constants.SortArrowColor.Default );
            averageRateSortArrowDesc.SetColor( Constants.SortArrowColor.Enabled );
            break;
        }

        switch ( memberNumberSortState )
        {
        // 並び順 
        case Constants.SortState.Off:
            memberNumberSortArrowAsc.SetColor( Constants.SortArrowColor.Default );
            memberNumberSortArrowDesc.SetColor( Constants.SortArrowColor.Default );
            break;
        case Constants.SortState.Asc:
            memberNumberSortArrowAsc.SetColor( Constants.SortArrowColor.Enabled );
            memberNumberSortArrowDesc.SetColor( Constants.SortArrowColor.Default );
            break;
        case Constants.SortState.Desc:
            memberNumberSortArrowAsc.SetColor( Constants.SortArrowColor.Default );
            memberNumberSortArrowDesc.SetColor( Constants.SortArrowColor.Enabled );
            break;
        }
    }

    /// <summary>
    /// 戦績並び順ボタンのタッチエフェクトの不透明度を変更するメソッド
    /// </summary>
    /// <param name="alpha">アルファ値</param>
    private void AverageRateSortUpdateHandler( float alpha )
    {
        // Called by name through the iTween onupdate key with each eased alpha, going from
        // effectStartAlpha down to 0.
        averageRateTouchedEffectColor.a = alpha;
        averageRateTouchedEffect.SetColor( averageRateTouchedEffectColor );
    }

    /// <summary>
    /// 人数並び順ボタンのタッチエフェクトの不透明度を変更するメソッド
    /// </summary>
    /// <param name="alpha">アルファ値</param>
    private void MemberNumberSortUpdateHandler( float alpha )
    {
        // Same as the rate handler, but for the member-count column's own color copy.
        memberNumberTouchedEffectColor.a = alpha;
        memberNumberTouchedEffect.SetColor( memberNumberTouchedEffectColor );
    }

    /// <summary>
    /// エントリーチームリストのアイテムを1本ずつ生成します。
    /// </summary>
    /// <param name="entryTeamInfos">エントリーチームの情報</param>
    private System.Collections.IEnumerator CreateListItems( List<StrifeEntryTeamInfo> entryTeamInfos )
    {
        for (int i = 0; i < entryTeamInfos.Count; i++)
        {
            // Each row is kept inactive until its data is set, so no half-filled row is shown.
            var item = Utility.InstantiateGetComponent<StrifeTeamSelectScrollListItem>( null, listItemPrefab );
            Utility.SetActiveSelf(item.gameObject, false);

            // One frame passes per team before that team's row is filled and added.
            yield return null;

            var teamInfo = entryTeamInfos[ i ];
            container = item.GetComponent<UIListItemContainer>();
            teamSelectScrollList.AddItem( container );
            // The callback checks the team's member count at tap time against maxTeamMemberNum.
            // With a limit of 5, a team of 5 gets the full-house dialog and a team of 4 gets the
            // confirmation dialog.
            item.SetData( i, teamInfo, (info) =>
                {
                    if (!IsEmptySpaceInMember(info.MemberInfos.Count))
                    {
                         GameModel.Current.Dialog.ShowOkDialog(
                                      TermDefinition.Instance.StrifeSelectTeamNotEntryFullHouseErrorText);
                         return;
                    }

                    OpenSelectTeamConfirmationDialog( info );
                }, maxTeamMemberNum );

            Utility.SetActiveSelf(item.gameObject, true);
        }
    }

    /// <summary>
    /// 戦闘エントリー可能かどうかを人数から判定します。
    /// </summary>
    /// <param name="memberNum">メンバー人数</param>
    private bool IsEmptySpaceInMember( int memberNum )
    {
        // Strictly less than: with a maximum of 5, four members leave room and five do not.
        return memberNum < maxTeamMemberNum;
    }

    /// <summary>
    /// 参戦チームの選択確認ダイアログを開きます。
    /// </summary>
    /// <param name="teamInfo">チームの情報</param>
    private void OpenSelectTeamConfirmationDialog( StrifeEntryTeamInfo teamInfo )
    {
        // RegisterStrifeTeam runs only when the dialog is accepted, using the scheduleID field as
        // it is at that moment and the chosen team's ID.
        GameModel.Current.Dialog
                 .ShowAcceptDeclineDialog( GenerateSelectTeamConfirmationText(teamInfo)
                                         , ()=> eventInterface.RegisterStrifeTeam( scheduleID, teamInfo.TeamId ) );
    }

    /// <summary>
    /// 参戦チームの選択確認ダイアログ用テキストを生成します
    /// </summary>
    /// <param name="teamInfo">チームの情報</param>
    private string GenerateSelectTeamConfirmationText( StrifeEntryTeamInfo teamInfo )
    {
        Terms term = TermDefinition.Instance;
        // The text is the team name in the square-bracket term plus a line break, then each member
        // name followed by a line break, then an empty line and the confirmation question. Two
        // members therefore give name, member, member, blank line, question.
        string confirmText  = string.Format( term.StrifeWordInSquareBrackets, teamInfo.TeamName ) + term.LineBreak;

        
        teamInfo.MemberInfos.ForEach( (memberInfo) => confirmText += memberInfo.Name + term.LineBreak);

        confirmText += term.LineBreak + term.StrifeSelectTeamConfirmationDialog;

        return confirmText;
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

    /// <summary>
    /// 戦績並び順ボタンを操作した際のコールバック
    /// </summary>
    private void OnSortAverageRateButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The indicator started here is ended only by OnSortAverageRateButtonComplete.
            GameModel.Current.IndicatorController.BeginIndicator();

            // Fades the rate column's touch effect from effectStartAlpha to fully transparent over
            // sortArrowAnimationTime.
            iTween.ValueTo(gameObject, iTween.Hash(
                "from", effectStartAlpha, 
                "to", 0f, 
                "time", sortArrowAnimationTime,
                "easetype", sortArrowsAnimationEaseType,
                "onupdate", "AverageRateSortUpdateHandler"));
            // Passes this view to the event interface along with the sort request.
            eventInterface.OnAverageRateSortButton( this );
        }
    }

    /// <summary>
    /// 戦績列でのソートが完了した際のコールバック
    /// </summary>
    public void OnSortAverageRateButtonComplete()
    {
        GameModel.Current.IndicatorController.EndIndicator();
    }

    /// <summary>
    /// 人数並び順ボタンを操作した際のコールバック
    /// </summary>
    private void OnSortMemberNumberButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The indicator started here is ended only by OnSortmemberNumberButtonComplete.
            GameModel.Current.IndicatorController.BeginIndicator();

            iTween.ValueTo(gameObject, iTween.Hash(
                "from", effectStartAlpha, 
                "to", 0f, 
                "time", sortArrowAnimationTime,
                "easetype", sortArrowsAnimationEaseType,
                "onupdate", "MemberNumberSortUpdateHandler"));
            // Passes this view to the event interface along with the sort request.
            eventInterface.OnMemberNumberSortButton( this );
        }
    }

    /// <summary>
    /// 人数列でのソートが完了した際のコールバック
    /// </summary>
    public void OnSortmemberNumberButtonComplete()
    {
        GameModel.Current.IndicatorController.EndIndicator();
    }


    /// <summary>
    /// [戻る]ボタンが押された際のコールバック
    /// </summary>
    private void OnReturnButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Reports the return with SelectTeam as the entry method.
            eventInterface.OnTapTeamSelectReturn( StrifeModel.EntryMethods.SelectTeam );
        }
    }
}
