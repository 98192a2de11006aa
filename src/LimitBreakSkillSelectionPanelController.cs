/*
 * Drives the limit-break skill selection panel. On each Initialize it sets the header, creates
 * four rows under this object on the first call only, then gives each row the card's skill at that
 * index, the shared confirmation panel and the limitBreak callback, and shows the row. Open and
 * Close just forward to the panel view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren.Extensions;
using Solleren.TSS.RPC;

internal class LimitBreakSkillSelectionPanelController : MonoBehaviour {
    [SerializeField] private OperateSkillSelectionPanelView view;

    [SerializeField] private ConfirmSkillLimitBreakController confirmPanel;

    [SerializeField] private GameObject limitBreakSkillSelectionColumnPrefab;

    private static readonly Vector3 firstColumnPosition = new Vector3(0, 68.5f, -1f);
    private List<LimitBreakSkillSelectionColumnController> columns = new List<LimitBreakSkillSelectionColumnController>();

    private const float columnOffsetY = -45.5f;

    public void Initialize(CardCharacter card, Action<int> limitBreak, bool targetSkillLimitBreak2) {
        view.Initialize(TermDefinition.Instance.SelectLimitBreakSkill);

        // Rows are created once and reused, so there are always four rows whatever the card's
        // skill count.
        if (columns.Count == 0) {
            for (var i = 0; i < 4; i++) {
                columns.Add(CreateColumn(i));
            }
        }

        var skills = card.Skill;
        columns.ForEach((column, index) => {
            // Rows past the card's last skill get null, which the row shows as empty with its
            // button disabled. Skills beyond the fourth are not shown.
            var skill = index >= skills.Count ? null : skills[index];
            column.Initialize(skill, confirmPanel, limitBreak, targetSkillLimitBreak2);
            column.Open();
        });
    }

    private LimitBreakSkillSelectionColumnController CreateColumn(int index) {
        var column = Utility.InstantiateGetComponent<LimitBreakSkillSelectionColumnController>(gameObject, limitBreakSkillSelectionColumnPrefab);
		// Rows stack downward from the first position. For example, index 2 gives 68.5 + (-45.5 ×
		// 2) = -22.5.
		var columnPositionY = firstColumnPosition.y + (columnOffsetY * index);
        column.transform.localPosition = firstColumnPosition.SetY(columnPositionY);
        return column;
    }

	public void Open() {
		view.Open();
	}

	public void Close() {
		view.Close();
	}
}
