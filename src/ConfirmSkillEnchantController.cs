/*
 * Sets up the shared confirm view for enchanting a skill: both panes show the skill unchanged, and
 * the add-enchant term is passed as the enchant text.
 */
using Solleren.TSS.RPC;
using UnityEngine;
using System;

class ConfirmSkillEnchantController : MonoBehaviour
{
		[SerializeField]
		ConfirmSkillOperationView view;

		public void Initialize (Skill skill, Action<int> skillEnchant)
		{
				var term = TermDefinition.Instance;

				view.Initialize (
						term.SkillEnchantUnionDescription,
						term.Union,
						term.SkillAfterEnchant,
						delegate {
								// Only the skill id reaches the callback, and the view closes
								// before calling it.
								skillEnchant (skill.SkillId);
						},
						Close);

				var masterBefore = skill.GetSkillMaster ();
				view.SetSkillDetail (
						skill,
						masterBefore,
						skill.SkillLevel,
						skill.SkillExp,
						skill.SkillMaxLevel,
						skill.IsLimitBreak2 (),
						null,
						term.AddEnchant
				);
		}

		public void Open ()
		{
				view.Open ();
		}

		public void Close ()
		{
				view.Close ();
		}
}
