/*
 * Fills one side's card in a match summary, for either an alliance war or a strife match, and
 * handles taps on its name button. SetData and SetDataForStrife each store their source record,
 * fill the title, score and rate texts, then call SetResultSprite, which swaps the rate text for a
 * result badge once a result exists. The name button carries the alliance or team id as its data,
 * and its tap handler opens a member web view or the alliance scene. The tap handlers read the
 * stored record, so a card must be filled before its button can be tapped.
 */
using System.Collections.Generic;

using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models;

using EZGUI;

public class MatchInfoItemView : MonoBehaviour
{
    [SerializeField]
    private SpriteText title;
    [SerializeField]
    private SpriteText rate;
    [SerializeField]
    private SpriteText score;
    [SerializeField]
    private UIButton translateButton;

    [SerializeField]
    private SimpleSprite resultSprite;

    /// <summary>
    /// Pixel rectangles on the badge atlas, indexed by ResultSpriteUVIndex, so their order here
    /// must stay Win, Lose, Draw to match the enum.
    /// </summary>
    private static readonly Rect[] resultSpriteUVs = new Rect[]{
        new Rect(409, 194, 82, 31),
        new Rect(409, 225, 82, 31),
        new Rect(409, 163, 82, 31)
    };

    enum ResultSpriteUVIndex
    {
        Win,
        Lose,
        Draw
    }

    private AllianceWarInfo allianceWarInfo;

    public void SetData(AllianceWarInfo allianceWarInfo, WarResult warResult)
    {
        this.allianceWarInfo = allianceWarInfo;

        // The card is the player's own side when the alliance id equals the war group id; this
        // also decides whether the result badge is flipped.
        bool isOwn = allianceWarInfo.AllianceId == GameModel.Current.War.WarGroupId;
        title.Text = isOwn ? TermDefinition.Instance.StrifeOwnTeamName : TermDefinition.Instance.StrifeOpponentTeamName;
        // While the war is waiting to start, the score shows a hyphen instead of the alliance
        // score.
        string pointString = GameModel.Current.War.IsWarStartWait() ? TermDefinition.Instance.Hyphen : allianceWarInfo.AllianceScore.ToString();
        score.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, pointString);
        // The rate text shows the rate label and the value on two lines.
        rate.Text = string.Format("{0}\n{1}", TermDefinition.Instance.WarRate, allianceWarInfo.AllianceRate);
        SetResultSprite(warResult, isOwn);

        // The id is stored as the button's data so OnAllianceButton can read it back from the
        // tapped control.
        translateButton.data = allianceWarInfo.AllianceId;
        translateButton.Text = allianceWarInfo.AllianceName;
        translateButton.SetInputDelegate(OnAllianceButton);
    }

    private StrifeTeamInfo teamInfo;

    public void SetDataForStrife(StrifeTeamInfo teamInfo, WarResult warResult)
    {
        this.teamInfo = teamInfo;

        bool isOwn = teamInfo.IsOwn;
        title.Text = isOwn ? TermDefinition.Instance.StrifeOwnTeamName : TermDefinition.Instance.StrifeOpponentTeamName;
        // A null team score shows Hyphen3 instead of a number.
        string pointString = (teamInfo.TeamScore == null) ? TermDefinition.Instance.Hyphen3 : teamInfo.TeamScore.ToString();
        score.Text = string.Format(TermDefinition.Instance.StrifePointRankingPoint, pointString);
        rate.Text = string.Format("{0}\n{1}", TermDefinition.Instance.WarRate, teamInfo.TeamRate);
        SetResultSprite(warResult, isOwn);

        translateButton.data = teamInfo.TeamId;
        translateButton.Text = teamInfo.TeamName;
        translateButton.SetInputDelegate(OnTeamButton);
    }

    /// <summary>
    /// With no result yet, the rate text is shown and the badge hidden; otherwise the rate is
    /// hidden and a badge is chosen from resultSpriteUVs.
    /// </summary>
    private void SetResultSprite(WarResult warResult, bool isOwn)
    {
        if (warResult == null)
        {
            Utility.SetActive(rate.gameObject, true);
            Utility.SetActive(resultSprite.gameObject, false);
            return;
        }

        Utility.SetActive(rate.gameObject, false);
        Utility.SetActive(resultSprite.gameObject, true);

        int uvIndex = 0;
        // VictoryState is given from the own side's view, so the opponent card shows the opposite
        // badge: a Win state shows Win on the own card and Lose on the opponent card, while Draw
        // is the same on both. Any other state leaves uvIndex at 0, the first rect.
        switch (warResult.VictoryState)
        {
            case (int)WarModel.WarResultStates.Win:
                uvIndex = isOwn ? (int)ResultSpriteUVIndex.Win : (int)ResultSpriteUVIndex.Lose;
                break;
            case (int)WarModel.WarResultStates.Lose:
                uvIndex = isOwn ? (int)ResultSpriteUVIndex.Lose : (int)ResultSpriteUVIndex.Win;
                break;
            case (int)WarModel.WarResultStates.Draw:
                uvIndex = (int)ResultSpriteUVIndex.Draw;
                break;
            default:
                break;
        }
        resultSprite.SetUVsFromPixelCoords(resultSpriteUVs[uvIndex]);
    }

    private void OnAllianceButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Data is unboxed as an int, and a missing or zero id ignores the tap.
            if (ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
            {
                // With member display on, a member web view opens for the stored alliance, and the
                // scene is not changed.
                if ( GameModel.Current.War.IsShowWarMembers == true )
                {
                    Dictionary<string, string> param = new Dictionary<string, string>()
                    {
                        {"alliance_id", allianceWarInfo.AllianceId.ToString()},
                    };
                    GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/member.php", param);
                    return ;
                }
            
                // Otherwise the tapped id is handed to the alliance scene through HtmlData before
                // the scene switches.
                GameModel.Current.HtmlData.SelectAllianceId = (int)ptr.targetObj.Data;
                GameModel.Current.SceneChanger.Change("Alliance");
            }
        }
    }

    private void OnTeamButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
            {
                // The team id comes from the stored teamInfo, not from the button data, which only
                // decides whether the tap is handled.
                Dictionary<string, string> param = new Dictionary<string, string>()
                {
                    {"team_id", teamInfo.TeamId.ToString()},
                };
                GameModel.Current.WebView.OpenWebViewWithCloseButton("/strife/member.php", param);
            }
            else if (ptr.targetObj.Data != null && (int)ptr.targetObj.Data != 0)
            {
                GameModel.Current.HtmlData.SelectAllianceId = (int)ptr.targetObj.Data;
                GameModel.Current.SceneChanger.Change("Alliance");
            }
        }
    }
}
