/*
 * Lists the user's possessed items. Open sets the texts, wires the back button, hides the no-data
 * label, starts the busy indicator and asks the event interface for data; the controller later
 * calls OnCompleteViewInitialize, which ends the indicator and either builds one row per known
 * coupon id plus an optional enchant-stock row, or shows the no-data caution. RefreshView updates
 * every row built so far, and the back button hides the view and goes back to the previous scene.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class PossessionItemView : NGUIBase
{
	[SerializeField]
	private UILabel title;

	[SerializeField]
	private Prefab possetionItemListItemPrefab;

	[SerializeField]
	private NGUIButton returnButton;

	[SerializeField]
	private UITable table;

	[SerializeField]
	private UIScrollView scrollView;

	[SerializeField]
	private UILabel noDataCautionLabel;

	private IPossessionItemViewEvent eventInterface;

	/// <summary>
	/// Rows built by GeneratePossessionItemList and updated by RefreshView.
	/// </summary>
	private List<PossessionItemListItem> possessionItemList = new List<PossessionItemListItem>();

	public void Open(IPossessionItemViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;
		// Ended in OnCompleteViewInitialize when the data arrives.
		GameModel.Current.IndicatorController.BeginIndicator();
		this.title.text = TermDefinition.Instance.PossessedItem;
		this.returnButton.Text = TermDefinition.Instance.Back;
		this.returnButton.SetOnClickDelegate(new Action<NGUIButton>(this.OnReturnButton));
		this.noDataCautionLabel.text = string.Empty;
        Utility.SetActiveSelf(noDataCautionLabel.gameObject, false);
		eventInterface.OnViewInitialize();
	}

	public void OnCompleteViewInitialize(List<int?> itemIDList, int itemStockKeepEnchantNum)
	{
		GameModel.Current.IndicatorController.EndIndicator();
		// Example: an empty id list with a stock count of 2 still builds a list holding one
		// enchant-stock row; an empty list with 0 shows the caution.
		if (itemIDList.Count > 0 || itemStockKeepEnchantNum > 0)
		{
			this.GeneratePossessionItemList(itemIDList, itemStockKeepEnchantNum);
		}
		else
		{
            Utility.SetActiveSelf(noDataCautionLabel.gameObject, true);
            noDataCautionLabel.text = TermDefinition.Instance.PossessionItemNoDataCautionText;
		}
	}

	private void GeneratePossessionItemList(List<int?> itemIDList, int itemStockKeepEnchantNum)
	{
        // Clears only the references; row objects already under the table are not destroyed here.
        possessionItemList.Clear();
		foreach (int? current in itemIDList)
		{
            CouponMaster couponMaster = GameModel.Current.Master.GetCouponMaster(current.Value);
			// Ids with no coupon master get no row.
			if (couponMaster != null)
			{
				PossessionItemListItem possessionItemListItem = NGUIUtility.CreateUI<PossessionItemListItem>(this.table.gameObject, this.possetionItemListItemPrefab.gameObject);
				// The count shown comes from the user's coupon data at build time, not from the
				// item response.
				int relatedItemNum = GameModel.Current.User.UserCoupon.RelatedItemNum(current.Value);
				if (possessionItemListItem != null)
				{
					possessionItemListItem.SetData(couponMaster, relatedItemNum, this.eventInterface, false);
					this.possessionItemList.Add(possessionItemListItem);
				}
			}
		}
		if (itemStockKeepEnchantNum > 0)
		{
			PossessionItemListItem possessionItemListItem2 = NGUIUtility.CreateUI<PossessionItemListItem>(this.table.gameObject, this.possetionItemListItemPrefab.gameObject);
			// This row uses a coupon master built in place from term texts and an image id;
			// passing true below marks it as enchant stock, so its count stays
			// itemStockKeepEnchantNum.
			CouponMaster couponMaster2 = new CouponMaster(0, 1, "Union", false, TermDefinition.Instance.EnchantSkillStockItemName, TermDefinition.Instance.EnchantStockItemDescription, GameModel.Current.Master.SmallMasters.Data.ItemStockKeepEnchantImageId);
			if (possessionItemListItem2 != null)
			{
				possessionItemListItem2.SetData(couponMaster2, itemStockKeepEnchantNum, this.eventInterface, true);
				this.possessionItemList.Add(possessionItemListItem2);
			}
		}
		// After all rows are added, the table is laid out once and the scroll view reset to its
		// start.
		this.table.Reposition();
		this.scrollView.ResetPosition();
	}

	public void RefreshView()
	{
		foreach (PossessionItemListItem current in this.possessionItemList)
		{
			current.UpdateStatus();
		}
	}

	private void OnReturnButton(NGUIButton button)
	{
		// Hides only this view and then navigates back; the controller's Close is not called on
		// this path.
		this.Close();
		GameModel.Current.SceneChanger.Back();
	}

	public void Close()
	{
        Utility.SetActiveSelf(this.gameObject, false);
	}
}
