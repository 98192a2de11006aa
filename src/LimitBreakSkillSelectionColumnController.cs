/*
 * Fills one row of the limit-break skill list. It builds the skill's display text, decides whether
 * the limit-break button is enabled, and wires that button to open the shared confirmation panel
 * for this row's skill. A null skill shows the "nothing" term and keeps the button disabled.
 */
using UnityEngine;
using System;

internal class LimitBreakSkillSelectionColumnController : MonoBehaviour {
	[SerializeField] private OperateSkillSelectionColumnView view;

	private ConfirmSkillLimitBreakController confirmPanel;

    public void Initialize(Solleren.TSS.RPC.Skill skill, ConfirmSkillLimitBreakController confirmPanel, Action<int> limitBreak, bool targetSkillLimitBreak2)
    {
        this.confirmPanel = confirmPanel;

        string skillName;
        bool canBreakLimit;
        if (skill != null) {
            var skillMaster = skill.GetSkillMaster();
            // An enchanted skill gets a red colour tag in front of its formatted name and level.
            skillName = (skill.HasEnchanted() ? "[#FF3C3C]" : string.Empty) + string.Format(TermDefinition.Instance.SkillText, skillMaster.SkillName, skill.SkillLevel);
			// targetSkillLimitBreak2 picks which of the two limit-break checks enables the button.
			canBreakLimit = targetSkillLimitBreak2 ? skill.CanLimitBreak2() : skill.CanLimitBreak();
		} else {
            skillName = TermDefinition.Instance.Nothing;
			canBreakLimit = false;
		}
		view.Initialize(skillName, TermDefinition.Instance.LimitBreak, canBreakLimit,
			() => {
                // The panel is opened before it is initialized with this row's skill and callback.
                // The lambda captures the parameters, so the next Initialize call rewires the
                // button to the new skill.
                confirmPanel.Open();
                confirmPanel.Initialize(skill, limitBreak);
			});
	}

	public void Open() {
		view.Open();
	}

	public void Close() {
		view.Close();
	}
}
