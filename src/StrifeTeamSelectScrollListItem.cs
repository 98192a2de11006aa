/*
 * Fills one row of the team selection list with a team's name, its rate, and its member count
 * against the maximum. Tapping the name button calls the supplied delegate with that team. Awake
 * looks up the background sprite on the same object, and SetData relies on Awake having run first.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

/// <summary>
/// チーム選択画面のエントリーチームリストに表示する1要素のクラスです。
/// </summary>
public class StrifeTeamSelectScrollListItem : MonoBehaviour
{
    /// <summary>チーム名のボタン</summary>
    [SerializeField]
    private CommonUIButton teamNameButton;

    /// <summary>戦績のラベル</summary>
    [SerializeField]
    private SpriteText averageRateLabel;

    /// <summary>人数のラベル</summary>
    [SerializeField]
    private SpriteText numberLabel;

    /// <summary>エントリーチーム選択用デリゲート</summary>
    private Action<StrifeEntryTeamInfo> selectAction;

    /// <summary>エントリーチームの情報</summary>
    private StrifeEntryTeamInfo entryTeamInfo;

    /// <summary>背景</summary>
    protected SimpleSprite background;

    /// <summary>偶数行の背景色</summary>
    Color backgroundColorEven = Color.white;

    /// <summary>奇数行の背景色</summary>
    private Color backgroundColorOdd = new Color(0.843f, 0.843f, 0.843f, 1f);

    /// <summary>
    /// データのセットを行います
    /// </summary>
    /// <param name="index">リスト内のインデックス</param>
    /// <param name="entryTeamInfo">エントリーチームの情報</param>
    /// <param name="selectAction">エントリーチーム選択用デリゲート</param>
    /// <param name="maxTeamMemberNum">戦闘エントリー可能な最大人数</param>
    public void SetData( int index
                       , StrifeEntryTeamInfo entryTeamInfo
                       , Action<StrifeEntryTeamInfo> selectAction
                       , int maxTeamMemberNum)
    {
        // Both values are kept for OnSelectAction, which sends the stored team to the stored
        // delegate.
        this.selectAction = selectAction;
        this.entryTeamInfo = entryTeamInfo;
        // Even indexes get white and odd ones light grey, alternating the rows.
        background.Color = ((index % 2) != 0)? backgroundColorOdd
                                             : backgroundColorEven;

        teamNameButton.Text = entryTeamInfo.TeamName;
        teamNameButton.SetInputDelegate( OnSelectAction );

        averageRateLabel.Text = entryTeamInfo.TeamRate.ToString();
        // The StrifeTeamNumber term is used as a format string, filled with the current member
        // count and then the maximum.
        numberLabel.Text      = string.Format( TermDefinition.Instance.StrifeTeamNumber,
                                               entryTeamInfo.MemberInfos.Count,
                                               maxTeamMemberNum);
    }

    /// <summary>
    /// チーム選択ボタンが押された際のイベント
    /// </summary>
    private void OnSelectAction(ref POINTER_INFO ptr)
    {
        // A null delegate, or any pointer event other than a tap, makes this do nothing.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && selectAction != null)
        {
            selectAction(entryTeamInfo);
        }
    }

    void Awake()
    {
        // The background comes from this object's own SimpleSprite, not from an inspector field.
        background = GetComponent<SimpleSprite>();
    }
}
