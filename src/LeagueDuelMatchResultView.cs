/*
 * Fills the league duel result header with the player's team name, the opponent team name from
 * GameModel.Current.Duel and the VS term. It then hands the match list to the list view, which
 * builds one row per match.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LeagueDuelMatchResultView : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText myTeamName;
    [SerializeField]
    private EZGUI.SpriteText opponentTeamName;
    [SerializeField]
    private EZGUI.SpriteText vsText;
    [SerializeField]
    private LeagueDuelMatchResultListView leagueDuelMatchResultListView;

    public void ShowMatchResult(List<LeagueDuelMatchInfo> infoList)
    {
        myTeamName.Text = GameModel.Current.Duel.LeagueDuel.TeamName;
        opponentTeamName.Text = GameModel.Current.Duel.OpponentTeamName;
        vsText.Text = TermDefinition.Instance.VS;

        leagueDuelMatchResultListView.ShowMatchResultList(infoList);
    }
}
