/*
 * Fills the league duel main screen from GameModel.Current.Duel: league title and period, team
 * name and rank, win-lose record, next duel time, the player's combat power and the button
 * captions. Start sets the fixed button captions once. SetData refills everything that depends on
 * the duel state. The buttons are exposed read-only through properties. The order button's caption
 * depends on whether the player leads the team.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;
using Utage;

public class LeagueDuelView : MonoBehaviour
{
    [SerializeField]
    private UIButton duelButton;
    [SerializeField]
    private UIButton duelOrderButton;
    [SerializeField]
    private SpriteText leagueTitle;
    [SerializeField]
    private SpriteText leaguePeriod;
    [SerializeField]
    private CommonUIButton helpButton;
    [SerializeField]
    private SpriteText teamName;
    [SerializeField]
    private SpriteText teamRank;
    [SerializeField]
    private SpriteText teamRankValue;
    [SerializeField]
    private SpriteText teamRecord;
    [SerializeField]
    private CommonUIButton reportButton;
    [SerializeField]
    private CommonUIButton rankingButton;
    [SerializeField]
    private CommonUIButton playTableButton;
    [SerializeField]
    private SpriteText nextDuelTime;
    [SerializeField]
    private SpriteText entryDeckHeader;
    [SerializeField]
    private SpriteText totalCombatPower;
    [SerializeField]
    private CommonUIButton deckButton;
    [SerializeField]
    private SimpleSprite image;

    public UIButton DuelButton
    {
        get { return duelButton; }
    }
    public UIButton DuelOrderButton
    {
        get { return duelOrderButton; }
    }

    public CommonUIButton HelpButton
    {
        get { return helpButton; }
    }
    public CommonUIButton ReportButton
    {
        get { return reportButton; }
    }
    public CommonUIButton RankingButton
    {
        get { return rankingButton; }
    }
    public CommonUIButton PlayTableButton
    {
        get { return playTableButton; }
    }
    public CommonUIButton DeckButton
    {
        get { return deckButton; }
    }

    void Start()
    {
        DuelButton.Text = TermDefinition.Instance.Title_Duel.Trim();
        HelpButton.Text = TermDefinition.Instance.LeagueDuelRewardList.Trim();
        ReportButton.Text = TermDefinition.Instance.DuelHistory.Trim();
        RankingButton.Text = TermDefinition.Instance.DuelRanking.Trim();
        PlayTableButton.Text = TermDefinition.Instance.DuelPlayTable.Trim();
        DeckButton.Text = TermDefinition.Instance.DuelDeckEdit.Trim();
    }

    public void SetData()
    {
        var duel = GameModel.Current.Duel;
        int win = duel.LeagueDuel.RecordWin;
        int lose = duel.LeagueDuel.RecordLose;
        // TotalWinLoseFormat receives the total first, then wins, then losses. For example, 5 wins
        // and 3 losses pass 8, 5, 3.
        var winLoseStr = string.Format(TermDefinition.Instance.TotalWinLoseFormat, win + lose, win, lose).Trim();

        // A finished league tints the image warm yellow and puts the final-result term before the
        // record. A running league keeps the image white and adds the remaining match count after
        // the record.
        if (duel.IsLeagueDuelFinished())
        {
            image.SetColor(new Color(1.0f, 0.9f, 0.5f, 1.0f));
            teamRecord.Text = TermDefinition.Instance.FinalResult.Trim() + " " + winLoseStr;
        }
        else
        {
            image.SetColor(new Color(1.0f, 1.0f, 1.0f, 1.0f));
            var remainStr = string.Format(TermDefinition.Instance.RemainingDuelCount, duel.LeagueDuel.RemainMatchCount);
            teamRecord.Text = winLoseStr + " " + remainStr.Trim();
        }

        leagueTitle.Text = duel.LeagueDuel.LeagueTitle;
        leaguePeriod.Text = duel.LeagueDuel.LeaguePeriod;
        teamName.Text = duel.LeagueDuel.TeamName;

        teamRank.Text = TermDefinition.Instance.TeamRank;
        teamRankValue.Text = duel.LeagueDuel.TeamRank.ToString();

        // The next duel time string from the model is shown as it is, after the NextDuel term and
        // a colon.
        nextDuelTime.Text = TermDefinition.Instance.NextDuel + TermDefinition.Instance.Colon + duel.LeagueDuel.NextDuelTime;

        entryDeckHeader.Text = TermDefinition.Instance.EntryDuelDeck;
        
        totalCombatPower.Text = TermDefinition.Instance.TotalCombatPower + TermDefinition.Instance.Colon + GetUserCombatPower().ToString();

        // Leaders get the change-order caption and other members the check-order caption. The
        // button is the same in both cases.
        if (duel.IsLeader())
        {
            DuelOrderButton.Text = TermDefinition.Instance.LeagueDuelOrderChange.Trim();
        }
        else
        {
            DuelOrderButton.Text = TermDefinition.Instance.LeagueDuelOrderCheck.Trim();
        }
    }

    /// <summary>
    /// Finds the team member whose UserId matches the logged-in user and returns that member's
    /// CombatPower. The lookup's result replaces the initial 0.
    /// </summary>
    private int GetUserCombatPower()
    {
        var duel = GameModel.Current.Duel;
        int power = 0;
        power = duel.LeagueDuel.TeamMembers.Find(t => t.UserId == GameModel.Current.User.SimpleUser.UserId).CombatPower;
        return power;
    }
}
