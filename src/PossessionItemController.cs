/*
 * Runs the possessed-item screen: Start adjusts the screen, opens the list view with this
 * controller as its event handler, then reports that the scene change is ready. The view calls
 * back into OnViewInitialize, which requests the user's possessed items asynchronously and, once
 * the request succeeds, hands the coupon id list and enchant-stock count back to the view. Using
 * an item goes by coupon id either to a cost-up dialog or to a purchase confirmation, and both
 * paths refresh the view's rows after success. The view and dialog are hidden on Close and
 * destroyed with this component.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class PossessionItemController : MonoBehaviour, IPossessionItemViewEvent
{

	/// <summary>
	/// Instantiated under the NGUI root on the first Initialize and reused afterwards.
	/// </summary>
	[SerializeField]
	private Prefab possessionItemViewPrefab;

	private PossessionItemView possessionItemView;

	[SerializeField]
	private Prefab costUpDialogWindowPrefab;

	/// <summary>
	/// Created the first time a cost-up item is used, then kept and reused for later uses.
	/// </summary>
	private CostUpDialogWindow costUpDialogWindow;

	private void Start()
	{
		GameModel.Current.SceneChanger.AdjustScreen();
		// Runs before NotifyThatSceneChangeIsReady, so the view is already open and its item
		// request started when the scene is reported ready.
		this.Initialize();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	public void Initialize()
	{
		// Calling Initialize again reopens the existing view instead of creating a second
		// instance.
		if (this.possessionItemView == null)
		{
			this.possessionItemView = NGUIRoot.InstantiateGetComponent<PossessionItemView>(this.possessionItemViewPrefab.gameObject);
		}
		this.possessionItemView.Open(this);
	}

	/// <summary>
	/// Only deactivates the objects; the references are kept so Initialize or a later cost-up use
	/// can show the same instances again.
	/// </summary>
	private void Close()
	{
		if (this.possessionItemView != null)
		{
            Utility.SetActiveSelf(this.possessionItemView.gameObject, false);
		}
		if (this.costUpDialogWindow != null)
		{
            Utility.SetActiveSelf(this.costUpDialogWindow.gameObject, false);
		}
	}

	/// <summary>
	/// Destroys the view and dialog this controller instantiated and clears the references.
	/// </summary>
	private void OnDestroy()
	{
		if (this.possessionItemView != null)
		{
			UnityEngine.Object.Destroy(this.possessionItemView.gameObject);
			this.possessionItemView = null;
		}
		if (this.costUpDialogWindow != null)
		{
			UnityEngine.Object.Destroy(this.costUpDialogWindow.gameObject);
			this.costUpDialogWindow = null;
		}
	}

	/// <summary>
	/// Returns true at once; the data arrives later in the completion callback, and on error that
	/// callback does nothing, so the view gets no rows.
	/// </summary>
	public bool OnViewInitialize()
	{
		int userId = GameModel.Current.User.SimpleUser.UserId;
        var task = GameModel.Current.PossessionItem.GetPossessionItemAsync(userId);
        task.OnComplete(t =>
		{
			if (t.Error == null)
			{
                OnCompleteViewInitialize(t.Result.CouponItemIdList, t.Result.ItemStockKeepEnchantNum);
			}
		});
		return true;
	}

	public bool OnViewClose()
	{
		this.OnCompleteViewClose();
		this.Close();
		return true;
	}

    /// <summary>
    /// Relies on possessionItemView having been set by Initialize.
    /// </summary>
    public void OnCompleteViewInitialize(List<int?> couponItemIdList, int itemStockKeepEnchantNum)
	{
        this.possessionItemView.OnCompleteViewInitialize(couponItemIdList, itemStockKeepEnchantNum);
	}

	public void OnCompleteViewClose()
	{
		this.possessionItemView.Close();
	}

	public void OpenUseItemConfirmDialog(int itemID)
	{
		// The same id is looked up in both the coupon and charge masters; the charge master is
		// passed on, but the switch below reads only the coupon's ItemId.
		CouponMaster couponMaster = GameModel.Current.Master.GetCouponMaster(itemID);
        var chargeItemId = (ChargeItemMaster.ItemId)itemID;
		ChargeItemMaster chargeMaster = GameModel.Current.Master.GetChargeMaster(chargeItemId);
		this.InternalOpenUseItemConfirmDialog(couponMaster, chargeMaster);
	}

	private void InternalOpenUseItemConfirmDialog(CouponMaster couponMaster, ChargeItemMaster chargeMaster)
	{
		// Only ids 18, 19 and 3 to 6 lead to an action; any other id does nothing.
		switch (couponMaster.ItemId)
		{
		case 18:
		case 19:
			if (this.costUpDialogWindow == null)
			{
				this.costUpDialogWindow = EZGUIOverlayCamera.InstantiateGetComponent<CostUpDialogWindow>(this.costUpDialogWindowPrefab.gameObject, true);
				Transform transform = this.costUpDialogWindow.transform;
				// Keeps the dialog's x and y and sets only its local z to -0.5.
				transform.localPosition = VecUtility.SetZ(transform.localPosition, -0.5f);
			}
			// The limit is a double and is truncated to int for the dialog.
			double costLimit = GameModel.Current.WorldMap.Village.CurrentVillage.CardCostLimit;
			// The first callback hides the dialog; the second ignores the new limit it receives
			// and refreshes every row.
			this.costUpDialogWindow.SetDialogData((int)costLimit, true, delegate()
			{
                Utility.SetActiveSelf(this.costUpDialogWindow.gameObject, false);
			}, delegate(int newCostLimit)
			{
				this.possessionItemView.RefreshView();
			});
			break;
		case 3:
		case 4:
		case 5:
		case 6:
			// The purchase starts only from the popup's confirm callback.
			GameModel.Current.ChargeItemPopupController.ShopConfirmPurchasePopup(couponMaster.ItemId, delegate
			{
				this.PurchaseChargeItem(couponMaster.ItemId);
			});
			break;
		}
	}

	private void PurchaseChargeItem(int itemID)
	{
		GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.CpCharger.PurchaseChargeItem(itemID).OnComplete(delegate(Task<PurchaseChargeItemResponse> res)
		{
			// Ends the indicator begun above before the error check, so it ends on both success
			// and failure.
			GameModel.Current.IndicatorController.EndIndicator();
			if (res.Error != null)
			{
				return;
			}
			PurchaseChargeItemResponse result = res.Result;
			// After a successful purchase the rows are refreshed, the current dialog is closed and
			// the server's result message is shown.
			this.possessionItemView.RefreshView();
			GameModel.Current.CloseDialog();
			GameModel.Current.Dialog.ShowCloseDialog(null, result.Message, null);
		});
	}
}
