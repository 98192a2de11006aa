/*
 * Drives the dialog that compares a card's current skill with the skill it will have after arousal
 * revolution, and lets the player confirm or close. Awake sets the texts and wires the tap
 * handlers once. Show then activates the window, fills both skill panels, stores the confirm
 * callback, places the buttons, and picks one of two layouts depending on whether the current
 * skill is enchanted. Hide deactivates the window and drops the callback. The flag set by Show
 * decides whether the close button hides the window or runs the same callback as the confirm
 * button.
 */
using System;
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

public class ArousalSkillRevolutionWindow : MonoBehaviour
{
    /// <summary>
    /// The enchanted layout moves the description, the before-skill panel and the buttons by 13
    /// (for example 115 to 128, and -117 to -130) and makes both backgrounds 26 taller (304 to 330,
    /// and 196 to 222); the after-skill panel stays at -52 in both layouts.
    /// </summary>
    public const float DescriptionYWithoutEnchant             = 115f;
    public const float DescriptionYWithEnchant                = 128f;
    public const float PanelBackgroundHeightWithoutEnchant    = 304f;
    public const float PanelBackgroundHeightWithEnchant       = 330f;
    public const float SkillDetailsBackgroundHeightWithoutEnchant = 196f;
    public const float SkillDetailsBackgroundHeightWithEnchant    = 222f;
    public const float BeforeSkillYWithoutEnchant             = 45f;
    public const float BeforeSkillYWithEnchant                = 58f;
    public const float AfterSkillYWithoutEnchant              = -52f;
    public const float AfterSkillYWithEnchant                 = -52f;
    public const float ButtonsYWithoutEnchant                 = -117f;
    public const float ButtonsYWithEnchant                    = -130f;

    [SerializeField]
    private GameObject afterSkill;

    [SerializeField]
    private GameObject beforeSkill;

    [SerializeField]
    private SkillDetailInfoView afterSkillDetail;

    [SerializeField]
    private SkillDetailInfoView beforeSkillDetail;

    [SerializeField]
    private SpriteText afterSkillLabel;

    [SerializeField]
    private SpriteText beforeSkillLabel;

    [SerializeField]
    private SpriteText description;

    [SerializeField]
    private GameObject buttons;

    [SerializeField]
    private UIButton execButton;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private CommonPanelBackground panelBackground;

    [SerializeField]
    private UISlicedSprite skillDetailsBackground;

    /// <summary>
    /// Set by Show and cleared by Hide; both tap handlers check it for null before calling it.
    /// </summary>
    private Action execCallback;

    /// <summary>
    /// Holds Show's showUnionBtn argument. When true, both buttons are shown and close hides the
    /// window; when false, the confirm button is hidden and the lone close button runs execCallback
    /// instead.
    /// </summary>
    private bool isShowCloseButton;

    /// <summary>
    /// Applies the WithEnchant constants; Show calls it last, after both skill panels are filled.
    /// </summary>
    private void AdjustLayoutWithEnchant()
    {
        this.panelBackground.Height = PanelBackgroundHeightWithEnchant;
        this.skillDetailsBackground.SetSize(this.skillDetailsBackground.width, SkillDetailsBackgroundHeightWithEnchant);
        Transform transform = this.description.transform;
        transform.localPosition = VecUtility.SetY(transform.localPosition, DescriptionYWithEnchant);
        Transform transform2 = this.beforeSkill.transform;
        transform2.localPosition = VecUtility.SetY(transform2.localPosition, BeforeSkillYWithEnchant);
        Transform transform3 = this.afterSkill.transform;
        transform3.localPosition = VecUtility.SetY(transform3.localPosition, AfterSkillYWithEnchant);
        Transform transform4 = this.buttons.transform;
        transform4.localPosition = VecUtility.SetY(transform4.localPosition, ButtonsYWithEnchant);
    }

    /// <summary>
    /// Mirror of AdjustLayoutWithEnchant using the WithoutEnchant constants, so a window reused for
    /// an unenchanted skill goes back to the shorter layout.
    /// </summary>
    private void AdjustLayoutWithoutEnchant()
    {
        this.panelBackground.Height = PanelBackgroundHeightWithoutEnchant;
        this.skillDetailsBackground.SetSize(this.skillDetailsBackground.width, SkillDetailsBackgroundHeightWithoutEnchant);
        Transform transform = this.description.transform;
        transform.localPosition = VecUtility.SetY(transform.localPosition, DescriptionYWithoutEnchant);
        Transform transform2 = this.beforeSkill.transform;
        transform2.localPosition = VecUtility.SetY(transform2.localPosition, BeforeSkillYWithoutEnchant);
        Transform transform3 = this.afterSkill.transform;
        transform3.localPosition = VecUtility.SetY(transform3.localPosition, AfterSkillYWithoutEnchant);
        Transform transform4 = this.buttons.transform;
        transform4.localPosition = VecUtility.SetY(transform4.localPosition, ButtonsYWithoutEnchant);
    }

    private void Awake()
    {
        this.execButton.Text = TermDefinition.Instance.Union;
        this.execButton.SetInputDelegate(new EZInputDelegate(this.OnTapExecButton));
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.closeButton.SetInputDelegate(new EZInputDelegate(this.OnTapCloseButton));
        // The panel background's own close button shares the close handler, so it follows the same
        // isShowCloseButton rule.
        this.panelBackground.CloseButton.SetInputDelegate(new EZInputDelegate(this.OnTapCloseButton));
        // Builds two colour-tagged lines: the general description, then a second line whose format
        // argument is the default maximum skill level from the master data.
        this.description.Text = $"[#24162A]{TermDefinition.Instance.ArousalRevolutionDialogDescription}\n[#FF3C3C]{String.Format(TermDefinition.Instance.ArousalRevolutionDialogSkillLimitBreak2Description, GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel)}";
        this.beforeSkillLabel.Text = TermDefinition.Instance.ArousalRevolutionDialogBeforeSkill;
        this.afterSkillLabel.Text = TermDefinition.Instance.ArousalRevolutionDialogAfterSkill;
    }

    public void Hide()
    {
        Utility.SetActiveRecursively(base.gameObject, false);
        // Clearing the callback means a later Show must pass a new one before either button can
        // act.
        this.execCallback = null;
    }

    private void OnTapCloseButton(ref POINTER_INFO ptr)
    {
        // Only TAP events count; other pointer events on the button are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.isShowCloseButton)
            {
                this.Hide();
            }
            else if (this.execCallback != null)
            {
                this.execCallback();
            }
        }
    }

    private void OnTapExecButton(ref POINTER_INFO ptr)
    {
        if ((ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) && (this.execCallback != null))
        {
            this.execCallback();
        }
    }

    private void SetAfterSkillInfo(Solleren.TSS.RPC.SkillMaster afterSkillMaster, int bonusExp, string enchantNameText, string enchantDetailText)
    {
        // The after skill is always shown at level 1, with the carried-over experience text and
        // the enchant strings passed straight to the detail view.
        var targetLevel = 1;
        string additionText = String.Format(TermDefinition.Instance.ArousalRevolutionDialogAfterSkillBonusExp, bonusExp);
        string content      = afterSkillMaster.GetSkillDetailText(targetLevel);
        this.afterSkillDetail.SetData(afterSkillMaster, content, targetLevel, additionText, enchantNameText, enchantDetailText);
    }

    public void Show(CardMasterPair beforeCardPair, Action callback, bool showUnionBtn)
    {
        Utility.SetActiveRecursively(base.gameObject, true);
        isShowCloseButton = showUnionBtn;
        // Only the first skill of the before card is compared, so the card must have at least one
        // skill.
        Solleren.TSS.RPC.Skill skill = beforeCardPair.Card.Skill[0];
        Solleren.TSS.RPC.SkillEnchantMaster skillEnchantMaster = !skill.HasEnchanted() ? null : skill.GetSkillEnchantMaster();
        this.beforeSkillDetail.SetData(skill);
        // Finds the card this card becomes through its arousal card number, then that card's
        // skill; the arousal number's Value is read without a check.
        Solleren.TSS.RPC.CardCharacterMaster cardMasterById = GameModel.Current.Master.GetCardMaster(beforeCardPair.Master.ArousalCardNumber.Value);
        Solleren.TSS.RPC.SkillMaster skillMaster = GameModel.Current.Master.GetSkillMaster(cardMasterById.SkillId);
        // MaterialExp is indexed from zero by level, so a skill at level 3 reads MaterialExp[2];
        // the level must lie between 1 and the array length.
        int bonusExp = skill.GetSkillMaster().MaterialExp[skill.SkillLevel - 1];
        // The enchant is shown at level 1 on the after skill; with no enchant, both strings are
        // empty.
        string enchantNameText = skillEnchantMaster == null ? String.Empty : skillEnchantMaster.NameWithLevel(1);
        string enchantDetailText = skillEnchantMaster == null ? String.Empty : skillEnchantMaster.Comment(1);
        this.SetAfterSkillInfo(skillMaster, bonusExp, enchantNameText, enchantDetailText);
        execCallback = callback;
        if (!isShowCloseButton)
        {
            Utility.SetActiveRecursively(this.execButton.gameObject, false);
            // With no confirm button, the close button takes its place centred at x 0, using the
            // confirm button's world height and depth; when both buttons show, it sits at x -46
            // instead.
            this.closeButton.transform.position = new Vector3(0f, this.execButton.transform.position.y, this.execButton.transform.position.z);
        }
        else
        {
            this.closeButton.transform.position = new Vector3(-46f, this.execButton.transform.position.y, this.execButton.transform.position.z);
        }
        if (skill.HasEnchanted())
        {
            this.AdjustLayoutWithEnchant();
        }
        else
        {
            this.AdjustLayoutWithoutEnchant();
        }
    }
}
