/*
 * Fills an ability detail panel from a card ability master: Clear hides the rank icon and empties
 * the labels, then SetData shows the icon for the rank and writes the name, formatted rank and
 * comment.
 */
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UnityEngine;

public class AbilityDetailForNGUI : NGUIBase
{
	public void SetData(CardAbilityMaster abilityMaster)
	{
		this.Clear();
		// Two ranks share each icon: ranks 1 and 2 give index 0, ranks 3 and 4 give index 1, and
		// rank 5 gives index 2.
		int num = (abilityMaster.AbilityRank - 1) / 2;
		this.rankIcon.uvRect = Constants.AbilityRankIconUVs[num];
		Utility.SetActiveSelf(this.rankIcon.gameObject, true);
		this.name.text = abilityMaster.AbilityName;
		this.rank.text = string.Format(TermDefinition.Instance.AbilityRank, abilityMaster.AbilityRank);
		this.comment.text = abilityMaster.AbilityComment;
	}

	private void Clear()
	{
		Utility.SetActiveSelf(this.rankIcon.gameObject, false);
		this.name.text = string.Empty;
		this.rank.text = string.Empty;
		this.comment.text = string.Empty;
	}

	[SerializeField]
	private UITexture rankIcon;

	[SerializeField]
	private UILabel name;

	[SerializeField]
	private UILabel rank;

	[SerializeField]
	private UILabel comment;
}
