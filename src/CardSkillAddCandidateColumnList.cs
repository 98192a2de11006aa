/*
 * Fills a fixed set of candidate rows from a skill's learn master; the number of rows comes from
 * the serialized list, not from the data.
 */
using Solleren.TSS.Models;
using System.Collections.Generic;
using UnityEngine;

public class CardSkillAddCandidateColumnList : MonoBehaviour
{
	[SerializeField] private List<CardSkillAddCandidateColumn> addSkillCandidateColumnList;

	public void SetParams(int skillId)
	{
		var skillLearnMaster = GameModel.Current.Master.GetSkillLearnMaster(skillId);
		for (var i = 0; i < addSkillCandidateColumnList.Count; i++)
		{
			// Row titles count from 1.
			var title = string.Format(TermDefinition.Instance.SkillDetailAddCandidate, i + 1);
			// Row i gets a skill only when a learn master exists and has more than i addable
			// skills. With 3 rows and 2 addable skills, the third row shows Nothing and an empty
			// rate, and addable skills beyond the row count are not shown.
			var isSuccess = skillLearnMaster != null && i < skillLearnMaster.AddableSkills.Count;
			var leftText = !isSuccess ? TermDefinition.Instance.Nothing : GameModel.Current.Master.GetSkillMaster(skillLearnMaster.AddableSkills[i].SkillId).SkillName;
			var rightText = !isSuccess ? string.Empty : string.Format(TermDefinition.Instance.SkillDetailSuccessRate, skillLearnMaster.AddableSkills[i].Probability);
			addSkillCandidateColumnList[i].SetParams(title, leftText, rightText);
		}
	}
}
