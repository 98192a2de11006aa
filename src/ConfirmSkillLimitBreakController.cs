/*
 * Sets up the shared confirm view to preview a limit break, deriving the after state from the
 * skill's master at one level higher.
 */
using Solleren.TSS.RPC;
using UnityEngine;
using System;

class ConfirmSkillLimitBreakController : MonoBehaviour
{
		[SerializeField]
		ConfirmSkillOperationView view;

		public void Initialize (Skill skill, Action<int> limitBreak)
		{
				var term = TermDefinition.Instance;

				view.Initialize (
						term.SkillLimitBreakConfirmDialogMessage,
						term.Union,
						term.SkillAfterLimitBreak,
						delegate {
								limitBreak (skill.SkillId);
						},
						Close);

				var masterBefore = skill.GetSkillMaster ();
				// E.g. a level 5 skill previews level 6, and the total exp, max level, limit-break
				// flag and enchant level are all looked up for 6.
				var afterLevel = skill.SkillLevel + 1;
				var afterMaster = masterBefore.GetTotalExp (afterLevel);
				var afterSkillMaxLevel = masterBefore.GetLimitMaxLevel (afterLevel);
				var afterIsLimitBreak2 = masterBefore.IsLimitBreak2 (afterLevel);
				var previousEnchantLevel = Utility.GetEnchantLevel (afterLevel);
				var afterEnchant = skill.GetSkillEnchantMaster ();
				// With no enchant master both enchant strings are empty, so the view shows enchant
				// rows only if the skill is already enchanted.
				var afterEnchantName = afterEnchant == null ? string.Empty : afterEnchant.NameWithLevel (previousEnchantLevel);
				var afterEnchantComment = afterEnchant == null ? string.Empty : afterEnchant.Comment (previousEnchantLevel);
				view.SetSkillDetail (
						skill,
						masterBefore,
						afterLevel,
						afterMaster,
						afterSkillMaxLevel,
						afterIsLimitBreak2,
						afterEnchantName,
						afterEnchantComment);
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
