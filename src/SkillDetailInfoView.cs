/*
 * Extends the list-item skill panel with a second SetData path for screens that supply
 * pre-formatted text, and an arrow sprite that follows the enchant layout. SetData(Skill) reads
 * every value from the skill itself and adds enchant text only when the skill is enchanted. The
 * layout overrides run the base positioning first, then pin the arrow to one of two fixed heights.
 */
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class SkillDetailInfoView : SkillDetailListItem
{
    public const float ArrowYWithoutEnchant = -53.5f;
    public const float ArrowYWithEnchant = -60f;

    [SerializeField]
    private SimpleSprite arrow;

    /// <summary>
    /// A skill without an enchant keeps the no-enchant layout: base SetData already cleared the
    /// labels, and the overridden SetEmptyParams chose the layout from those empty labels.
    /// </summary>
    public void SetData(Skill skill)
    {
        SetData(
            skill.GetSkillMaster(),
            skill.GetSkillDetailText(skill.SkillLevel),
            skill.SkillLevel,
            skill.SkillExp,
            skill.SkillMaxLevel,
            skill.IsLimitBreak2(),
            skill.HasEnchanted());

        if (skill.HasEnchanted())
        {
            SkillEnchantMaster master = skill.GetSkillEnchantMaster();
            var level = skill.EnchantLevel;
            SetEnchantData(master.NameWithLevel(level), master.Comment(level));
        }
    }

    public void SetData(
        SkillMaster skillMaster,
        string skillDetailText,
        int skillLevel,
        string skillExpText,
        string enchantNameText,
        string enchantDetailText)
    {
        // Enchantment is inferred from the text: either non-empty string counts. That flag tints
        // the skill name.
        var hasEnchanted = !string.IsNullOrEmpty(enchantNameText) || !string.IsNullOrEmpty(enchantDetailText);
        // Passing null for skillExp blanks both experience labels, so the caller's skillExpText
        // can be written into expLabel next without other exp text around it. This line assumes
        // expLabel is assigned in the prefab.
        SetData(
            skillMaster,
            skillDetailText,
            skillLevel,
            null,
            skillMaster.GetLimitMaxLevel(skillLevel),
            skillMaster.IsLimitBreak2(skillLevel),
            hasEnchanted);
        this.expLabel.Text = skillExpText;
        SetEnchantData(enchantNameText, enchantDetailText);
    }

    /// <summary>
    /// Lets a caller force a layout from a flag, unlike the base class's private AdjustLayout,
    /// which decides from what the enchant labels display.
    /// </summary>
    public void AdjustLayout(bool hasEnchanted)
    {
        if (hasEnchanted)
        {
            AdjustLayoutWithEnchant();
        }
        else
        {
            AdjustLayoutWithoutEnchant();
        }
    }

    protected override void AdjustLayoutWithoutEnchant()
    {
        // Base positioning runs first and the arrow moves afterwards. Any of these layout calls,
        // including those made from the base class, reaches the arrow through virtual dispatch.
        base.AdjustLayoutWithoutEnchant();
        if (this.arrow != null)
        {
            var arrowTransform = this.arrow.transform;
            arrowTransform.localPosition = arrowTransform.localPosition.SetY(ArrowYWithoutEnchant);
        }
    }

    protected override void AdjustLayoutWithEnchant()
    {
        base.AdjustLayoutWithEnchant();
        if (this.arrow != null)
        {
            var arrowTransform = this.arrow.transform;
            arrowTransform.localPosition = arrowTransform.localPosition.SetY(ArrowYWithEnchant);
        }
    }
}
