/*
 * Renders one skill row: the name with its level, MP cost, exp to the next level or a level-max
 * note, a limit-break note, the activation limit, the effect text, optional enchant lines and a
 * detail button. Both SetParams overloads reduce their input to the same values for SetTextParams.
 * One takes an owned skill and the other master data at a given level, and both then call SetSize,
 * which sets the row height and whether the enchant labels show. SetEmptyParams blanks the row for
 * a slot with no skill.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// スキル表示ビュー
/// </summary>
public class CardSkillListColumnViewForNGUI : MonoBehaviour
{
    #region Serialize

    /// <summary>
    /// 詳細ボタン.
    /// </summary>
    [SerializeField]
    private NGUIButton detailButton;

    /// <summary>
    /// スキル名ラベル.
    /// </summary>
    [SerializeField]
    private UILabel skillNameLabel;

    /// <summary>
    /// スキルMPラベル.
    /// </summary>
    [SerializeField]
    private UILabel mpLabel;

    /// <summary>
    /// スキルMPValueラベル.
    /// </summary>
    [SerializeField]
    private UILabel mpValueLabel;

    /// <summary>
    /// 経験値ラベル.
    /// </summary>
    [SerializeField]
    private UILabel expLabel;
    
    /// <summary>
    /// 経験値ラベル（右側）.
    /// </summary>
    [SerializeField]
    private UILabel expValueLabel;

    /// <summary>
    /// 限界突破B-2ラベル.
    /// </summary>
    [SerializeField]
    private UILabel skillLimitBreak2;

    /// <summary>
    /// 発動可能数ラベル.
    /// </summary>
    [SerializeField]
    private UILabel limitLabel;

    /// <summary>
    /// スキル効果.
    /// </summary>
    [SerializeField]
    private UILabel commentLabel;

    /// <summary>
    /// エンチャントラベル.
    /// </summary>
    [SerializeField]
    private UILabel enchantLabel;

    /// <summary>
    /// エンチャント効果ラベル.
    /// </summary>
    [SerializeField]
    private UILabel enchantCommentLabel;

    #endregion //Serialize

    /// <summary>
    /// Exposed so the owning list can attach its click handler; this row itself only toggles the
    /// button's visibility.
    /// </summary>
    public NGUIButton DetailButton { get { return this.detailButton; } }

    /// <summary>
    /// 指定されたスキルでパラメータを設定する.
    /// </summary>
    /// <param name="skill"></param>
    public void SetParams(Solleren.TSS.RPC.Skill skill, bool showDetailButton = false, bool showEnchant = true)
    {
        // An owned skill supplies its real exp and max level, so the exp line shows how much is
        // left until the next level.
        this.SetTextParams(
            skill.GetSkillMaster(),
            skill.GetSkillDetailText(skill.SkillLevel),
            skill.SkillLevel,
            skill.SkillExp,
            skill.SkillMaxLevel,
            skill.IsLimitBreak2(),
            skill.HasEnchanted());
        // Enchant lines appear only when the skill is enchanted and the caller allows them. In
        // that case the row is 200 units tall; otherwise it is 170.
        if (skill.HasEnchanted() && showEnchant)
        {
            this.SetEnchantText(skill);
            this.SetSize(true);
        }
        else
        {
            this.SetSize(false);
        }
        Utility.SetActiveRecursively(this.detailButton.gameObject, showDetailButton);
    }

    /// <summary>
    /// 指定されたスキルでパラメータを設定する.
    /// </summary>
    /// <param name="skill"></param>
    public void SetParams(SkillMaster skillMaster, int? skillLevel, bool showDetailButton = false)
    {
        // A null level is read as level 1 everywhere. The exp passed is the master's total exp for
        // that level, so the exp line comes from master data alone, and enchant is always off.
        this.SetTextParams(
            skillMaster,
            skillMaster.GetSkillDetailText(skillLevel ?? 1),
            skillLevel ?? 1,
            skillMaster.GetTotalExp(skillLevel ?? 1),
            skillMaster.GetLimitMaxLevel(skillLevel ?? 1),
            skillMaster.IsLimitBreak2(skillLevel ?? 1),
            false);
        this.SetSize(false);
        Utility.SetActiveRecursively(this.detailButton.gameObject, showDetailButton);
    }

    private void SetTextParams(
        SkillMaster skillMaster,
        string skillDetailText,
        int skillLevel,
        int? skillExp,
        int skillMaxLevel,
        bool isSkillLimitBreak2,
        bool hasEnchanted)
    {
        // An enchanted skill's name gets a color markup prefix, otherwise it is plain; a level-3
        // skill shows its name followed by " Lv3".
        this.skillNameLabel.text = (hasEnchanted ? "[FF3C3C]" : string.Empty) + skillMaster.SkillName + " Lv" + skillLevel;

        // Each label other than the name is written only when it is assigned, so a row prefab may
        // leave any of them out.
        if (this.mpLabel != null)
        {
            this.mpLabel.text = TermDefinition.Instance.Consumption + TermDefinition.Instance.MP;
        }

        if (this.mpValueLabel != null)
        {
            this.mpValueLabel.text = skillMaster.GetMp(skillLevel).ToString();
        }

        if (this.expLabel != null && this.expValueLabel != null)
        {
            if (skillExp.HasValue)
            {
                var nextExp = skillMaster.GetNextExp(skillLevel, skillExp.Value, skillMaxLevel);
                // A next-exp of 0 is read as the level cap: the value label is cleared and the
                // max-level term is shown instead of an amount.
                if (nextExp == 0)
                {
                    this.expLabel.text = "[E495FF]" + TermDefinition.Instance.IsLevelMax;
                    this.expValueLabel.text = string.Empty;
                }
                else
                {
                    this.expLabel.text = TermDefinition.Instance.ToNextLevel;
                    this.expValueLabel.text = string.Format(TermDefinition.Instance.EXP, nextExp);
                }
                // The limit-break note is written only inside the exp branch; with no exp value it
                // keeps whatever text it had before.
                if (this.skillLimitBreak2 != null)
                {
                    if (isSkillLimitBreak2)
                    {
                        this.skillLimitBreak2.text = "[FF3C3C]" + TermDefinition.Instance.SkillLimitBreak2;
                    }
                    else
                    {
                        this.skillLimitBreak2.text = string.Empty;
                    }
                }
            }
            else
            {
                this.expLabel.text = string.Empty;
                this.expValueLabel.text = string.Empty;
            }
        }

        if (this.limitLabel != null)
        {
            // The activation limit is shown only when the master defines one; a null limit clears
            // the label.
            if (skillMaster.LimitOfAffectable != null)
            {
                this.limitLabel.text = string.Format(TermDefinition.Instance.LimitOfAffectable, skillMaster.LimitOfAffectable.Value);
            }
            else
            {
                this.limitLabel.text = string.Empty;
            }
        }

        if (this.commentLabel != null)
        {
            this.commentLabel.text = skillDetailText;
        }
    }

    /// <summary>
    /// An enchant id of 0 shows the random term with no effect text. Any other id reads the name
    /// and comment from the enchant master at the skill's enchant level. EnchantId is read with
    /// .Value, so it must have a value here.
    /// </summary>
    private void SetEnchantText(Solleren.TSS.RPC.Skill skill)
    {
        if (skill.EnchantId.Value == 0)
        {
            this.enchantLabel.text = "[FF3C3C]" + TermDefinition.Instance.Random;
            this.enchantCommentLabel.text = string.Empty;
            return;
        }

        var master = skill.GetSkillEnchantMaster();
        this.enchantLabel.text = "[FF3C3C]" + master.NameWithLevel(skill.EnchantLevel);
        this.enchantCommentLabel.text = "[FF3C3C]" + master.Comment(skill.EnchantLevel);
    }

    /// <summary>
    /// スキルが存在しない時のパラメータを設定する.
    /// </summary>
    public void SetEmptyParams()
    {
        // Hides the detail button and resets its caption, so a slot refilled later shows the
        // button only if its SetParams asks for it.
        Utility.SetActiveRecursively(this.detailButton.gameObject, false);
        this.detailButton.Text = TermDefinition.Instance.Detail;
        this.skillNameLabel.text = TermDefinition.Instance.Nothing;
        this.mpLabel.text = string.Empty;
        this.mpValueLabel.text = string.Empty;
        this.expLabel.text = string.Empty;
        this.expValueLabel.text = string.Empty;
        this.limitLabel.text = string.Empty;
        this.commentLabel.text = string.Empty;
        this.enchantLabel.text = string.Empty;
        this.enchantCommentLabel.text = string.Empty;
        this.SetSize(false);
    }

    /// <summary>
    /// Size調整.
    /// </summary>
    /// <param name="withEnchant"></param>
    private void SetSize(bool withEnchant)
    {
        // The height is set on this row's UIWidget, which the parent table lays out by. The new
        // size therefore shows only after the owner repositions the table.
        if (withEnchant)
        {
            this.GetComponent<UIWidget>().height = 200;
            this.enchantLabel.gameObject.SetActive(true);
            this.enchantCommentLabel.gameObject.SetActive(true);
        }
        else
        {
            this.GetComponent<UIWidget>().height = 170;
            this.enchantLabel.gameObject.SetActive(false);
            this.enchantCommentLabel.gameObject.SetActive(false);
        }
    }
}
