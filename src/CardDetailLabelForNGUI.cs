/*
 * Shows a card's badge labels (maximum parameters, restricted skill, built-up skill, enchantment)
 * and hides the whole object when none of them applies. SetData only stores the card number,
 * status flag, main skill level, skill list and size flag, and ShowLabel reads those fields, so
 * SetData has to run first. CheckEachLabel compares the stored skills with the card's master
 * record to decide the three skill badges.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class CardDetailLabelForNGUI : MonoBehaviour
{
    [SerializeField] private GameObject maxParamLabelGo;
    [SerializeField] private GameObject skillRestrictedLabelGo;
    [SerializeField] private GameObject skillBuiltUpLabelGo;
    [SerializeField] private GameObject hasEnchantLabelGo;

    [SerializeField] private UILabel maxParamLabelText;
    [SerializeField] private UILabel skillRestrictedLabelText;
    [SerializeField] private UILabel skillBuiltUpLabelText;
    [SerializeField] private UILabel hasEnchantLabelText;

    private int cardNumber;
    private bool isMaximalStatus;
    private List<Skill> skills;
    private int? mainSkillLevel;
    private bool isSmallCard;

    /// <summary>
    /// Fills each label with its localized term; a label not assigned in the Inspector is skipped.
    /// </summary>
    private void Start()
    {
        if(maxParamLabelText != null)
        {
            maxParamLabelText.text = TermDefinition.Instance.ParameterMax;
        }
        if(skillRestrictedLabelText != null)
        {
            skillRestrictedLabelText.text = TermDefinition.Instance.SkillRestricted;
        }
        if(skillBuiltUpLabelText != null)
        {
            skillBuiltUpLabelText.text = TermDefinition.Instance.SkillBuiltUp;
        }
        if(hasEnchantLabelText != null)
        {
            hasEnchantLabelText.text = TermDefinition.Instance.HasEnchant;
        }
    }

    public void SetData(int cardNumber, bool isMaximalStatus, int? skillLevel, List<Skill> skills, bool isSmallCard)
    {
        this.cardNumber = cardNumber;
        this.isMaximalStatus = isMaximalStatus;
        this.mainSkillLevel = skillLevel;
        this.skills = skills;
        this.isSmallCard = isSmallCard;
    }

    /// <summary>
    /// A small card hides everything, whatever flg says. With flg true, each badge object is
    /// switched on only when its condition holds. If all four conditions are false, the root is
    /// switched back off, so an empty panel is never left visible.
    /// </summary>
    public void ShowLabel(bool flg)
    {
        if(this.isSmallCard)
        {
            Utility.SetActiveRecursively(base.gameObject, false);
            return;
        }

        Utility.SetActiveRecursively(base.gameObject, flg);
        if(!flg){return;}

        var isRestricted = false;
        var isBuiltUp = false;
        var hasEnchant = false;
        CheckEachLabel(out isRestricted, out isBuiltUp, out hasEnchant);

        Utility.SetActiveRecursively(this.maxParamLabelGo, this.isMaximalStatus);
        Utility.SetActiveRecursively(this.skillRestrictedLabelGo, isRestricted);
        Utility.SetActiveRecursively(this.skillBuiltUpLabelGo, isBuiltUp);
        Utility.SetActiveRecursively(this.hasEnchantLabelGo, hasEnchant);

        if(!this.isMaximalStatus && !isRestricted && !isBuiltUp && !hasEnchant)
        {
            Utility.SetActiveRecursively(base.gameObject, false);
        }
    }

    /// <summary>
    /// With no skill list, only built-up can be set, and only when both the main skill level and
    /// the master level exist: master level 1 with main level 3 marks the card built up. With
    /// skills, two or more entries mean restricted, any enchanted skill means enchant, and null
    /// entries are skipped.
    /// </summary>
    private void CheckEachLabel(out bool isRestricted, out bool isBuiltUp, out bool hasEnchant)
    {
        isRestricted = false;
        isBuiltUp = false;
        hasEnchant = false;

        var masterData = GameModel.Current.Master.GetCardMaster(this.cardNumber);

        if(this.skills == null || this.skills.Count == 0)
        {
            if (masterData.SkillLevel != null && this.mainSkillLevel != null)
            {
                if (this.mainSkillLevel.Value > masterData.SkillLevel.Value)
                {
                    isBuiltUp = true;
                }
            }
            return;
        }

        if(this.skills.Count >= 2)
        {
            isRestricted = true;
        }
        var num = this.skills.Count;
        for(var i = 0; i < num; ++i)
        {
            var skill = this.skills[i];
            if(skill == null){continue;}
            if(skill.HasEnchanted())
            {
                hasEnchant = true;
            }

            // The first slot counts as built up when it holds the master's own skill above the
            // master level (master level 2, skill level 3 gives built up). A different skill in
            // that slot needs level 2 or more, as does any later slot.
            if(i == 0)
            {
                if(masterData.SkillId == skill.SkillId)
                {
                    if (masterData.SkillLevel != null)
                    {
                        if (masterData.SkillLevel.Value < skill.SkillLevel)
                        {
                            isBuiltUp = true;
                        }
                    }
                }
                else if(skill.SkillLevel >= 2)
                {
                    isBuiltUp = true;
                }
            }
            else if(skill.SkillLevel >= 2)
            {
                isBuiltUp = true;
            }
        }
    }
}
