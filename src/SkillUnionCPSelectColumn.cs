/*
 * A row offering one purchasable success-rate boost for a skill union. SetData stores the charge
 * item, shows its price and the resulting success rate, and keeps the purchase callback. A tap on
 * the purchase button hands the stored item back to that callback. Start sets the fixed captions
 * and the input delegate once.
 */
using UnityEngine;
using EZGUI;

public class SkillUnionCPSelectColumn : MonoBehaviour
{
	[SerializeField]
	private SpriteText cpAmountLabel;

    [SerializeField]
    private SpriteText cpAmountNum;

	[SerializeField]
    private SpriteText successRateLabel;

    [SerializeField]
    private SpriteText successRateNum;

	[SerializeField]
    private UIButton purchaseButton;

	private Solleren.TSS.RPC.ChargeItemMaster assignedChargeItem;

	private System.Action<Solleren.TSS.RPC.ChargeItemMaster> onPurchaseButton;

    private void Start()
    {
		successRateLabel.Text = TermDefinition.Instance.SkillUnionSuccessRate;
		cpAmountLabel.Text = TermDefinition.Instance.NecessaryCP;
        purchaseButton.Text = TermDefinition.Instance.UnionPointSelectionPayment;
        purchaseButton.SetInputDelegate(OnPurchaseButtonTap);
    }

    public void SetData(Solleren.TSS.RPC.AddableSkillInfo addsSkill,
		Solleren.TSS.RPC.ChargeItemMaster chargeItem, System.Action<Solleren.TSS.RPC.ChargeItemMaster> onPurchaseButton)
    {
		// The item is kept so the tap handler can report which row was chosen.
		assignedChargeItem = chargeItem;
		cpAmountNum.Text = chargeItem.Price.ToString();
		var addSuccessRate = chargeItem.Value;
		// Value can be null. In that case the rate text is not written and keeps whatever it held
		// before.
		if (addSuccessRate != null)
		{
			// The shown rate is the skill's base probability plus the item's bonus. For example,
			// 40 + 20 gives 60, formatted through the percentage term.
			var successRate = addsSkill.Probability + (double)addSuccessRate;
			successRateNum.Text = string.Format(TermDefinition.Instance.Percentage, successRate);
		}
		this.onPurchaseButton = onPurchaseButton;
    }

    private void OnPurchaseButtonTap(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (onPurchaseButton != null)
                onPurchaseButton(assignedChargeItem);
        }
    }
}
