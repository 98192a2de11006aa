/*
 * One CP product tile. SetCpProductItemData creates the purchase button on first use, then fills
 * in the CP amount, the optional bonus balloon and the price text, and stores the product in the
 * button's data. A tap reads the product back from the button and passes it to the controller's
 * PurchaseCp. UpdateEnableState enables the button from the view helper's age and purchase-amount
 * check. Init must run first, because it creates the view helper that the other methods use.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class PurchaseAnywhereCPItemView : MonoBehaviour
{
	[SerializeField]
	private GameObject purchaseButtonPrefab;

	[SerializeField]
	private SpriteText chargePoint;

	[SerializeField]
	private GameObject bonus;

	[SerializeField]
	private EZGUI.UISlicedSprite bonusSprite;

	[SerializeField]
	private GameObject balloonTip;

	private PurchaseAnywhereController controller;

	private PurchaseAnywhereViewHelper viewHelper;

	private CommonUIButton purchaseItemButton;

	private float minBalloonWidth = 53f;

	public void Init(PurchaseAnywhereController controller)
	{
		this.controller = controller;
		viewHelper = new PurchaseAnywhereViewHelper();
	}

	public void UpdateEnableState(double totalPurchaseAmount, int age)
	{
		purchaseItemButton.controlIsEnabled = viewHelper.CheckAvaliableForPurchase(totalPurchaseAmount, age);
	}

	public void CreatePurchaseItemButton()
	{
		GameObject gameObject = Utility.Instantiate(base.gameObject, purchaseButtonPrefab);
		gameObject.transform.localPosition = new Vector3(0f, -10f, -2f);
		purchaseItemButton = gameObject.GetComponent<CommonUIButton>();
		purchaseItemButton.SetSize(82f, 42f);
	}

	public void SetCpProductItemData(CpProductMaster cpProduct)
	{
		// The button is created once; later calls with another product reuse it and replace only
		// its data and text.
		if (purchaseItemButton == null)
		{
			CreatePurchaseItemButton();
		}
		SetCpProductItemDataInternal(cpProduct);
	}

	private void SetCpProductItemDataInternal(CpProductMaster cpProduct)
	{
		SetCpProductData(cpProduct);
		SetCpProductTextData();
		purchaseItemButton.data = cpProduct;
		purchaseItemButton.SetInputDelegate(OnPurchaseButton);
	}

	public void SetCpProductData(CpProductMaster productData)
	{
		// The price is stored in the view helper here, and SetCpProductTextData reads it back
		// through GetPriceText.
		viewHelper.UpdatePrice(productData.Price);
		chargePoint.Text = "[#FFBE00]" + productData.Cp + TermDefinition.Instance.CP;
		if (!string.IsNullOrEmpty(productData.BonusPointMessage))
		{
			Utility.SetActiveRecursively(bonus, true);
			SpriteText componentInChildren = bonus.GetComponentInChildren<SpriteText>();
			componentInChildren.Text = "[#24162A]" + productData.BonusPointMessage;
			bonusSprite.width = GetBonusBalloonWidth(componentInChildren);
			Vector3 localPosition = bonus.transform.localPosition;
			bonus.transform.localPosition = GetBonusLocalPosition(localPosition, bonusSprite.width);
		}
		else
		{
			Utility.SetActiveRecursively(bonus, false);
		}
	}

	private float GetBonusBalloonWidth(SpriteText bonusLabel)
	{
		float num = 10f;
		// Adds a margin of 10 to the text width, with minBalloonWidth as the floor. Text 30 wide
		// gives 53, and text 70 wide gives 80.
		return Math.Max(bonusLabel.TotalWidth + num, minBalloonWidth);
	}

	private Vector3 GetBonusLocalPosition(Vector3 oldPos, float bonusSpriteWidth)
	{
		// Moves the balloon left by half of its excess over the minimum width, so a width of 80
		// shifts x by -13.5. The shift is applied to the current position.
		if (minBalloonWidth > bonusSpriteWidth)
		{
			return oldPos;
		}
		Vector3 zero = Vector3.zero;
		float num = minBalloonWidth - bonusSpriteWidth;
		zero.x = num * 0.5f;
		return oldPos + zero;
	}

	public void SetCpProductTextData()
	{
		string priceText = viewHelper.GetPriceText();
		purchaseItemButton.Text = TermDefinition.Instance.MoneySymbol + priceText;
	}

	private void OnPurchaseButton(ref POINTER_INFO ptr)
	{
		// Only tap events trigger a purchase. The product comes from the tapped button's Data,
		// which SetCpProductItemDataInternal set.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			EZGUI.UIButton uIButton = ptr.targetObj as EZGUI.UIButton;
			if (uIButton != null)
			{
				CpProductMaster product = uIButton.Data as CpProductMaster;
				controller.PurchaseCp(product);
			}
		}
	}
}
