/*
 * Builds and shows the confirmation dialogs for spending charge items: timed boosts, construction
 * queue actions, instant troop return, dungeon and area-dungeon hunt time reduction, and tower key
 * recovery. Most public entry points first check a precondition, such as sold out, too little time
 * left or the key cap. They then branch on whether the user holds a related ticket. If so, the
 * text describes consuming tickets; otherwise the CP balance is checked and either the
 * not-enough-CP popup or a CP-priced confirmation opens. All data comes live from
 * GameModel.Current, and the class keeps only action-type constants. The caller's callback is
 * attached to the accept button of the final dialog, and the dungeon and tower dialogs rebuild
 * their text every second while open.
 */
using System;
using System.Text;
using UnityEngine;
using UniRx;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.UFW.Iterable;
using Solleren.UFW.Network;

using Solleren.TSS;
using Constants = Solleren.TSS.Constant.Constants;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Config = Solleren.TSS.Constant.Config;

/// <summary>
/// Has no instance fields, so each call builds its text from the model's values at that moment, and
/// one instance can serve any number of dialogs.
/// </summary>
public class ChargeItemPopupController
{
    /// <summary>
    /// Action-type keys matched in GetAddQueueAndExecQueueMessageForCP to pick the CP confirmation
    /// wording; the same string is handed back unchanged to the caller's accept callback.
    /// </summary>
    private const string ACTION_TYPE_CHARGE_BUILD_FACILITY = "ChargeBuildFacility";
    private const string ACTION_TYPE_CHARGE_EXTEND_FACILITY = "ChargeExtendFacility";
    private const string ACTION_TYPE_FINISH_CONSTRUCTION_NOW = "FinishConstructionNow";
    private const string ACTION_TYPE_CHARGE_REBUILD_FACILITY = "ChargeRebuildFacility";

    /// <summary>
    /// Reads the item's current validity end for the user and passes it on as text; an empty string
    /// tells the next overload that nothing is active, so the purchase is treated as new rather
    /// than an extension.
    /// </summary>
    public void ShopConfirmPurchasePopup(int itemID, Action ExecFunc)
    {
		var endTime = GameModel.Current.User.GetChargeValidDate((ChargeItemMaster.ItemId)itemID);
		// The date is turned to text here and parsed back with DateTime.Parse in
		// InternalShopConfirmPurchasePopup, so the text produced must be one Parse can read under
		// the same culture settings.
		var endTimeStr = endTime == null ? string.Empty : GameModel.Current.User.GetChargeValidDate((ChargeItemMaster.ItemId)itemID).ToString();
		ShopConfirmPurchasePopup(itemID, endTimeStr, ExecFunc);
    }
    
    /// <summary>
    /// Both masters are looked up by the same id and both are dereferenced later, so the id must
    /// exist in the charge table and in the coupon table.
    /// </summary>
    public void ShopConfirmPurchasePopup(int itemID, string endTimeStr, Action ExecFunc)
    {
		var chargeMaster = GameModel.Current.Master.GetChargeMaster((ChargeItemMaster.ItemId)itemID);
		var couponMaster = GameModel.Current.Master.GetCouponMaster(itemID);
		InternalShopConfirmPurchasePopup(chargeMaster, couponMaster, endTimeStr, ExecFunc);
    }
    
    /// <summary>
    /// Chooses among three outcomes: refuse when the current validity already runs past the world
    /// end date, show a notice and then confirm when the new end would pass it, or confirm
    /// directly. In the last two cases a held ticket selects the item dialog, otherwise CP is
    /// checked first.
    /// </summary>
    private void InternalShopConfirmPurchasePopup(ChargeItemMaster chargeMaster, CouponMaster couponMaster, string endTimeStr, Action ExecFunc)
    {
		var purchaseMessage = string.Empty;
		DateTime? endTime;
		// A non-empty end means the item is still active, so the new period is stacked onto the
		// existing end and the extension wording is used; otherwise the period starts from the
		// model's current time.
		if (!string.IsNullOrEmpty(endTimeStr))
        {
            endTime = DateTime.Parse(endTimeStr);
			purchaseMessage = TermDefinition.Instance.PurchaseExtendedMessage;
        }
        else
        {
            endTime = GameModel.Current.Now;
			purchaseMessage = TermDefinition.Instance.PurchaseMessage;
        }
        
		var worldEndDate = GameModel.Current.WorldEndDate;
		// Once the current end lies after the world end date, any purchase is refused, because
		// adding days could only move it further out.
		if (worldEndDate < endTime)
        {
            // Line breaks stored in the master name are removed so the name fits inline in the
            // sentence.
            var itemName = chargeMaster.ChargeItemName.Replace("\n", string.Empty);
            GameModel.Current.Dialog.ShowCloseDialog(null, string.Format(TermDefinition.Instance.CannotBuyMoreThanThis, itemName) + "\n\n"
                + Constants.RedFontColorTag + TermDefinition.Instance.CannotPurchaseExtendValidDays + Constants.DefaultFontColorTag, null, CommonDialogWindow.DialogSize.MiddleWide);
        }
        else
        {
			// Example: if the current validity ends 3 days from now and ValidDays is 30, the new
			// end is 33 days from now. ValidDays is nullable, and Value requires the master data
			// to set it.
			endTime = endTime.Value.AddDays(chargeMaster.ValidDays.Value);
			// ParseDate round-trips the value through a string and returns it as yyyy/MM/dd
			// HH:mm:ss with a space between date and time.
			var endTimeMessage = ParseDate(endTime.ToString());
			// Stays empty on the ticket path; only the CP path below fills it with the
			// non-refundable note.
			var cautionMessage = string.Empty;
			
			// Ticket ownership is checked by the coupon's item id here, whereas the other entry
			// points use the charge item id.
			var isAble = HasRelatedTicket(couponMaster.ItemId);
			if (isAble)
            {
                // When the extended end passes the world end date, the notice is shown first and
                // the confirmation opens from its button callback, so the user sees the two
                // dialogs one after the other.
                if (worldEndDate < endTime)
                {
                    ShowCommonBackAfterWorldEndMessageDialog(couponMaster.CouponListTitle, () => 
                    {
                        ShowConfirmDialogForItem(couponMaster, chargeMaster.ValidDays, endTimeMessage, cautionMessage, ExecFunc);
                    });
                }
                else
                {
                    ShowConfirmDialogForItem(couponMaster, chargeMaster.ValidDays, endTimeMessage, cautionMessage, ExecFunc);
                }
            }
			else
			{
                // CP is read only on this branch; the ticket path never looks at the balance.
                var cp = GameModel.Current.User.UserPoint.Cp;
				
                // When CP is short, the not-enough-CP popup replaces the confirmation and ExecFunc
                // is not passed on, so nothing is executed.
                if (cp < chargeMaster.Price)
                {
                    ShopNotEnoughCPPopup(chargeMaster.ChargeItemId, chargeMaster.Price);
                }
                else
                {
					// The caution text ends with a line break so it sits on its own line under the
					// CP figures.
					cautionMessage = TermDefinition.Instance.CannotRefundCP + "\n";
                    if (worldEndDate < endTime)
                    {
                        ShowCommonBackAfterWorldEndMessageDialog(couponMaster.CouponListTitle, () => 
                        {
                            ShowConfirmDialogForCP(chargeMaster, purchaseMessage, endTimeMessage, cautionMessage, ExecFunc);
                        });
                    }
                    else
                    {
                        ShowConfirmDialogForCP(chargeMaster, purchaseMessage, endTimeMessage, cautionMessage, ExecFunc);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the ticket-path text: the coupon brief, the new end time between two inline markup
    /// tags, the before/after ticket count, and the caution, which is empty on this path.
    /// </summary>
    private void ShowConfirmDialogForItem(CouponMaster couponMaster, int? validDays , string endTimeMessage, string cautionMessage, Action ExecFunc)
    {
        var briefText = new StringBuilder();
        // For item ids not listed in GetPurchasePopupConfirmBriefTextForItem, this appends an
        // empty string and the text starts with the end-time line.
        briefText.Append(GetPurchasePopupConfirmBriefTextForItem(couponMaster.ItemId, couponMaster.CouponListTitle, validDays));
        briefText.Append("\n[#FF3C3C]");
        briefText.Append(TermDefinition.Instance.ChargeItemEndTime);
        briefText.Append(" ");
        briefText.Append(endTimeMessage);
        briefText.Append("[#24162A]\n\n");
        briefText.Append(GetConsumptionItemText(couponMaster));        
        briefText.Append("\n");
        briefText.Append(cautionMessage);
	    // The dialog's accept action is ExecFunc itself, with the MiddleWide size.
	    GameModel.Current.Dialog.ShowAcceptDeclineDialog(briefText.ToString(), ExecFunc, CommonDialogWindow.DialogSize.MiddleWide);
    }
    
    /// <summary>
    /// Fills the user's coupon brief format with the coupon name in slot 0 and the validity days in
    /// slot 1. Both listed id groups format the same way; any other id yields an empty string.
    /// </summary>
    private string GetPurchasePopupConfirmBriefTextForItem(int itemID, string couponName, int? validDays)
    {
        var textString = string.Empty;
		var briefFormat = GameModel.Current.User.UserCoupon.RelatedBriefFormat(itemID);
		switch ((ChargeItemMaster.ItemId)itemID)
        {
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT:
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_LONG:
            textString = string.Format(briefFormat, couponName, validDays);
            break;
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT:
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_LONG:
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT:
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_LONG:
            textString = string.Format(briefFormat, couponName, validDays);
            break;
        default:
            textString = string.Empty;
            break;
        }
        return textString;
    }
    
    /// <summary>
    /// CP-path text: the purchase message filled with the item name and days, the new end time, the
    /// current CP against the price, and then the non-refundable caution.
    /// </summary>
    private void ShowConfirmDialogForCP(ChargeItemMaster chargeMaster, string purchaseMessage, string endTimeMessage, string cautionMessage, Action ExecFunc)
    {
		var itemName = chargeMaster.ChargeItemName.Replace("\n", string.Empty);
        var briefText = new StringBuilder();
        // purchaseMessage is either the extension or the first-purchase term chosen earlier, and
        // both receive the name in slot 0 and the days in slot 1.
        briefText.Append(string.Format(purchaseMessage, itemName, chargeMaster.ValidDays));
        briefText.Append("\n[#FF3C3C]");
        briefText.Append(TermDefinition.Instance.ChargeItemEndTime);
        briefText.Append(" ");
        briefText.Append(endTimeMessage);
        briefText.Append("[#24162A]");
        briefText.Append("\n");
        // CP is cast to int for display; the price goes into the second slot.
        briefText.Append(string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, (int)GameModel.Current.User.UserPoint.Cp, chargeMaster.Price));
		briefText.Append("\n");
        briefText.Append(cautionMessage);
        
		// Uses the default dialog size, while the ticket-path dialog asks for MiddleWide.
		GameModel.Current.Dialog.ShowAcceptDeclineDialog(briefText.ToString(), ExecFunc);
	}

    /// <summary>
    /// Shows a one-button notice naming the coupon. The button closes this dialog before running
    /// onCloseAction, so the dialog that the callback opens appears after this one is closed.
    /// </summary>
    private void ShowCommonBackAfterWorldEndMessageDialog(string couponName, Action onCloseAction)
    {
		// Keeps the text before the first ASCII or full-width opening parenthesis; for "Boost (30
		// days)" this gives "Boost " with the trailing space kept. A title without either bracket
		// is used whole.
		var name = couponName.Split('(', '（')[0];
		var content = string.Format(TermDefinition.Instance.CommonBackAfterWorldEndMessage, name);
        GameModel.Current.ShowDialog
        (
            content, 
            new CommonDialogWindow.ButtonStruct
            (
                TermDefinition.Instance.ConfirmationDialogTitle, 
                (_) => 
                {
                    GameModel.Current.CloseDialog();
                    onCloseAction?.Invoke();
                }
            ),
            null,
            CommonDialogWindow.DialogSize.MiddleWide
        );
    }
    
    /// <summary>
    /// Instant troop return. A missing master or an item not on sale stops here with the sold-out
    /// notice; otherwise ticket ownership picks the item or the CP dialog.
    /// </summary>
    public void ShowUnitReturnNowConfirmDialog(ChargeItemMaster chargeItemMaster, Action acceptAction)
    {
        if (IsSoldOutInShop(chargeItemMaster))
        {
            // TERM：売り切れ
            ShopSoldOutDialog();
            return;
        }

        var isHas = HasRelatedTicket(chargeItemMaster.ChargeItemId);
        if (!isHas)
        {
            // Without a ticket the CP path takes over and does its own balance check.
            ShowUnitReturnNowConfirmDialogForCP(chargeItemMaster, acceptAction);
            return;
        }

        // アイテムでの保有がある
        var couponMaster = GameModel.Current.Master.GetCouponMaster(chargeItemMaster.ChargeItemId);
        ShowUnitReturnNowConfirmDialogForItem(chargeItemMaster, couponMaster, acceptAction);
    }
    
    private void ShowUnitReturnNowConfirmDialogForItem(ChargeItemMaster chargeItem, CouponMaster couponMaster, Action acceptAction)
    {
        var confirmMessage = GenerateUnitReturnNowBriefTextForItem(couponMaster);
        GameModel.Current.Dialog.ShowAcceptDeclineDialog(confirmMessage, acceptAction);
    }
    
    /// <summary>
    /// This brief format receives only the coupon title, followed by a blank line and the ticket
    /// count change.
    /// </summary>
    private string GenerateUnitReturnNowBriefTextForItem(CouponMaster couponMaster)
    {
        var briefFormat = GameModel.Current.User.UserCoupon.RelatedBriefFormat(couponMaster.ItemId);
        var briefText = string.Format(briefFormat, couponMaster.CouponListTitle);
        var itemText = GetConsumptionItemText(couponMaster);
        return briefText + "\n\n" + itemText;
    }
    
	/// <summary>
	/// The balance is checked before any text is built; short CP opens the shop popup and
	/// acceptAction is dropped.
	/// </summary>
	private void ShowUnitReturnNowConfirmDialogForCP(ChargeItemMaster chargeItem, Action acceptAction)
    {
        var cp = GameModel.Current.User.UserPoint.Cp;

        if (cp < chargeItem.Price)
        {
			ShopNotEnoughCPPopup(chargeItem.ChargeItemId, chargeItem.Price);
            return;
        }

        // The confirmation template takes the price in slot 0 and the current CP in slot 1, the
        // reverse of the CurrentCPAndNecessaryCP template used elsewhere.
        var briefText = string.Format(TermDefinition.Instance.ReturnTroopsNowConfirmation, chargeItem.Price, cp);
        GameModel.Current.Dialog.ShowAcceptDeclineDialog(briefText, acceptAction);
    }
    
    /// <summary>
    /// Shared entry for the construction queue actions. actionType selects the CP wording and is
    /// passed back to acceptAction, so one callback can serve several actions.
    /// </summary>
    public void ShowAddQueueAndExecQueueConfirmDialog(ChargeItemMaster chargeItemMaster, FacilityMaster facilityMaster, string actionType, Action<string> acceptAction)
    {
        if (IsSoldOutInShop(chargeItemMaster))
        {
            // TERM：売り切れ
            ShopSoldOutDialog();
            return;
        }
        
        var isHave = HasRelatedTicket(chargeItemMaster.ChargeItemId);
        if (isHave == true)
        {
            // The ticket text depends on the coupon's item id, not on actionType; actionType is
            // only carried through to the callback.
            var couponMaster = GameModel.Current.Master.GetCouponMaster(chargeItemMaster.ChargeItemId);
            ShowAddQueueAndExecQueueConfirmDialogForItem(couponMaster, facilityMaster, actionType, acceptAction);
        }
        else
        {
            ShowAddQueueAndExecQueueConfirmDialogForCP(chargeItemMaster, facilityMaster, actionType, acceptAction);
        }
    }
    
    private void ShowAddQueueAndExecQueueConfirmDialogForItem(CouponMaster couponMaster, FacilityMaster facilityMaster, string actionType, Action<string> acceptAction)
    {
        var briefText = GenerateAddQueueAndExecQueueBriefTextForItem(couponMaster, facilityMaster);
        // Wraps the callback so that the caller receives the action type it passed in.
        GameModel.Current.Dialog.ShowAcceptDeclineDialog(briefText, () => {
            acceptAction(actionType);
        });
    }
    
	private void ShowAddQueueAndExecQueueConfirmDialogForCP(ChargeItemMaster chargeItem, FacilityMaster facilityMaster, string actionType, Action<string> acceptAction)
    {
        var cp = GameModel.Current.User.UserPoint.Cp;

        // CP足りない
        if (cp < chargeItem.Price)
        {
            // With IsSoldCp set, the shop's not-enough-CP popup opens; otherwise a plain close
            // dialog shows the lack-of-CP text. In both cases the confirmation is skipped.
            if (GameModel.Current.User.IsSoldCp)
            {
                ShopNotEnoughCPPopup(chargeItem.ChargeItemId, chargeItem.Price);
            }
            else
            {
                GameModel.Current.Dialog.ShowCloseDialog(null, TermDefinition.Instance.LackOfCP, null);
            }
            return;
        }

        // Wording depends on actionType; an unknown type gives an empty text, which is still shown
        // in the dialog.
        var briefText = GetAddQueueAndExecQueueMessageForCP(actionType, facilityMaster, chargeItem);
        GameModel.Current.Dialog.ShowAcceptDeclineDialog(briefText, () => {
            acceptAction(actionType);
        });
    }

    private string GenerateAddQueueAndExecQueueBriefTextForItem(CouponMaster couponMaster, FacilityMaster facilityMaster)
    {
        var briefText = GetAddQueueAndExecQueueMessageForItem(couponMaster, facilityMaster);
        var itemText = GetConsumptionItemText(couponMaster);
        return briefText + "\n\n" + itemText;
    }

    /// <summary>
    /// The add-queue text names the facility and appends the note about cancelled builds; the
    /// exec-queue text names the current village. Any other id leaves the message empty.
    /// </summary>
    private string GetAddQueueAndExecQueueMessageForItem(CouponMaster couponMaster, FacilityMaster facilityMaster)
	{
		var itemId = couponMaster.ItemId;
		var messageText = string.Empty;
		var name = couponMaster.CouponListTitle;
		var briefFormat = GameModel.Current.User.UserCoupon.RelatedBriefFormat(itemId);
		switch ((ChargeItemMaster.ItemId)itemId)
        {
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE:
            messageText = string.Format(briefFormat, name, facilityMaster.FacilityName) + "\n\n" + TermDefinition.Instance.CancelBuildNotComeBackItem;
            break;
        case ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_EXEC_QUEUE:
            // The village comes from the world map's current village, not from facilityMaster, so
            // facilityMaster is unused for this id.
            var villageName = GameModel.Current.WorldMap.Village.CurrentVillage.VillageName;
            messageText = string.Format(briefFormat, name, villageName);
            break;
        }
        return messageText;			
    }

    private string GetAddQueueAndExecQueueMessageForCP(string actionType, FacilityMaster facilityMaster, ChargeItemMaster chargeItemMaster)
    {
        var retVal = string.Empty;
		// A null facility or charge item falls back to an empty name and a price of 0, so
		// formatting still succeeds.
		var facilityName = facilityMaster == null ? string.Empty : facilityMaster.FacilityName;
		var price = chargeItemMaster == null ? 0 : chargeItemMaster.Price;
        switch (actionType)
        {
        case ACTION_TYPE_CHARGE_BUILD_FACILITY:
            retVal = string.Format(TermDefinition.Instance.ChargeBuildFacilityConfirmation, facilityName, price);
			break;
        case ACTION_TYPE_CHARGE_REBUILD_FACILITY:
            retVal = string.Format(TermDefinition.Instance.ChargeRebuildFacilityConfirmation, facilityName, price);
			break;
        case ACTION_TYPE_CHARGE_EXTEND_FACILITY:
            // The cancel note is joined before formatting, so any placeholders in it also receive
            // the facility name and the price.
            retVal = string.Format(TermDefinition.Instance.ChargeExtendFacilityConfirmation + "\n\n" + TermDefinition.Instance.CancelBuildNotComeBackCP, facilityName, price);
			break;
        case ACTION_TYPE_FINISH_CONSTRUCTION_NOW:
            // Instant completion names the current village in slot 0 instead of the facility.
            retVal = string.Format(TermDefinition.Instance.FinishConstructionNowConfirmation, GameModel.Current.WorldMap.Village.CurrentVillage.VillageName, price);
			break;
        default:
            // Unknown action types are only logged, and the method returns the empty string.
            CustomDebug.Log("Not Matching");
            break;
        }
        return retVal;
    }

    /// <summary>
    /// Dungeon hunt time reduction. It is refused unless some queued hunt has more than the limit
    /// left, then it follows the ticket or the CP path. The resulting dialog refreshes its text
    /// every second.
    /// </summary>
    public void ShowDungeonReduceTimeConfirmDialog(Action acceptAction)
    {
        var chargeItemMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON);
		// The same reduce-time master supplies both the limit used for refusal and the warning
		// threshold passed to the dialogs.
		var reduceTimeMaster = GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster;

        // 待機時間が少ない
        if (!CheckCanUseReduceTime())
        {
			// The seconds value is shown by its Minutes component: 600 seconds shows 10, but 3900
			// seconds shows 5 because the hour is not counted.
			var remainingTime = new TimeSpan(0, 0, 0, reduceTimeMaster.ReduceLimitTime);
            GameModel.Current.Dialog.ShowCloseDialog(null, string.Format(TermDefinition.Instance.InsufficientRemainingTimeReduceDungeonTimeNotUse, remainingTime.Minutes), null);
            return;
        }

        var isHave = HasRelatedTicket(chargeItemMaster.ChargeItemId);
        if (isHave == true)
        {
            var couponMaster = GameModel.Current.Master.GetCouponMaster(chargeItemMaster.ChargeItemId);
            ShowDungeonReduceTimeConfirmDialogForItem(couponMaster, reduceTimeMaster.ReduceWarningTime, acceptAction);
        }
        else
        {
            var price = chargeItemMaster.Price;
            var cp = GameModel.Current.User.UserPoint.Cp;
            
            if (cp < price)
            {
                ShopNotEnoughCPPopup(chargeItemMaster.ChargeItemId, chargeItemMaster.Price);
                return;
            }

            // The price and the warning time are passed by value; the text is regenerated from
            // them on every refresh.
            ShowDungeonReduceTimeConfirmDialogForCP(chargeItemMaster.Price, reduceTimeMaster.ReduceWarningTime, acceptAction);
        }
    }

    private void ShowDungeonReduceTimeConfirmDialogForItem(CouponMaster couponMaster, int reduceWarningTime, Action acceptAction)
    {
        // The text is passed as a delegate rather than a string so the dialog can rebuild it with
        // fresh remaining times.
        InternalShowDungeonReduceTimeConfirmDialog(() => GenerateDungeonReduceTimeBriefTextForItem(couponMaster, reduceWarningTime), acceptAction);
    }
    
    private void ShowDungeonReduceTimeConfirmDialogForCP(int chargeItemPrice, int reduceWarningTime, Action acceptAction)
    {
        InternalShowDungeonReduceTimeConfirmDialog(() => GenerateDungeonReduceTimeBriefTextForCP(chargeItemPrice, reduceWarningTime), acceptAction);
    }
    
    /// <summary>
    /// getText runs once for the first display and then from a timer that fires at once and every
    /// second after, so the times in the text count down while the dialog is open.
    /// </summary>
    private void InternalShowDungeonReduceTimeConfirmDialog(Func<string> getText, Action acceptAction)
    {
        var briefText = getText();
        GameModel.Current.ShowDialog
		(
			briefText, 
			new CommonDialogWindow.ButtonStruct
			(
				TermDefinition.Instance.Accept, 
				_=>
				{
					// The callback runs before the dialog is closed.
					acceptAction.TryInvoke();
					GameModel.Current.CloseDialog();
				}
			),
			new CommonDialogWindow.ButtonStruct
			(
				TermDefinition.Instance.Decline, 
				_=> GameModel.Current.CloseDialog()
			),
			CommonDialogWindow.DialogSize.XLarge,
			(w) => 
			{
				// TakeUntilDisable ends the timer subscription when the window's game object is
				// disabled, which stops the refresh.
				Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1)).TakeUntilDisable(w.gameObject).Subscribe(_ => 
				{
					w.SetDialogMessage(getText());
				});
			}
		);
    }

    /// <summary>
    /// Returns true as soon as any queued hunt has more than ReduceLimitTime seconds left, and
    /// false if none is queued or all are at or below it. Example: with a 600 second limit, a hunt
    /// 700 seconds from done allows use and one at exactly 600 does not.
    /// </summary>
    private bool CheckCanUseReduceTime()
    {
        foreach (var d in GameModel.Current.Dungeon.DungeonList)
        {
            var queueDungeon = GameModel.Current.Dungeon.GetQueueByDungeonId(d.DungeonId);
            if (queueDungeon == null)
            {
                continue;
            }
            
            // Here the remaining time is measured from the queue's reserve date to the model's
            // current time.
            var waitTime = Utility.GetRemainingTime(queueDungeon.ReserveDate, GameModel.Current.Now);
            var limitTime = new TimeSpan(0, 0, 0, GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster.ReduceLimitTime);
            
            if (waitTime <= limitTime)
            {
                continue;
            }

            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns false as soon as any queued hunt still has more than ReduceWarningTime left, and
    /// true otherwise, including when no hunt is queued at all.
    /// </summary>
    private bool CheckWarning()
    {
        foreach (var d in GameModel.Current.Dungeon.DungeonList)
        {
            var queueDungeon = GameModel.Current.Dungeon.GetQueueByDungeonId(d.DungeonId);
            if (queueDungeon == null)
            {
                continue;
            }
            
            var waitTime = queueDungeon.GetRemainingTime(GameModel.Current.Now);
            var warningTime = new TimeSpan(0, 0, 0, GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster.ReduceWarningTime); 
            if (waitTime > warningTime)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Ticket-path text: the coupon title and the two reduction strings fill the brief, followed by
    /// one line per queued hunt, the optional warning, and the ticket count change.
    /// </summary>
    private string GenerateDungeonReduceTimeBriefTextForItem(CouponMaster couponMaster, int reduceWarningTime)
    {
        var briefFormat = GameModel.Current.User.UserCoupon.RelatedBriefFormat(couponMaster.ItemId);
        var reduceTimeForOneself = GameModel.Current.Dungeon.GetReduceTimeStringForOneself();
        var reduceTimeForAllianceMember = GameModel.Current.Dungeon.GetReduceTimeStringForAllianceMember();
        var briefText = string.Format(briefFormat, couponMaster.CouponListTitle, reduceTimeForOneself, reduceTimeForAllianceMember);
        var queueMessage = TermDefinition.Instance.HuntingDungeon + "\n" + GetReduceTimeQueueMessage();
        var warningMessage = GetDungeonReduceTimeWarningMessage(reduceWarningTime);
        var itemText = GetConsumptionItemText(couponMaster);
        return briefText + "\n\n" + queueMessage + warningMessage + "\n" + itemText;
    }

    private string GenerateDungeonReduceTimeBriefTextForCP(int chargeItemPrice, int reduceWarningTime)
    {
        var reduceTimeForOneself = GameModel.Current.Dungeon.GetReduceTimeStringForOneself();
        var reduceTimeForAllianceMember = GameModel.Current.Dungeon.GetReduceTimeStringForAllianceMember();
        var briefText = string.Format(TermDefinition.Instance.ReduceDungeonTimeConfirmMessage, chargeItemPrice, reduceTimeForOneself, reduceTimeForAllianceMember);
        var queueMessage = TermDefinition.Instance.HuntingDungeon + "\n" + GetReduceTimeQueueMessage();
        // Shows the balance before and after: with Cp 500 and price 120 it reads 500, the arrow
        // term, then 380.
        var cpChange = GameModel.Current.User.UserPoint.Cp + TermDefinition.Instance.RightArrow + (GameModel.Current.User.UserPoint.Cp - chargeItemPrice);
        var warningMessage = GetDungeonReduceTimeWarningMessage(reduceWarningTime);
        
        
        // Unlike the ticket text, this text has no line break between the queue lines and the
        // warning, and it ends with the CP change instead of the ticket count.
        return briefText + "\n\n" + queueMessage + warningMessage + "\n[#24162A]" + TermDefinition.Instance.CurrentCP + " " + cpChange;
    }

    /// <summary>
    /// Adds the warning line only when CheckWarning holds; the warning time is shown by its Minutes
    /// component, so values of an hour or more lose the hours.
    /// </summary>
    private string GetDungeonReduceTimeWarningMessage(int reduceWarningTime)
    {
        return string.Empty +
            (
                (CheckWarning()) ?
                "[#FF3C3C]" + string.Format(TermDefinition.Instance.ReduceDungeonTimeWarningMessage, new TimeSpan(0, 0, 0, reduceWarningTime).Minutes) + TermDefinition.Instance.LineBreak
                : string.Empty
            );
    }
    
    /// <summary>
    /// Builds one line per queued hunt from its remaining seconds, truncated to int, and the
    /// reduction that GetReducedTime gives for them. The amount passed on as before minus after
    /// equals that reduction.
    /// </summary>
    private string GetReduceTimeQueueMessage()
    {
        var now = GameModel.Current.Now;
        var result = string.Empty;

        foreach (var d in GameModel.Current.Dungeon.DungeonList)
        {
            var queueDungeon = GameModel.Current.Dungeon.GetQueueByDungeonId(d.DungeonId);
            if (queueDungeon == null)
            {
                continue;
            }

            // All hunts share one snapshot of now, so their before and after times are consistent
            // within a single refresh.
            var beforeRemainingTime = (int)queueDungeon.GetRemainingTime(now).TotalSeconds;
            var reducedTime = GameModel.Current.Dungeon.GetReducedTime(beforeRemainingTime);
            var afterRemainingTime = beforeRemainingTime - reducedTime;

            result += GetQueueStateMessage(d.DungeonName, d.DungeonLevel,
                Constants.GetTimeSpanString(TimeSpan.FromSeconds(beforeRemainingTime)),
                Constants.GetTimeSpanString(TimeSpan.FromSeconds(afterRemainingTime)),
                Utility.GetCompletionTimeStringWithYear(now, TimeSpan.FromSeconds(beforeRemainingTime)),
                Utility.GetCompletionTimeStringWithYear(now, TimeSpan.FromSeconds(afterRemainingTime)),
                beforeRemainingTime - afterRemainingTime);
        }
        return result;
    }

    /// <summary>
    /// Reductions of 30 seconds or less get the short ineffective line with only the name and
    /// level; a 45 second reduction, for instance, gets the full before/after line.
    /// </summary>
    private string GetQueueStateMessage(string dungeonName, int dungeonLevel, string beforeRemainingTime, 
        string afterRemainingTime, string beforeCompletionTime, string afterCompletionTime, int reduceTimeSecond)
    {
        var textString = string.Empty;

        if (reduceTimeSecond > 30)
        {
            // The reduction goes into slot 4 with a minus sign in front, and the completion times
            // fill slots 5 and 6.
            textString = string.Format(TermDefinition.Instance.ReduceDungeonTimeQueueState + "\n",
                dungeonName, dungeonLevel, beforeRemainingTime, afterRemainingTime,
                "-" + Constants.GetTimeSpanString(TimeSpan.FromSeconds(reduceTimeSecond)),
                beforeCompletionTime, afterCompletionTime);
        }
        else
        {
            textString = string.Format(TermDefinition.Instance.ReduceDungeonTimeIneffectiveQueueState + "\n",
                dungeonName, dungeonLevel);
        }
        return textString;
    }

	/// <summary>
	/// Area dungeon variant. It needs an active search with more than ten minutes left, and it
	/// calls closeAction on every exit that does not accept. The dialog is shown through an async
	/// task, not a refreshing window.
	/// </summary>
	public void ShowAreaDungeonReduceTimeConfirmDialog(IAreaDungeonInformation infoInterface, Action acceptAction, Action closeAction)
    {
		var chargeItemMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON);
        var reduceTimeMaster = GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster;

		if (!infoInterface.IsSearching())
		{
			GameModel.Current.Dialog.ShowCloseDialog(null, TermDefinition.Instance.NotSearchingArea, closeAction);
			return;
		}

		if (!CheckCanUseReduceTimeOfAreaDungeon(infoInterface))
        {
			var remainingTime = new TimeSpan(0, 0, 0, reduceTimeMaster.ReduceLimitTime);
            // The refusal text takes its minute count from ReduceLimitTime.
            GameModel.Current.Dialog.ShowCloseDialog(null, string.Format(TermDefinition.Instance.InsufficientRemainingTimeReduceDungeonTimeNotUse, remainingTime.Minutes), closeAction);
            return;
        }

        var isHave = HasRelatedTicket(chargeItemMaster.ChargeItemId);
        if (isHave == true)
        {
            var couponMaster = GameModel.Current.Master.GetCouponMaster(chargeItemMaster.ChargeItemId);
            ShowAreaDungeonReduceTimeConfirmDialogForItem(infoInterface, couponMaster, reduceTimeMaster.ReduceWarningTime, acceptAction, closeAction);
        }
        else
        {
            var price = chargeItemMaster.Price;
            var cp = GameModel.Current.User.UserPoint.Cp;
            
            if (cp < price)
            {
                // closeAction is forwarded so that the caller is notified even when the shop popup
                // replaces the confirmation.
                ShopNotEnoughCPPopup(chargeItemMaster.ChargeItemId, chargeItemMaster.Price, closeAction);
                return;
            }

			ShowAreaDungeonReduceTimeConfirmDialogForCP(infoInterface, chargeItemMaster.Price, reduceTimeMaster.ReduceWarningTime, acceptAction, closeAction);
        }
    }

	private void ShowAreaDungeonReduceTimeConfirmDialogForItem(IAreaDungeonInformation infoInterface, CouponMaster couponMaster, int reduceWarningTime, Action acceptAction, Action closeAction)
    {
        var briefText = GenerateAreaDungeonReduceTimeBriefTextForItem(infoInterface, couponMaster, reduceWarningTime);
		// The task resolves to true on accept and false on decline, and an error is treated as a
		// close. The continuation is attached before StartTask runs the task.
		var task = GameModel.Current.Dialog.ShowAcceptDeclineDialogAsync(briefText)
		.OnComplete(t => 
		{
			if (t.Error == null)
			{
				if (t.Result && acceptAction != null)
				{
					acceptAction();
				}
				else if (!t.Result && closeAction != null)
				{
					closeAction();
				}
			}
			else if (closeAction != null)
			{
				closeAction();
			}
		});
		GameModel.Current.StartTask(task);
    }

	private void ShowAreaDungeonReduceTimeConfirmDialogForCP(IAreaDungeonInformation infoInterface, int chargeItemPrice, int reduceWarningTime, Action acceptAction, Action closeAction)
    {
        var briefText = GenerateAreaDungeonReduceTimeBriefTextForCP(infoInterface, chargeItemPrice, reduceWarningTime);

		var task = GameModel.Current.Dialog.ShowAcceptDeclineDialogAsync(briefText, CommonDialogWindow.DialogSize.Wide)
		.OnComplete(t => 
		{
			if (t.Error == null)
			{
				if (t.Result && acceptAction != null)
				{
					acceptAction();
				}
				else if (!t.Result && closeAction != null)
				{
					closeAction();
				}
			}
			else if (closeAction != null)
			{
				closeAction();
			}
		});
		GameModel.Current.StartTask(task);
    }

    /// <summary>
    /// Requires an active search, a non-empty end date and more than a fixed ten minutes remaining.
    /// Example: 10:01 left passes and exactly 10:00 fails.
    /// </summary>
    private bool CheckCanUseReduceTimeOfAreaDungeon(IAreaDungeonInformation infoInterface)
    {
		if (!infoInterface.IsSearching())
		{
			return false;
		}

		var endDateString = infoInterface.GetSearchEndDate();
		if (string.IsNullOrEmpty(endDateString))
		{
			return false;
		}

		var remainingTime = Utility.GetRemainingTime(endDateString, GameModel.Current.Now);
		var limitTime = new TimeSpan(0, 10, 0);

		Debug.Log("remainingTime:" + remainingTime + " limitTime:" + limitTime);

		if (limitTime < remainingTime)
		{
			return true;
		}
        return false;
    }

	private string GenerateAreaDungeonReduceTimeBriefTextForItem(IAreaDungeonInformation infoInterface, CouponMaster couponMaster, int reduceWarningTime)
    {
        var briefFormat = GameModel.Current.User.UserCoupon.RelatedBriefFormat(couponMaster.ItemId);
        var reduceTimeForOneself = GameModel.Current.Dungeon.GetReduceTimeStringForOneself();
        var reduceTimeForAllianceMember = GameModel.Current.Dungeon.GetReduceTimeStringForAllianceMember();
        var briefText = string.Format(briefFormat, couponMaster.CouponListTitle, reduceTimeForOneself, reduceTimeForAllianceMember);
		var queueMessage = TermDefinition.Instance.HuntingDungeon + "\n" + GetReduceTimeQueueMessageOfAreaDungeon(infoInterface);
        var warningMessage = GetAreaDungeonReduceTimeWarningMessage(infoInterface, reduceWarningTime);
		var itemText = GetConsumptionItemText(couponMaster);
		// Unlike the hunt text, a line break always follows the queue line, even when the warning
		// is empty.
		return briefText + "\n\n" + queueMessage + "\n" + warningMessage + "\n" + itemText;
    }

	private string GenerateAreaDungeonReduceTimeBriefTextForCP(IAreaDungeonInformation infoInterface, int chargeItemPrice, int reduceWarningTime)
    {
        var reduceTimeForOneself = GameModel.Current.Dungeon.GetReduceTimeStringForOneself();
        var reduceTimeForAllianceMember = GameModel.Current.Dungeon.GetReduceTimeStringForAllianceMember();
        var briefText = string.Format(TermDefinition.Instance.ReduceDungeonTimeConfirmMessage, chargeItemPrice, reduceTimeForOneself, reduceTimeForAllianceMember);
        var queueMessage = TermDefinition.Instance.HuntingDungeon + "\n" + GetReduceTimeQueueMessageOfAreaDungeon(infoInterface);
        var cpChange = GameModel.Current.User.UserPoint.Cp + TermDefinition.Instance.RightArrow + (GameModel.Current.User.UserPoint.Cp - chargeItemPrice);
		var warningMessage = GetAreaDungeonReduceTimeWarningMessage(infoInterface, reduceWarningTime);
        return briefText + "\n\n" + queueMessage + "\n" + warningMessage + "\n[#24162A]" + TermDefinition.Instance.CurrentCP + " " + cpChange;
    }

	/// <summary>
	/// Returns an empty string when there is no searching queue; otherwise it describes that single
	/// queue the same way as the hunt lines.
	/// </summary>
	private string GetReduceTimeQueueMessageOfAreaDungeon(IAreaDungeonInformation infoInterface)
	{
        var message = string.Empty;
		var searchingQueue = infoInterface.GetSearchingQueue();
		if (searchingQueue == null)
		{
			return message;
		}
		
		var beforeRemainingTime = (int)searchingQueue.GetRemainingTime(GameModel.Current.Now).TotalSeconds;
        var reducedTime = GameModel.Current.Dungeon.GetReducedTime(beforeRemainingTime);
        var afterRemainingTime = beforeRemainingTime - reducedTime;

		var areaDungeon = infoInterface.GetAreaDungeonInfo();
		Position searchingArea = null;
		// AreaId is nullable; without it the position stays null and the state line falls back to
		// area (0, 0).
		if (searchingQueue.AreaId != null)
		{
			searchingArea = infoInterface.GetPosition(searchingQueue.AreaId.Value);
		}
        message += GetQueueStateMessageOfAreaDungeon(areaDungeon.DungeonName, infoInterface.GetFloorName(), searchingArea,
		                                             Constants.GetTimeSpanString(TimeSpan.FromSeconds(beforeRemainingTime)),
		                                             Constants.GetTimeSpanString(TimeSpan.FromSeconds(afterRemainingTime)),
		                                             beforeRemainingTime - afterRemainingTime);
		return message;
	}

	/// <summary>
	/// Uses the same 30 second threshold as the hunt lines. The ineffective line reuses the hunt
	/// template, with the name and floor joined in slot 0 and 0 in the level slot.
	/// </summary>
	private string GetQueueStateMessageOfAreaDungeon(string dungeonName, string floorName, Position searchingArea, 
	                                                 string beforeRemainingTime, string afterRemainingTime, int reduceTimeSecond)
    {
        var textString = string.Empty;
		var searchingAreaPos = searchingArea;
		if (searchingAreaPos == null)
		{
			searchingAreaPos = new Position(0, 0);
		}

        if (reduceTimeSecond > 30)
        {
			// Slot 2 is the area term followed by the formatted X and Y, and the arrow term fills
			// slot 4 between the before and after times.
			textString = string.Format(TermDefinition.Instance.ReduceAreaDungeonTimeQueueState + "\n",
			    dungeonName, floorName, TermDefinition.Instance.Area + string.Format(TermDefinition.Instance.AreaFormat, searchingAreaPos.X, searchingAreaPos.Y), beforeRemainingTime, TermDefinition.Instance.RightArrow, afterRemainingTime,
			    "-" + Constants.GetTimeSpanString(TimeSpan.FromSeconds(reduceTimeSecond)));
        }
        else
        {
			textString = string.Format(TermDefinition.Instance.ReduceDungeonTimeIneffectiveQueueState + "\n",
			    dungeonName + " " + floorName, 0);
        }
        return textString;
    }

	private string GetAreaDungeonReduceTimeWarningMessage(IAreaDungeonInformation infoInterface, int reduceWarningTime)
    {
        return string.Empty +
            (
                (CheckWarningOfAreaDungeon(infoInterface)) ?
                "[#FF3C3C]" + string.Format(TermDefinition.Instance.ReduceDungeonTimeWarningMessage, new TimeSpan(0, 0, 0, reduceWarningTime).Minutes) + TermDefinition.Instance.LineBreak
                : string.Empty
            );
    }

	/// <summary>
	/// Returns false when there is no search or queue, so no warning appears then; otherwise it
	/// returns true only when the remaining time is at or below ReduceWarningTime.
	/// </summary>
	private bool CheckWarningOfAreaDungeon(IAreaDungeonInformation infoInterface)
    {
		if (!infoInterface.IsSearching())
		{
			return false;
		}

		var searchingQueue = infoInterface.GetSearchingQueue();
		if (searchingQueue == null)
		{
			return false;
		}

		var waitTime = searchingQueue.GetRemainingTime(GameModel.Current.Now);
		var warningTime = new TimeSpan(0, 0, 0, GameModel.Current.Master.SmallMasters.Data.ReduceTimeDungeonHuntMaster.ReduceWarningTime); 
        if (waitTime > warningTime)
        {
            return false;
        }
		return true;
    }

	/// <summary>
	/// Refused when the held keys already reach StaminaMax: with a maximum of 5, keyNum 5 shows the
	/// over-limit notice and keyNum 4 continues.
	/// </summary>
	public void ShowTowerKeyRecoveryConfirmDialog(int keyNum, int recoveryKeyNum, Action<bool> acceptAction)
    {
		var smallMasterData = GameModel.Current.Master.SmallMasters.Data;
        if (smallMasterData.StaminaMax <= keyNum)
        {
            GameModel.Current.ShowOkDialog(TermDefinition.Instance.TowerKeyOverLimit);
            return;
        }
		var chargeItemMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_RECOVERY_TOWER_KEY);
        var isHave = HasRelatedTicket(chargeItemMaster.ChargeItemId);
        if (isHave == true)
        {
            var couponMaster = GameModel.Current.Master.GetCouponMaster(chargeItemMaster.ChargeItemId);
            ShowTowerKeyRecoveryConfirmDialogForItem(couponMaster, keyNum, recoveryKeyNum, acceptAction);
        }
        else
        {
            var price = chargeItemMaster.Price;
            var cp = GameModel.Current.User.UserPoint.Cp;
            
            if (cp < price)
            {
                ShopNotEnoughCPPopup(chargeItemMaster.ChargeItemId, chargeItemMaster.Price);
                return;
            }

			ShowTowerKeyRecoveryConfirmDialogForCP(chargeItemMaster.Price, keyNum, recoveryKeyNum, acceptAction);
        }
    }
    
    /// <summary>
    /// After the ticket brief, shows keys before and after (2 held plus 3 recovered reads 2 then 5)
    /// and tickets before and after (3 held with NeedCoupon 1 reads 3 then 2).
    /// </summary>
    private string GenerateTowerKeyRecoveryBriefTextForItem(CouponMaster couponMaster, int keyNum, int recoveryKeyNum)
    {
        var briefFormat = GameModel.Current.User.UserCoupon.RelatedBriefFormat(couponMaster.ItemId);
        var briefText = string.Format(briefFormat, couponMaster.CouponListTitle, recoveryKeyNum);
		var possesionItemNuber = GameModel.Current.User.UserCoupon.RelatedItemNum(couponMaster.ItemId);
        var usedItemNumber = couponMaster.NeedCoupon;
        var itemQuestion = TermDefinition.Instance.ChargeItemConsumePossessionItemQuestion;
        var keyQuestion = string.Format(TermDefinition.Instance.CurrentTowerKeyNumAndUsedTowerKeyNum, keyNum, (keyNum + recoveryKeyNum));
        var itemQuestionText = string.Format(TermDefinition.Instance.CurrentItemNumAndUsedItemNum, possesionItemNuber, (possesionItemNuber - usedItemNumber));
        // The before/after block starts with the markup tag directly after the brief, with no line
        // break between them.
        var messageText = "[#24162A]" + itemQuestion + "\n" + keyQuestion + "\n" + itemQuestionText;
        return briefText + messageText;
    }

	private string GenerateTowerKeyRecoveryBriefTextForCP(int chargeItemPrice, int keyNum, int recoveryNum)
    {
        var briefText = string.Format(TermDefinition.Instance.RecoveryTowerKeyConfirmation, chargeItemPrice, recoveryNum);
        var keyQuestion = string.Format(TermDefinition.Instance.CurrentTowerKeyNumAndUsedTowerKeyNum, keyNum, (keyNum + recoveryNum));
        // Same before/after pattern as the dungeon CP text: the current CP, the arrow term, then
        // CP minus the price.
        var cpText = GameModel.Current.User.UserPoint.Cp + TermDefinition.Instance.RightArrow + (GameModel.Current.User.UserPoint.Cp - chargeItemPrice);
        return briefText + "\n\n" + keyQuestion + "\n[#24162A]" + TermDefinition.Instance.CurrentCP + " " + cpText;
    }

	/// <summary>
	/// The bool given to acceptAction tells the caller which payment was confirmed: false on the
	/// ticket path, true on the CP path.
	/// </summary>
	private void ShowTowerKeyRecoveryConfirmDialogForItem(CouponMaster couponMaster, int keyNum, int recoveryKeyNum, Action<bool> acceptAction)
    {
        InternalShowTowerKeyRecoveryConfirmDialog(() => GenerateTowerKeyRecoveryBriefTextForItem(couponMaster, keyNum, recoveryKeyNum), 
		() => acceptAction(false));
    }

	private void ShowTowerKeyRecoveryConfirmDialogForCP(int chargeItemPrice, int keyNum, int recoveryNum, Action<bool> acceptAction)
    {
        InternalShowTowerKeyRecoveryConfirmDialog(() => GenerateTowerKeyRecoveryBriefTextForCP(chargeItemPrice, keyNum, recoveryNum), 
		() => acceptAction(true));
    }
    
    /// <summary>
    /// The same refreshing two-button dialog as the dungeon one, but with the AutoMiddle size; the
    /// callback runs before the close.
    /// </summary>
    private void InternalShowTowerKeyRecoveryConfirmDialog(Func<string> getText, Action acceptAction)
    {
        var briefText = getText();
        GameModel.Current.ShowDialog
		(
			briefText, 
			new CommonDialogWindow.ButtonStruct
			(
				TermDefinition.Instance.Accept, 
				_ =>
				{
					acceptAction.TryInvoke();
					GameModel.Current.CloseDialog();
				}
			),
			new CommonDialogWindow.ButtonStruct
			(
				TermDefinition.Instance.Decline, 
				_ => GameModel.Current.CloseDialog()
			),
			CommonDialogWindow.DialogSize.AutoMiddle,
			(w) => 
			{
				Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1)).TakeUntilDisable(w.gameObject).Subscribe(_ => 
				{
					w.SetDialogMessage(getText());
				});
			}
		);
    }

    /// <summary>
    /// The short overloads all allow a scene change and the offer button, and differ only in the
    /// close action and the message passed.
    /// </summary>
    public void ShopNotEnoughCPPopup(int chargeItemId, int price)
    {
        ShopNotEnoughCPPopup(chargeItemId, price, true, true, null);
    }

    public void ShopNotEnoughCPPopup(int chargeItemId, int price, string confirmMessage)
    {
        ShopNotEnoughCPPopup(chargeItemId, price, true, true, null, confirmMessage);
    }

	public void ShopNotEnoughCPPopup(int chargeItemId, int price, Action closeAction)
	{
		ShopNotEnoughCPPopup(chargeItemId, price, true, true, closeAction);
	}

	/// <summary>
	/// Branches on IsSoldCp. The shop window receives every option, while the fallback close dialog
	/// uses only the message and the close action, so changesScene and showOfferButton take effect
	/// only in the first case.
	/// </summary>
	public void ShopNotEnoughCPPopup(int chargeItemId, int price, bool changesScene, bool showOfferButton, Action closeAction, string confirmMessage = null)
    {
        var cp = GameModel.Current.User.UserPoint.Cp;
        
        if (GameModel.Current.User.IsSoldCp)
        {
            GameModel.Current.OpenShopNotEnoughCPPopupWindow(chargeItemId, price, changesScene, showOfferButton, closeAction, confirmMessage);
        }
        else
        {
			// A null message falls back to the default term, while an empty string is kept as
			// given.
			var message = confirmMessage ?? TermDefinition.Instance.NotEnoughCPWannaBuyCP;
            GameModel.Current.Dialog.ShowCloseDialog(null, message + "\n\n"
                + Constants.DefaultFontColorTag + string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, (int)cp, price), closeAction);
        }
    }

    /// <summary>
    /// Used by the entry points for a null master or an item whose IsSold is false.
    /// </summary>
    private void ShopSoldOutDialog()
    {
        GameModel.Current.Dialog.ShowCloseDialog(string.Empty, TermDefinition.Instance.SoldOutChargeItem, null);
    }
    
    public string ParseDate(string dateStr)
    {
        return ParseDate(dateStr, false);
    }
    
    /// <summary>
    /// Parses with DateTime.Parse, which throws FormatException on text it cannot read, and
    /// rewrites the value as year/month/day and 24-hour time. cr puts a line break instead of a
    /// space between the two; the public overload always passes false.
    /// </summary>
    private string ParseDate(string dateStr, bool cr)
    {
		var date = DateTime.Parse(dateStr);
        return date.ToString("yyyy/MM/dd" + ((!cr)? " " : "\n") + "HH:mm:ss");
    }

    /// <summary>
    /// A missing master is treated the same as an item that is not on sale.
    /// </summary>
    private bool IsSoldOutInShop(ChargeItemMaster chargeItemMaster)
    {
        if (chargeItemMaster == null)
		{
			return true;
		}
        if (!chargeItemMaster.IsSold)
		{
			return true;
		}
        return false;
    }

	/// <summary>
	/// Every ticket-or-CP branch in this class goes through this forwarder to the user's coupon
	/// data.
	/// </summary>
	private bool HasRelatedTicket(int itemID)
	{
		return GameModel.Current.User.UserCoupon.HasRelatedTicket(itemID);
	}

    /// <summary>
    /// Shows the ticket count now and after consuming NeedCoupon; for example, 3 held and
    /// NeedCoupon 1 fill the format slots with 3 and 2.
    /// </summary>
    private string GetConsumptionItemText(CouponMaster couponMaster)
    {
		var possesionItemNuber = GameModel.Current.User.UserCoupon.RelatedItemNum(couponMaster.ItemId);
        var usedItemNumber = couponMaster.NeedCoupon;
        var itemQuestion = TermDefinition.Instance.ChargeItemConsumePossessionItemQuestion;
        var itemQuestionText = string.Format(TermDefinition.Instance.CurrentItemNumAndUsedItemNum, possesionItemNuber, possesionItemNuber - usedItemNumber);
		return "[#24162A]" + itemQuestion + "\n" + itemQuestionText ;
    }
}
