/*
 * A panel listing the success-rate boost options for adding a skill by union. SetData hides every
 * existing row, then for each charge item it reuses or creates a row, fills it with the skill, the
 * item and the purchase callback, and shows it. Rows beyond the current item count therefore stay
 * hidden. Start wires the close button and captions, and Open and Close toggle the panel's
 * GameObject.
 */
using UnityEngine;
using System.Collections.Generic;
using EZGUI;

public class SkillUnionCPSelectPanel : MonoBehaviour
{
	[SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private Prefab cpSelectColumnPrefab;

    [SerializeField]
    private SpriteText panelTitleLabel;

    [SerializeField]
    private SpriteText backButtonLabel;

    private static readonly Vector3 cpSelectColumnDefaultPosition = new Vector3(-15f,0f,-0.2f);

    /// <summary>
    /// This is the vertical step per row, multiplied by the row index when a new row is placed.
    /// </summary>
    private const float cpSelectColumnPositionY = -51f;

    private const int MaxCPSelectColumns = 4;

    /// <summary>
    /// MaxCPSelectColumns only sets the list's starting capacity. It does not cap how many rows are
    /// made.
    /// </summary>
    private List<SkillUnionCPSelectColumn> cpSelectColumns = new List<SkillUnionCPSelectColumn>(MaxCPSelectColumns);

    private void Start()
    {
		closeButton.SetInputDelegate(OnClose);
        panelTitleLabel.Text = TermDefinition.Instance.SkillAddUnionConfirm;
        backButtonLabel.Text = TermDefinition.Instance.Back;
    }

    private void OnClose(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }

    public void SetData(Solleren.TSS.RPC.AddableSkillInfo addsSkill,
		List<Solleren.TSS.RPC.ChargeItemMaster> selectableCPItems,
		System.Action<Solleren.TSS.RPC.ChargeItemMaster> onPurchaseButton)
    {
		//すべてのカラムを不可視にする
		cpSelectColumns.ForEach(c => Utility.SetActiveSelf(c.gameObject, false));

		// Rows are added on demand and never destroyed, so the list only grows to the largest item
		// count seen.
		for (int i = 0; i < selectableCPItems.Count; i++)
		{
			if (cpSelectColumns.Count <= i)
			{
				// New rows keep the default x and z and sit 51 units apart from y 0. For example,
				// index 3 lands at y -153.
				var CPSelectColumnPosition = cpSelectColumnDefaultPosition.SetY(cpSelectColumnPositionY * i);
				var SkillUnionCPSelectColumn = CreateSkillUnionCPSelectColumn(CPSelectColumnPosition);
				cpSelectColumns.Add(SkillUnionCPSelectColumn);
			}
			var cpSelectColumn = cpSelectColumns[i];
			var chargeItem = selectableCPItems[i];
			cpSelectColumn.SetData(addsSkill, chargeItem, onPurchaseButton);
			// A row is switched on only after it is filled in this call, so no stale data shows.
			Utility.SetActiveSelf(cpSelectColumn.gameObject, true);
		}
	}

    private SkillUnionCPSelectColumn CreateSkillUnionCPSelectColumn(Vector3 position)
    {
        var SUColumn = Utility.InstantiateGetComponent<SkillUnionCPSelectColumn>(gameObject, cpSelectColumnPrefab.gameObject);
        SUColumn.transform.localPosition = position;
        return SUColumn;
    }

	public void Open()
	{
		Utility.SetActiveSelf(gameObject, true);
	}

	public void Close()
	{
		Utility.SetActiveSelf(gameObject, false);
	}
}
