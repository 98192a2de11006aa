/*
 * Confirm dialog that compares a skill before and after an operation and offers accept and close
 * actions. Initialize sets the texts and wires the buttons to the caller's callbacks.
 * SetSkillDetail fills both detail panes and picks one of two fixed layouts, depending on whether
 * any enchant text applies. Open and Close bring the panel in and dismiss it through the panel
 * manager.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using UnityEngine;
using EZGUI;

class ConfirmSkillOperationView : MonoBehaviour
{
    [SerializeField]
    GameObject afterSkill;
    [SerializeField]
    GameObject beforeSkill;
    [SerializeField]
    SpriteText topText;
    [SerializeField]
    SkillDetailInfoView beforeSkillDetail;
    [SerializeField]
    SkillDetailInfoView afterSkillDetail;
    [SerializeField]
    CommonPanelBackground panelBackground;
    [SerializeField]
    GameObject buttons;
    [SerializeField]
    UIButton acceptButton;
    [SerializeField]
    UIButton closeButton;
    [SerializeField]
    UIPanelManager uiPanelManager;
    [SerializeField]
    UISlicedSprite skillDetailsBackground;
    [SerializeField]
    SpriteText beforeText;
    [SerializeField]
    SpriteText afterText;
    /// <summary>
    /// The enchant layout grows by 26 over the plain one: panel 304 to 330 and details background
    /// 196 to 222, with the top text and before pane raised 13 and the buttons lowered 13; the
    /// after pane stays at -52 in both.
    /// </summary>
    public const float TopTextYWithoutEnchant = 114.5f;
    public const float TopTextYWithEnchant = 127.5f;
    public const float PanelBackgroundHeightWithoutEnchant = 304f;
    public const float PanelBackgroundHeightWithEnchant = 330f;
    public const float SkillDetailsBackgroundHeightWithoutEnchant = 196f;
    public const float SkillDetailsBackgroundHeightWithEnchant = 222f;
    public const float BeforeSkillYWithoutEnchant = 45f;
    public const float BeforeSkillYWithEnchant = 58f;
    public const float AfterSkillYWithoutEnchant = -52f;
    public const float AfterSkillYWithEnchant = -52f;
    public const float ButtonsYWithoutEnchant = -117f;
    public const float ButtonsYWithEnchant = -130f;

    public void Initialize(string header, string acceptButtonText, string afterOperateSkillLabel, Action acceptFunc, Action onClosed)
    {
        topText.Text = header;
        acceptButton.Text = acceptButtonText;
        acceptButton.SetInputDelegate(delegate(ref POINTER_INFO ptr)
        {
            OnAccepted(ref ptr, acceptFunc);
        });
        closeButton.Text = TermDefinition.Instance.Close;
        // One handler serves both the close button and the panel's X button, so both dismiss the
        // dialog and notify onClosed the same way.
        EZInputDelegate _close = delegate(ref POINTER_INFO ptr)
        {
            OnCloseButton(ref ptr, onClosed);
        };
        closeButton.SetInputDelegate(_close);
        panelBackground.CloseButton.SetInputDelegate(_close);
        beforeText.Text = TermDefinition.Instance.NowSelectedSkill;
        afterText.Text = afterOperateSkillLabel;
    }

    public void SetSkillDetail(Skill before, SkillMaster afterMaster, int afterLevel, int afterExp, int afterSkillMaxLevel, bool afterIsLimitBreak2, string afterEnchantName, string afterEnchantComment)
    {
        // Enchant rows appear when either after string is non-empty or the current skill is
        // already enchanted, so an enchanted skill keeps the rows even with no after enchant.
        bool hasEnchant = !string.IsNullOrEmpty(afterEnchantName) || !string.IsNullOrEmpty(afterEnchantComment) || before.HasEnchanted();
        beforeSkillDetail.SetData(before);
        // The after pane is built from the after master and the given level, exp and cap rather
        // than from the Skill.
        afterSkillDetail.SetData(afterMaster, afterMaster.GetSkillDetailText(afterLevel), afterLevel, afterExp, afterSkillMaxLevel, afterIsLimitBreak2, hasEnchant);
        // Both layout methods set absolute sizes and positions, so repeated calls switch cleanly
        // between the two layouts.
        if (hasEnchant)
        {
            afterSkillDetail.SetEnchantData(afterEnchantName, afterEnchantComment);
            AdjustLayoutWithEnchant();
        }
        else
        {
            AdjustLayoutWithoutEnchant();
        }
        // Each pane adjusts its own contents to the same flag after the dialog-level layout.
        beforeSkillDetail.AdjustLayout(hasEnchant);
        afterSkillDetail.AdjustLayout(hasEnchant);
    }

    void AdjustLayoutWithoutEnchant()
    {
        this.panelBackground.Height = PanelBackgroundHeightWithoutEnchant;
        this.skillDetailsBackground.SetSize(this.skillDetailsBackground.width, SkillDetailsBackgroundHeightWithoutEnchant);
        Transform t = this.topText.transform;
        t.localPosition = VecUtility.SetY(t.localPosition, TopTextYWithoutEnchant);
        Transform t2 = this.beforeSkill.transform;
        t2.localPosition = VecUtility.SetY(t2.localPosition, BeforeSkillYWithoutEnchant);
        Transform t3 = this.afterSkill.transform;
        t3.localPosition = VecUtility.SetY(t3.localPosition, AfterSkillYWithoutEnchant);
        Transform t4 = this.buttons.transform;
        t4.localPosition = VecUtility.SetY(t4.localPosition, ButtonsYWithoutEnchant);
    }

    void AdjustLayoutWithEnchant()
    {
        this.panelBackground.Height = PanelBackgroundHeightWithEnchant;
        this.skillDetailsBackground.SetSize(this.skillDetailsBackground.width, SkillDetailsBackgroundHeightWithEnchant);
        Transform t = this.topText.transform;
        t.localPosition = VecUtility.SetY(t.localPosition, TopTextYWithEnchant);
        Transform t2 = this.beforeSkill.transform;
        t2.localPosition = VecUtility.SetY(t2.localPosition, BeforeSkillYWithEnchant);
        Transform t3 = this.afterSkill.transform;
        t3.localPosition = VecUtility.SetY(t3.localPosition, AfterSkillYWithEnchant);
        Transform t4 = this.buttons.transform;
        t4.localPosition = VecUtility.SetY(t4.localPosition, ButtonsYWithEnchant);
    }

    public void Open()
    {
        // The bistate panel on this same object is the one brought in.
        var v = GetComponent<UIBistateInteractivePanel>();
        this.uiPanelManager.BringIn(v);
    }

    public void Close()
    {
        uiPanelManager.Dismiss();
    }

    void OnAccepted(ref POINTER_INFO ptr, Action func)
    {
        // Only a tap acts and other pointer events are ignored. The dialog is dismissed before the
        // callback runs, and a null callback just closes it.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            this.Close();
            if (func != null)
            {
                func();
            }
        }
    }

    void OnCloseButton(ref POINTER_INFO ptr, Action onClosed)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
            if (onClosed != null)
            {
                onClosed();
            }
        }
    }
}
