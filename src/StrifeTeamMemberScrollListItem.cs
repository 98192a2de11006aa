/*
 * Fills one row of the team member list with a player's name, personal rate and alternating
 * background color. It keeps the user ID so that tapping the name opens that user's profile. The
 * tap delegate and the ID are both set in SetData, so SetData has to run before a tap can do
 * anything.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models.Card;
using Solleren.TSS.Models;

/// <summary>
/// 参加準備完了画面のチーム情報領域のメンバーリストに表示するアイテムのクラスです。
/// </summary>
public class StrifeTeamMemberScrollListItem : MonoBehaviour
{
    /// <summary>メンバー名ボタン</summary>
    [SerializeField]
    private CommonUIButton memberNameButton;

    /// <summary>個人レートのラベル</summary>
    [SerializeField]
    private SpriteText personalRateLabel;

    /// <summary>背景</summary>
    [SerializeField]
    private SimpleSprite background;

    /// <summary>ユーザーID</summary>
    private int? userID;

    /// <summary>偶数行の背景色</summary>
    Color backgroundColorEven = Color.white;

    /// <summary>奇数行の背景色</summary>
    private Color backgroundColorOdd = new Color(0.843f, 0.843f, 0.843f, 1f);

    /// <summary>
    /// データのセットを行います
    /// </summary>
    /// <param name="index">リスト内のインデックス</param>
    /// <param name="playerName">プレイヤー名</param>
    /// <param name="personalRate">個人レート</param>
    /// <param name="userID">ユーザーID</param>
    public void SetData( int index
                       , string playerName
                       , string personalRate
                       , int? userID )
    {
        this.userID = userID;
        // Even indexes get white and odd ones light grey, so rows 0, 1 and 2 come out white, grey,
        // white.
        background.Color = ((index % 2) != 0)? backgroundColorOdd
                                             : backgroundColorEven;

        memberNameButton.Text = playerName;
        // The delegate is assigned again on each SetData call.
        memberNameButton.SetInputDelegate( OnTeamMemberButton );

        personalRateLabel.Text = personalRate;
    }

    /// <summary>
    /// チームメンバーボタンが押された際のイベント
    /// </summary>
    private void OnTeamMemberButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The stored ID is passed as it is, including null when SetData was given none.
            ProfileController.OpenProfileView(userID);
        }
    }
}
