using System;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// Dialog that raises the deck cost limit with the short or the long cost-up item, paid with CP
/// from the shop or used from the player's items.
/// </summary>
public class CostUpDialogWindow : MonoBehaviour
{
	[SerializeField]
	private SpriteText head01;

	[SerializeField]
	private SpriteText head02;

	[SerializeField]
	private SpriteText head03;

	[SerializeField]
	private SpriteText deckCostText;

	[SerializeField]
	private SpriteText warningText;

	[SerializeField]
	private UIButton shortCostUpButton;

	[SerializeField]
	private UIButton longCostUpButton;

	[SerializeField]
	private UIButton closeButton;

	private int costLimit;

	private bool isUseItem;

	private Action onClose;

	private Action<int> onComplete;

	/// <summary>
	/// ダイアログのデータ設定（表示）
	/// </summary>
	/// <param name="costLimit">現在のデッキコスト上限</param>
	/// <param name="isUseItem">所持アイテムを使うか（false は CP で購入）</param>
	/// <param name="onClose">閉じるとき（null なら自分を隠す）</param>
	/// <param name="onComplete">上限が上がったとき（新しい上限）</param>
	public void SetDialogData(int costLimit, bool isUseItem, Action onClose, Action<int> onComplete)
	{
		this.costLimit = costLimit;
		this.isUseItem = isUseItem;
		this.onClose = onClose;
		this.onComplete = onComplete;

		Utility.SetActiveSelf(base.gameObject, true);

		this.head01.Text = TermDefinition.Instance.CostUpDialogHead01;
		this.head02.Text = TermDefinition.Instance.CostUpDialogHead02;
		this.head03.Text = TermDefinition.Instance.CostUpDialogHead03;
		this.deckCostText.Text = TermDefinition.Instance.CostUpDialogDeckCostText + costLimit;
		this.warningText.Text = TermDefinition.Instance.CostUpDialogWarningText;
		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(this.OnCloseButton);

		this.SetButton(this.shortCostUpButton, 0, ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT);
		this.SetButton(this.longCostUpButton, 1, ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG);
	}

	/// <summary>
	/// With an item a button works only while the player holds its coupon; with CP too little CP
	/// opens the not-enough-CP popup instead of the confirmation.
	/// </summary>
	private void SetButton(UIButton button, int upDeckCostIndex, ChargeItemMaster.ItemId itemId)
	{
		var master = GameModel.Current.Master.GetChargeMaster((int)itemId);
		if (master == null)
		{
			Utility.SetActiveSelf(button.gameObject, false);
			return;
		}
		Utility.SetActiveSelf(button.gameObject, true);
		button.Text = this.isUseItem ? master.ChargeItemName : string.Format("{0}\n{1}{2}", master.ChargeItemName, master.Price, TermDefinition.Instance.CP);
		button.controlIsEnabled = !this.isUseItem || GameModel.Current.User.UserCoupon.HasRelatedTicket(master.ChargeItemId);
		button.SetInputDelegate((ref POINTER_INFO ptr) =>
		{
			if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
			{
				return;
			}
			var game = GameModel.Current;
			if (this.isUseItem)
			{
				game.ShowConfirmDialog(TermDefinition.Instance.CostUpMessage + "\n\n" + string.Format(TermDefinition.Instance.PossessionItemNumFormat, game.User.UserCoupon.RelatedItemNum(master.ChargeItemId)),
					() => this.Purchase(upDeckCostIndex, master.ChargeItemId));
			}
			else if (game.User.UserPoint.Cp < master.Price)
			{
				game.ChargeItemPopupController.ShopNotEnoughCPPopup(master.ChargeItemId, master.Price);
			}
			else
			{
				game.ShowConfirmDialog(TermDefinition.Instance.CostUpMessage + "\n\n" + string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, (int)game.User.UserPoint.Cp, master.Price),
					() => this.Purchase(upDeckCostIndex, master.ChargeItemId));
			}
		});
	}

	/// <summary>
	/// The answer's player state is applied as a login's; the new limit is the current village's.
	/// The server's message is shown as the result.
	/// </summary>
	private void Purchase(int upDeckCostIndex, int chargeItemId)
	{
		var game = GameModel.Current;
		game.IndicatorController.BeginIndicator();
		var task = game.Api.PurchaseUpDeckCostAsync(upDeckCostIndex, chargeItemId).OnComplete(t =>
		{
			game.IndicatorController.EndIndicator();
			if (t.Error != null)
			{
				return;
			}
			game.ApplyLoginUserInfo(t.Result.LoginUserInfo);
			if (t.Result.UserCoupon != null)
			{
				game.User.UserCoupon = t.Result.UserCoupon;
			}
			int newCostLimit = (int)game.WorldMap.Village.CurrentVillage.CardCostLimit;
			this.costLimit = newCostLimit;
			this.deckCostText.Text = TermDefinition.Instance.CostUpDialogDeckCostText + newCostLimit;
			if (this.onComplete != null)
			{
				this.onComplete(newCostLimit);
			}
			this.Close();
			game.Dialog.ShowCloseDialog(null, t.Result.Message, null);
		});
		game.StartTask(task);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	private void Close()
	{
		if (this.onClose != null)
		{
			this.onClose();
		}
		else
		{
			Utility.SetActiveSelf(base.gameObject, false);
		}
	}
}
