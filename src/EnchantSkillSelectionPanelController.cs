/*
 * Shows the enchant skill selection panel as four fixed rows, one per skill slot of a card, and
 * each row sends its enchant choice back with the card attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using UnityEngine;

class EnchantSkillSelectionPanelController : MonoBehaviour
{
    [SerializeField]
    OperateSkillSelectionPanelView view;
    [SerializeField]
    ConfirmSkillEnchantController confirmPanel;
    [SerializeField]
    GameObject enchantSkillSelectionColumnPrefab;
    /// <summary>
    /// Row y is 68.5 minus 45.5 per index, giving 68.5, 23, -22.5 and -68 for rows 0 to 3.
    /// </summary>
    const float columnOffsetY = -45.5f;
    static readonly Vector3 firstColumnPosition = new Vector3(0, 68.5f, -1);

    List<EnchantSkillSelectionColumnController> columns = new List<EnchantSkillSelectionColumnController>();

    public void Initialize(CardCharacter card, Action<CardCharacter, int> skillEnchant)
    {
        view.Initialize(TermDefinition.Instance.SelectEnchantSkill);
        // Rows are created only on the first call and reused afterwards, so later calls only
        // refill them.
        if (this.columns.Count == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                this.columns.Add(CreateColumn(i));
            }
        }
        List<Skill> skills = card.Skill;
        columns.ForEach(delegate(EnchantSkillSelectionColumnController column, int index)
        {
            // Slots past the card's skill count get null and show as empty; skills beyond the
            // fourth are not listed.
            Skill skill = (index >= skills.Count) ? null : skills[index];
            column.Initialize(skill, confirmPanel, delegate (int skillId) {
                // The row supplies only the skill id, and the card is added here.
                skillEnchant(card, skillId);
            });
            column.Open();
        });
    }

    private EnchantSkillSelectionColumnController CreateColumn(int index)
    {
        var go = Utility.InstantiateGetComponent<EnchantSkillSelectionColumnController>(base.gameObject, enchantSkillSelectionColumnPrefab);
        float y = firstColumnPosition.y + columnOffsetY * (float) index;
        go.transform.localPosition = VecUtility.SetY(firstColumnPosition, y);
        return go;
    }

    public void Open()
    {
        view.Open();
    }

    public void Close()
    {
        view.Close();
    }
}
