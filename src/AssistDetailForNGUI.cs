/*
 * Fills an assist ability detail panel with the name shown with its level, the experience text
 * toward the next level, and that level's detail text. Both SetData overloads clear the labels
 * first and differ only in where the current experience comes from.
 */
using UnityEngine;

using Solleren.TSS;
using Solleren.TSS.RPC;

public class AssistDetailForNGUI : NGUIBase
{
	public void SetData(CardAssistAbilityMaster assistMaster, int assistAbilityLevel)
	{
		this.Clear();
		this.name.text = assistMaster.GetAssistAbilityNameWithLevel(assistAbilityLevel);
		// Level 1 counts as 0 experience, and any higher level reads the table two places back, so
		// level 3 uses Exp[1].
		int currentExp = (assistAbilityLevel <= 1) ? 0 : assistMaster.Exp[assistAbilityLevel - 2];
		this.nextLevelExp.text = assistMaster.GetNextLevelExpTextForNGUI(assistAbilityLevel, currentExp);
		this.comment.text = assistMaster.GetAssistDetailText(assistAbilityLevel);
	}

	public void SetData(CardAssistAbilityMaster assistMaster, AssistAbility assistAbility)
	{
		this.Clear();
		this.name.text = assistMaster.GetAssistAbilityNameWithLevel(assistAbility.AssistAbilityLevel);
		this.nextLevelExp.text = assistMaster.GetNextLevelExpTextForNGUI(assistAbility);
		this.comment.text = assistMaster.GetAssistDetailText(assistAbility.AssistAbilityLevel);
	}

	private void Clear()
	{
		this.name.text = string.Empty;
		this.nextLevelExp.text = string.Empty;
		this.comment.text = string.Empty;
	}

	[SerializeField]
	private UILabel name;

	[SerializeField]
	private UILabel nextLevelExp;

	[SerializeField]
	private UILabel comment;
}
