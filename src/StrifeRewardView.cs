/*
 * Fills the inherited team and personal reward rows from the current strife model's team-rank and
 * personal-score rewards, each with its own heading term.
 */
using Solleren.TSS.Models;

public class StrifeRewardView : WarRewardView
{
  public override void SetParams()
  {
    StrifeModel strife = GameModel.Current.Strife;
    this.teamRewardItemView.SetData(strife.TeamRankReward, TermDefinition.Instance.StrifeTeamReward);
    this.personalRewardItemView.SetData(strife.PersonalScoreReward, TermDefinition.Instance.WarPersonalReward);
  }
}
