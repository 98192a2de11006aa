/*
 * Sets up one row of the enchant skill list: the skill name and level, tinted when already
 * enchanted, and a button that opens the enchant confirm dialog for that skill.
 */
using System;
using Solleren.TSS.RPC;
using UnityEngine;

class EnchantSkillSelectionColumnController : MonoBehaviour
{
    [SerializeField]
    OperateSkillSelectionColumnView view;
    ConfirmSkillEnchantController confirmPanel;

    public void Initialize(Skill skill, ConfirmSkillEnchantController confirmPanel, Action<int> skillEnchant)
    {
        this.confirmPanel = confirmPanel;
        string skillText;
        bool isSelectable;
        if (skill != null)
        {
            SkillMaster masterBefore = skill.GetSkillMaster();
            skillText = (skill.HasEnchanted() ? "[#FF3C3C]" : string.Empty) + string.Format(TermDefinition.Instance.SkillText, masterBefore.SkillName, skill.SkillLevel);
            isSelectable = skill.IsEnchantable();
        }
        else
        {
            // An empty slot shows the nothing term and cannot be selected.
            skillText = TermDefinition.Instance.Nothing;
            isSelectable = false;
        }
        view.Initialize(skillText, TermDefinition.Instance.Enchant, isSelectable, delegate {
            // The confirm panel is brought in first and then filled for this skill.
            confirmPanel.Open();
            confirmPanel.Initialize(skill, skillEnchant);
        });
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
