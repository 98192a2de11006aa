/*
 * Shows attack, defense and population ranking numbers on a profile. Initialize writes the header
 * and suffix labels from TermDefinition once. RefreshView writes the three numbers from the
 * response on every refresh.
 */
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileRankingView : MonoBehaviour
{
	[SerializeField]
	private UILabel attackRankingHeaderLabel;

	[SerializeField]
	private UILabel attackRankingLabel;

	[SerializeField]
	private UILabel attackRankingSuffixLabel;

	[SerializeField]
	private UILabel defenseRankingHeaderLabel;

	[SerializeField]
	private UILabel defenseRankingLabel;

	[SerializeField]
	private UILabel defenseRankingSuffixLabel;

	[SerializeField]
	private UILabel populationRankingHeaderLabel;

	[SerializeField]
	private UILabel populationRankingLabel;

	[SerializeField]
	private UILabel populationRankingSuffixLabel;

	public void Initialize()
	{
		attackRankingHeaderLabel.text = TermDefinition.Instance.AttackRanking;
		// The same RankingSuffix term follows all three ranking rows.
		attackRankingSuffixLabel.text = TermDefinition.Instance.RankingSuffix;
		defenseRankingHeaderLabel.text = TermDefinition.Instance.DefenseRanking;
		defenseRankingSuffixLabel.text = TermDefinition.Instance.RankingSuffix;
		populationRankingHeaderLabel.text = TermDefinition.Instance.PopulationRanking;
		populationRankingSuffixLabel.text = TermDefinition.Instance.RankingSuffix;
	}

	public void RefreshView(GetUserProfileResponse profileData)
	{
		// Each ranking is written through ToString with no placeholder, unlike ProfileRankView,
		// which writes "-" for missing ranks.
		attackRankingLabel.text = profileData.Ranking.AttackRanking.ToString();
		defenseRankingLabel.text = profileData.Ranking.DeffenceRanking.ToString();
		populationRankingLabel.text = profileData.Ranking.PopulationRanking.ToString();
	}
}
