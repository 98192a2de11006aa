/*
 * A button that calls the controller's PurchaseExpandCardHolder with the card count, quantity and
 * self-expand flag stored by Initialize; a tap before Initialize, or with a null controller, does
 * nothing.
 */
using UnityEngine;
using EZGUI;

public class ExtendCardPrefab : MonoBehaviour
{

	[SerializeField]
	private UIButton extendButton;

	private ExtendCardController controller;

	private int receiveCardNum;
	private int quantity;
	private bool isSelfCardExpand;

	void Start () {
		extendButton.Text = TermDefinition.Instance.CardHolderLimitDialogExtend;
		extendButton.SetInputDelegate(OnExtendButton);
	}

	public void Initialize(ExtendCardController controller, int receiveCardNum = 1, int quantity = 1
		, bool isSelfCardExpand = false)
	{
		this.controller = controller;

		this.receiveCardNum = receiveCardNum;
		this.quantity = quantity;
		this.isSelfCardExpand = isSelfCardExpand;
		// Keeps the prefab's own local x and z but fixes the button's local y at -55.
		this.extendButton.transform.localPosition = new Vector3(this.transform.localPosition.x, -55, this.transform.localPosition.z);
	}

	private void OnExtendButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.controller != null) {
			this.controller.PurchaseExpandCardHolder(receiveCardNum, quantity, isSelfCardExpand);
		}
	}
}
