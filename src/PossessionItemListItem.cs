/*
 * Shows one row of the possessed-item list. SetData fills labels, icon and buttons from a coupon
 * master and a count, and makes the row taller when the brief text is higher than the base height;
 * UpdateStatus later re-reads the count and expiry from the user model. Rows flagged as enchant
 * stock keep the count and text from SetData and ignore the use button. Button presses go back
 * through the event interface: go-to closes the view and changes scene, use asks for the
 * confirmation of this row's item id.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class PossessionItemListItem : NGUIBase
{
	[SerializeField]
	private UILabel itemName;

	[SerializeField]
	private UILabel itemBrief;

	[SerializeField]
	private UILabel possessionNumLabel;

	[SerializeField]
	private NGUIButton goToSceneButton;

	[SerializeField]
	private NGUIButton useItemButton;

	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private GameObject bottomContents;

	[SerializeField]
	private AssetBundlePresentIconSprite itemIconSprite;

	protected UISprite background;

	/// <summary>
	/// Brief height that fits without enlarging the row; any extra height moves the bottom contents
	/// down and is added to the base background height below.
	/// </summary>
	private int minBasicHeight = 52;
	private int baseBgHeight = 198;
	/// <summary>
	/// Scene name from the coupon master; it gives the screen title for the name label and the
	/// go-to button, and the target of that button.
	/// </summary>
	private string changeSceneName = string.Empty;
	private string itemBriefText = string.Empty;

	private int chargeItemID;

	private int itemNum;

	private int newPosY;

	private IPossessionItemViewEvent eventInterface;

	/// <summary>
	/// When true, UpdateStatus, the expiry line and the use button are skipped, so the row shows
	/// only what SetData set.
	/// </summary>
	private bool isEnchantStockItem;

	/// <summary>
	/// The stored event interface is later called by the go-to button without a null check, so it
	/// must be non-null if that button can be pressed.
	/// </summary>
	public void SetData(CouponMaster master, int relatedItemNum, IPossessionItemViewEvent eventInterface, bool isEnchantStockItem)
	{
		this.eventInterface = eventInterface;
		this.chargeItemID = master.ItemId;
		this.changeSceneName = master.CouponScene;
		this.itemNum = relatedItemNum;
		this.itemBriefText = master.CouponListText;
		this.isEnchantStockItem = isEnchantStockItem;
		string titleTextFromSceneName = Utility.GetTitleTextFromSceneName(this.changeSceneName);
        itemName.text = string.Format(TermDefinition.Instance.PossessionItemNameFormat, master.CouponListTitle, titleTextFromSceneName);
		this.SetPossessionItemNumLabel(relatedItemNum);
		this.SetItemBriefLabel();
		this.itemIconSprite.LoadPresentIconImage(master.CouponImageId, 139);
		this.goToSceneButton.Text = string.Format(TermDefinition.Instance.GoTo, titleTextFromSceneName);
		this.goToSceneButton.SetOnClickDelegate(new Action<NGUIButton>(this.OnGoToSceneButton));
        // Only item 20 sets the go-to button's enabled state here; other items keep the state the
        // prefab gives it.
        if (master.ItemId == 20)
        {
            if (GameModel.Current.User.IsTutorial
                || GameModel.Current.World.IsPreOpenLimitedMode == true
                || GameModel.Current.LoginInfo.IsHistoryMode)
            {
                this.goToSceneButton.Button.isEnabled = false;
            }
            else
            {
                this.goToSceneButton.Button.isEnabled = true;
            }
		}
		// Items not usable from the list hide the use button; its enabled state is set only later
		// by UpdateStatus.
		if (master.CouponListUseFlg)
		{
			this.useItemButton.Text = TermDefinition.Instance.PossessionItemUseButtonText;
			this.useItemButton.SetOnClickDelegate(new Action<NGUIButton>(this.OnUserItemButton));
		}
		else
        {
            Utility.SetActive(useItemButton.gameObject, false);
		}
		this.grid.Reposition();
		// Example: a brief 80 high gives newPosY 28, so the bottom contents go to y -28 and the
		// background to 198 + 28 = 226; a brief 52 high or less leaves the layout unchanged.
		this.newPosY = this.itemBrief.height - this.minBasicHeight;
		if (this.newPosY > 0)
		{
            this.bottomContents.transform.localPosition = new Vector3(0f, (float)(-(float)this.newPosY), 0f);
			// The background is fetched only here, so it stays null on rows that were not
			// enlarged.
			this.background = base.GetComponent<UISprite>();
			this.background.height = this.baseBgHeight + this.newPosY;
		}
	}

	/// <summary>
	/// Called by the view's RefreshView; the count comes from the user's coupon data, and the use
	/// button is enabled only while that count is above zero.
	/// </summary>
	public void UpdateStatus()
	{
		if (this.isEnchantStockItem)
		{
			return;
		}
		this.SetItemBriefLabel();
		int relatedItemNum = GameModel.Current.User.UserCoupon.RelatedItemNum(this.chargeItemID);
		this.SetPossessionItemNumLabel(relatedItemNum);
		this.SetUseItemButtonState(relatedItemNum);
	}

	private void SetPossessionItemNumLabel(int relatedItemNum)
	{
        possessionNumLabel.text = string.Format(TermDefinition.Instance.PossessionItemNumFormat, relatedItemNum);
	}

	private void SetItemBriefLabel()
	{
		if (this.isEnchantStockItem)
		{
			this.itemBrief.text = this.itemBriefText;
			return;
		}
		// Normal rows append an expiry line only for the four bonus items that have a valid date;
		// otherwise an empty line is appended, so the brief always ends with a newline.
		string itemBriefText = this.itemBriefText;
		ChargeItemMaster.ItemId chargeItemId = (ChargeItemMaster.ItemId)this.chargeItemID;
		DateTime? chargeValidDate = GameModel.Current.User.GetChargeValidDate(chargeItemId);
        string text = (!this.IsShowValidateEndDate(chargeItemId) || !chargeValidDate.HasValue) ? string.Empty : "[E495FF]" + TermDefinition.Instance.ChargeItemEndTime + " " + GameModel.Current.ChargeItemPopupController.ParseDate(chargeValidDate.ToString());
        this.itemBrief.text = itemBriefText + "\n" + text;
	}

	private void SetUseItemButtonState(int relatedItemNum)
	{
		// A count of zero or less disables the button both in look and in input.
		if (relatedItemNum <= 0)
		{
			this.useItemButton.Button.state = UIButtonColor.State.Disabled;
			this.useItemButton.Button.isEnabled = false;
		}
		else
		{
			this.useItemButton.Button.state = UIButtonColor.State.Normal;
			this.useItemButton.Button.isEnabled = true;
		}
	}

	private bool IsShowValidateEndDate(ChargeItemMaster.ItemId itemID)
	{
		ChargeItemMaster.ItemId itemId = itemID;
        return itemId == ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT ||
            itemId == ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_LONG ||
            itemId == ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT ||
            itemId == ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_LONG;
	}

	private void OnGoToSceneButton(NGUIButton obj)
	{
		// The view is closed before the scene changes.
		this.eventInterface.OnViewClose();
		GameModel.Current.SceneChanger.Change(this.changeSceneName);
	}

	private void OnUserItemButton(NGUIButton obj)
	{
		// Does nothing without an event interface or for an enchant-stock row.
		if (this.eventInterface != null)
		{
			if (this.isEnchantStockItem)
			{
				return;
			}
			this.eventInterface.OpenUseItemConfirmDialog(this.chargeItemID);
		}
	}
}
