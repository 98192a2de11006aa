/*
 * Fills a skill panel's text labels from a skill master and per-card skill values, and can wire a
 * button to the skill. Every SetData overload ends in the seven-argument one. It first blanks all
 * child SpriteText labels through SetEmptyParams, then writes fresh values in SetTextParams, so
 * nothing from a previous skill lingers. Subclasses override the virtual SetEmptyParams and
 * SetButtonHide to add layout and button behaviour. SetButtonDelegate belongs after SetData,
 * because clearing hides the button again.
 */
using System;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;
using Term = Solleren.TSS.Models.Terms;

public class SkillDetail : MonoBehaviour
{
    /// <summary>
    /// Every serialized label except skillName is null-checked before use, so a prefab may leave it
    /// unassigned; skillName and background have no such check.
    /// </summary>
    [SerializeField]
    protected SpriteText skillName;

    [SerializeField]
    protected SpriteText mpLabel;

    [SerializeField]
    protected SpriteText mp;

    [SerializeField]
    protected SpriteText expLabel;

    [SerializeField]
    protected SpriteText exp;

    [SerializeField]
    protected SpriteText skillLimitBreak2;

    [SerializeField]
    protected SpriteText comment;

    [SerializeField]
    protected UIButton button;

    [SerializeField]
    protected UISlicedSprite background;

    [SerializeField]
    protected SpriteText limitOfAffectable;

    /// <summary>
    /// An index past the card's skill list is a valid empty slot, not an error: the panel is
    /// blanked and the name shows the "nothing" term. For example, with two skills, index 2 takes
    /// the else branch.
    /// </summary>
    public virtual void SetData(
        CardModelBase cardModel,
        int index,
        CardMasterPair pair)
    {
        if (index < pair.Card.Skill.Count)
        {
            Skill skill = pair.Card.Skill[index];
            SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(skill.SkillId);
            // Uses the card's own stored max level and limit-break flag instead of deriving them
            // from the master, as the five-argument overload does.
            this.SetData(
                skillMaster,
                pair.Card.GetSkillDetailText(index),
                skill.SkillLevel,
                skill.SkillExp,
                skill.SkillMaxLevel,
                skill.IsLimitBreak2(),
                skill.HasEnchanted());
        }
        else
        {
            SetEmptyParams();
            skillName.Text = TermDefinition.Instance.Nothing;
        }
    }

    /// <summary>
    /// 最大レベルと限界突破2はマスタのそのレベルの値を表示する
    /// </summary>
    public void SetData(
        SkillMaster skillMaster,
        string skillDetailText,
        int skillLevel,
        int? skillExp,
        bool hasEnchanted)
    {
        // For example, a skill at level 5 shows the master's max level and limit-break state
        // defined for level 5, not values stored on a particular card.
        SetData(skillMaster, skillDetailText, skillLevel, skillExp,
            skillMaster.GetLimitMaxLevel(skillLevel), skillMaster.IsLimitBreak2(skillLevel), hasEnchanted);
    }

    public void SetData(
        SkillMaster skillMaster,
        string skillDetailText,
        int skillLevel,
        int? skillExp,
        int skillMaxLevel,
        bool isSkillLimitBreak2,
        bool hasEnchanted)
    {
        // Clearing first matters because SetTextParams leaves some labels unwritten, such as
        // skillLimitBreak2 when skillExp is null. Without it, those labels would keep text from
        // the previously shown skill.
        this.SetEmptyParams();
        this.SetTextParams(
            skillMaster,
            skillDetailText,
            skillLevel,
            skillExp,
            skillMaxLevel,
            isSkillLimitBreak2,
            hasEnchanted);
    }

    /// <summary>
    /// The panel changes only when both the button and the callback exist; otherwise it stays as it
    /// was. The lambda adapts EZGUI's ref-parameter input delegate to a plain Action. The skill is
    /// stored in button.data so handlers can read which skill was pressed.
    /// </summary>
    public void SetButtonDelegate(string buttonText, Skill skill, Action<POINTER_INFO> buttonCallBack)
    {
        if (this.button != null && buttonCallBack != null)
        {
            this.button.Text = buttonText;
            this.button.SetInputDelegate((ref POINTER_INFO ptr) => buttonCallBack(ptr));
            this.button.data = skill;
            this.SetButtonHide(false);
        }
    }

    public virtual void SetButtonHide(bool hidesButton)
    {
        this.button.Hide(hidesButton);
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
        // An enchanted skill's name gets a colour tag prefix. The result reads like "Fire Lv3" for
        // SkillName "Fire" at level 3.
        this.skillName.Text = (hasEnchanted ? "[#FF3C3C]" : string.Empty) + skillMaster.SkillName + " Lv" + skillLevel;
        if (this.mpLabel != null)
        {
            this.mpLabel.Text = TermDefinition.Instance.Consumption + TermDefinition.Instance.MP;
        }

        if (this.mp != null)
        {
            this.mp.Text = skillMaster.GetMp(skillLevel).ToString();
        }

        if (this.expLabel != null && this.exp != null)
        {
            // A null skillExp means the caller has no experience to show, so both experience
            // labels are blanked. The limit-break label is only written inside this branch.
            if (skillExp != null)
            {
                var nextExp = skillMaster.GetNextExp(skillLevel, skillExp.Value, skillMaxLevel);
                // GetNextExp returning 0 is taken as "no more levels", so the max-level term
                // replaces the remaining-exp figure.
                if (nextExp == 0)
                {
                    this.expLabel.Text = "[#E495FF]" + TermDefinition.Instance.IsLevelMax;
                    this.exp.Text = string.Empty;
                }
                else
                {
                    this.expLabel.Text = TermDefinition.Instance.ToNextLevel;
                    this.exp.Text = string.Format(TermDefinition.Instance.EXP, nextExp);
                }
                if (this.skillLimitBreak2 != null)
                {
                    if (isSkillLimitBreak2)
                    {
                        this.skillLimitBreak2.Text = "[#FF3C3C]" + TermDefinition.Instance.SkillLimitBreak2;
                    }
                    else
                    {
                        this.skillLimitBreak2.Text = string.Empty;
                    }
                }
            }
            else
            {
                this.expLabel.Text = string.Empty;
                this.exp.Text = string.Empty;
            }
        }

        if (this.limitOfAffectable != null)
        {

            // LimitOfAffectable is nullable in the master; when it is absent the label is blanked
            // rather than formatted.
            if (skillMaster.LimitOfAffectable != null)
            {
                this.limitOfAffectable.Text = string.Format(TermDefinition.Instance.LimitOfAffectable, skillMaster.LimitOfAffectable.Value);
            }
            else
            {
                this.limitOfAffectable.Text = string.Empty;
            }
        }

        if (this.comment != null)
        {
            this.comment.Text = skillDetailText;
        }
    }

    /// <summary>
    /// GetComponentsInChildren clears every SpriteText under this object, including labels without
    /// a field here. The button is then hidden through the virtual SetButtonHide so subclasses can
    /// choose how to hide it.
    /// </summary>
    protected virtual void SetEmptyParams()
    {
        foreach (var label in this.GetComponentsInChildren<SpriteText>())
        {
            label.Text = string.Empty;
        }

        if (this.button != null)
        {
            this.SetButtonHide(true);
        }
    }
}
