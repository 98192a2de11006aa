/*
 * Shows the confirmation for adding a material card's skill through a union, with an SP button and
 * an optional CP payment button. SetCardModel must run before SetDialogData, which reads the card
 * model for the material card display and caution text. SetDialogData decides whether CP payment
 * is offered, disabled at the maximum rate, or routed to single or multiple item payment. The CP
 * helpers hide, disable and reposition the labels to match. The SP, CP and close buttons store a
 * ButtonStruct in their data and share OnInput, which runs that struct's callback on tap.
 */
using Solleren.TSS.Extend;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using Solleren.TSS.Constant;
using System;
using System.Collections.Generic;
using UnityEngine;

public class PaymentDialogWindow : MonoBehaviour
{
    [SerializeField]
    private SpriteText Message;

    [SerializeField]
    private SpriteText caution;

    [SerializeField]
    private Transform materialTransform;

    [SerializeField]
    private SpriteText materialCardLabel;

    [SerializeField]
    private SpriteText materialSkillLabel;

    [SerializeField]
    private SpriteText materialSkillName;

    [SerializeField]
    private SpriteText materialSkillDetail;

    [SerializeField]
    private SpriteText materialSkillLimitOfAffectable;

    [SerializeField]
    private SpriteText rateLabel;

    [SerializeField]
    private SpriteText rateSpLabel;

    [SerializeField]
    private SpriteText rateSpValue;

    [SerializeField]
    private SpriteText rateCpLabel;

    [SerializeField]
    private SpriteText rateCpValue;

    [SerializeField]
    private UIButton spButton;

    [SerializeField]
    private UIButton cpButton;

    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private UnionDeckView unionDeckView;

    [SerializeField]
    private GameObject materialCardDetailPrefab;

    /// <summary>
    /// Instance of materialCardDetailPrefab currently shown; replaced on each SetDialogData call.
    /// </summary>
    private GameObject baseCardDisplay;

    private CardModelBase cardModel;

    /// <summary>
    /// Sets the fixed labels once; the per-card texts are set in SetDialogData.
    /// </summary>
    private void Start()
    {
        Message.Text = Constants.DefaultFontColorTag + TermDefinition.Instance.WannaSkillFromUnionFollowingCard;
        materialCardLabel.Text = TermDefinition.Instance.MaterialCard + " [#FF3C3C]" + TermDefinition.Instance.UnionEndCautionLostCard;
        materialSkillLabel.Text = TermDefinition.Instance.Skill;
        rateLabel.Text = Constants.DefaultFontColorTag + TermDefinition.Instance.SkillUnionSuccessRate;
        background.Title = TermDefinition.Instance.SkillAddUnionConfirm;
    }

    public void SetCardModel(CardModelBase cardModel)
    {
        this.cardModel = cardModel;
    }

    private void DestroyCardPrefab()
    {
        if (baseCardDisplay != null)
        {
            UnityEngine.Object.Destroy(baseCardDisplay);
        }
    }

    /// <summary>
    /// Destroys any earlier instance first, so repeated calls leave one card display under
    /// materialTransform.
    /// </summary>
    private void CreateCardPrefab()
    {
        DestroyCardPrefab();
        baseCardDisplay = UnityEngine.Object.Instantiate(materialCardDetailPrefab);
        baseCardDisplay.transform.parent = materialTransform.gameObject.transform;
        baseCardDisplay.transform.localPosition = new Vector3(-121f, -7f, -0.1f);
    }

    /// <summary>
    /// cardModel must already be set. CP payment is offered only when both payment structs are
    /// non-null and selectableCPItems holds at least one item.
    /// </summary>
    public void SetDialogData(int baseCardId, int materialCardId, SkillMaster skillMst, AddableSkillInfo addSkill, List<ChargeItemMaster> selectableCPItems, CommonDialogWindow.ButtonStruct exec, CommonDialogWindow.ButtonStruct simplePayment, CommonDialogWindow.ButtonStruct multiplePayment, CommonDialogWindow.ButtonStruct back)
    {
        UIBistateInteractivePanel panel = GetComponent<UIBistateInteractivePanel>();
        Utility.SetActiveRecursively(panel.gameObject, true);

        //Message
        caution.Text = "[#FF3C3C]";
        // The caution starts as a bare color tag, and the warning is appended only when the
        // material card passes the GeruRare rarity check or the union check.
        if (cardModel.CheckRarity(materialCardId, Rarity.GeruRare) || cardModel.CheckUnion(materialCardId))
        {
            caution.Text += TermDefinition.Instance.UnionRarityLevelWarningMessage + "\n";
        }

        //Material
        CreateCardPrefab();
        CardMasterPair card = cardModel.Cards.GetCardAndMaster(materialCardId);
        baseCardDisplay.GetComponent<CardColumnDetail>().SetData(card.Master.CharacterName, card.Master.RarityDisplay, card.Master.IsHighRarity);

        materialSkillName.Text = skillMst.SkillName;
        materialSkillDetail.Text = skillMst.GetSkillDetailText(1);
        // Left empty when the skill has no limit; otherwise the limit value is formatted into the
        // LimitOfAffectable term.
        materialSkillLimitOfAffectable.Text = !skillMst.LimitOfAffectable.HasValue ? string.Empty : string.Format(TermDefinition.Instance.LimitOfAffectable, skillMst.LimitOfAffectable.Value);

        //SP, CP, 組み込み率
        rateCpLabel.Text = TermDefinition.Instance.UnionAddSkillCPChance2;
        rateSpLabel.Text = TermDefinition.Instance.UnionAddSkillSPChance2;

        //SPメインButton
        string spP = addSkill.Probability.ToString("F1");
        // F1 keeps one decimal, so 42.04 becomes "42.0" before the Percentage format wraps it.
        rateSpValue.Text = string.Format(TermDefinition.Instance.Percentage, spP);
        ButtonInitialize(spButton, exec);

        //CPボタン初期化
        var cpFunctionEnable = simplePayment != null && multiplePayment != null && selectableCPItems.Count > 0;
        // When CP payment is off, this hides the CP button, label and value and moves the SP
        // button to the dialog's x position.
        CPUseFunctionHide(!cpFunctionEnable);

        //CP使用機能が有効か
        if (cpFunctionEnable)
        {
            //組み込み率が100かを調べる
            bool isMaxRate = false;
            // A rate within Utility.NearlyEquals of 100, or above 100, counts as the maximum. The
            // CP button is then disabled and its rate hidden.
            isMaxRate = Utility.NearlyEquals(addSkill.Probability, 100.0) || 100 < addSkill.Probability;

            CPUseFunctionDisable(isMaxRate);

            //複数CP使用機能が有効か
            bool hasMultiCpFunction = selectableCPItems.Count > 1;
            // With two or more CP items the multiple-payment callback is bound, and the CP rate
            // that CPUseFunctionDisable(false) had shown is hidden again.
            if (hasMultiCpFunction)
            {
                ButtonInitialize(cpButton, multiplePayment);
                CPProbabilityHide(true);
            }
            else
            {
                ButtonInitialize(cpButton, simplePayment);

                //組込み率が100でないなら、組込み率の値表示を更新。
                if (!isMaxRate)
                {
                    // With exactly one item, UnionDeckView.GetPaymentProbability supplies the rate
                    // after paying with that item.
                    var rate = unionDeckView.GetPaymentProbability(addSkill.Probability, selectableCPItems[0]);
                    string cpP = rate.ToString("F1");
                    rateCpValue.Text = string.Format(TermDefinition.Instance.Percentage, cpP);
                }
            }
        }

        // Close shares OnInput, so tapping it runs the back struct's callback.
        background.CloseButton.SetInputDelegate(OnInput);
        background.CloseButton.data = back;
        background.CloseButton.Hide(false);
    }

    /// <summary>
    /// ボタンの初期化
    /// </summary>
    private void ButtonInitialize(UIButton button, CommonDialogWindow.ButtonStruct data)
    {
        button.SetInputDelegate(OnInput);
        button.Text = data.Text;
        button.data = data;
    }

    /// <summary>
    /// CP組み込み機能の有効/無効変更
    /// </summary>
    private void CPUseFunctionDisable(bool disables)
    {
        CPProbabilityHide(disables);
        cpButton.controlIsEnabled = !disables;
    }

    /// <summary>
    /// CP使用機能の表示非表示
    /// </summary>
    /// <param name="hides">非表示ならtrue</param>
    private void CPUseFunctionHide(bool hides)
    {
        // Moves the SP button in world space: to the dialog object's x when CP is hidden, or 42
        // units to the right of it when both buttons show. The button's y and z are kept.
        CPProbabilityHide(hides);
        cpButton.Hide(hides);
        Vector3 baseObjectPosition = gameObject.transform.position;
        Vector3 buttonPosition = spButton.gameObject.transform.position;
        if (hides)
        {
            spButton.gameObject.transform.position = new Vector3(baseObjectPosition.x, buttonPosition.y, buttonPosition.z);
        }
        else
        {
            spButton.gameObject.transform.position = new Vector3(baseObjectPosition.x + 42, buttonPosition.y, buttonPosition.z);
        }
    }

    /// <summary>
    /// 組み込み率の表示非表示
    /// </summary>
    /// <param name="hides">非表示ならtrue</param>
    private void CPProbabilityHide(bool hides)
    {
        // Hiding blanks both CP texts and centres the SP rate. Showing restores the CP label and
        // puts CP on the left and SP on the right. The CP value text is not refilled here, so
        // SetDialogData writes it afterwards.
        if (hides)
        {
            rateCpLabel.Text = string.Empty;
            rateCpValue.Text = string.Empty;

            rateSpLabel.transform.localPosition = new Vector3(-58f, .8f, -0.1f);
            rateSpValue.transform.localPosition = new Vector3(52f, .4f, -0.1f);
        }
        else
        {
            rateCpLabel.Text = TermDefinition.Instance.UnionAddSkillCPChance2;
            rateCpLabel.transform.localPosition = new Vector3(-118f, .8f, -0.1f);
            rateCpValue.transform.localPosition = new Vector3(-8f, .4f, -0.1f);

            rateSpLabel.transform.localPosition = new Vector3(8f, .4f, -0.1f);
            rateSpValue.transform.localPosition = new Vector3(118f, .8f, -0.1f);
        }
    }

    private void OnInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Throws InvalidCastException if the tapped button's data is not a ButtonStruct, so
            // every button bound to OnInput needs one stored first.
            CommonDialogWindow.ButtonStruct dt = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
            dt.Func(dt.Data);
        }
    }

    public void SetExecButtonEnable(bool state)
    {
        // Affects only the SP button; the CP button's state is set through CPUseFunctionDisable.
        spButton.controlIsEnabled = state;
    }
}
