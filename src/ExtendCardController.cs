/*
 * Buys card-holder expansions with the user's Cp balance. PurchaseExpandCardHolder looks up the
 * charge item, and the confirmation step checks the balance and either offers more Cp or asks for
 * confirmation. The confirmed request then raises the maximum card count. Subclasses react through
 * the two empty virtual hooks.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using static CommonDialogWindow;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public abstract class ExtendCardController : EventDrivenBehavior
{
    /// <summary>
    /// The open dialog is closed first, even when the item is missing or not on sale; in that case
    /// nothing else happens.
    /// </summary>
    public void PurchaseExpandCardHolder(int receiveNum, int quanty, bool isSelfExpand)
    {
        GameModel.Current.CloseDialog();

        var chargeItem = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_USER_CARD);
        if (chargeItem != null && chargeItem.IsSold)
        {
            this.ShowPurchaseCardHolderConfirmDialog(chargeItem, receiveNum, quanty, isSelfExpand);
        }
    }

    private void ShowPurchaseCardHolderConfirmDialog(ChargeItemMaster chargeItem, int receiveNum, int quanty, bool isSelfExpand)
    {
        var term = TermDefinition.Instance;

        // Totals scale by quantity: price 100 and item value 5 with quanty 3 give a price of 300
        // and 15 more holders. A missing item value adds no holders.
        var price = chargeItem.Price * quanty;
        var holderCount = GameModel.Current.Card.MaxCardNum;
        var expandNum = (int) (chargeItem.Value ?? 0)*quanty;
        var currentCp = GameModel.Current.User.UserPoint.Cp;

        if (GameModel.Current.User.UserPoint.Cp < price)
        {
            var notEnoughCPMessage = (isSelfExpand) ? term.NotEnoughCPWannaBuyCPForCardHolderSelf : term.NotEnoughCPWannaBuyCPForCardHolder;
            GameModel.Current.ChargeItemPopupController.ShopNotEnoughCPPopup(chargeItem.ChargeItemId, price, notEnoughCPMessage);
        }
        else
        {
            var confirmMessage = string.Empty;
            if (isSelfExpand)
            {
                confirmMessage = term.ConfirmPurchaseExpandCardHolderSelf;
            }
            else
            {
                var unitText = receiveNum == 1 ? TermDefinition.Instance.Card : TermDefinition.Instance.AllCard;
                confirmMessage = unitText + term.ConfirmPurchaseExpandCardHolder;
            }
            // Format slots are {0} price, {1} holders added, {2} current Cp, {3} Cp after
            // purchase, {4} current holder count and {5} holder count after.
            var buyMessage = string.Format(confirmMessage, price, expandNum, currentCp, currentCp-price, holderCount, holderCount+expandNum);
            GameModel.Current.ShowConfirmDialog(buyMessage,() => 
            {
                GameModel.Current.CloseDialog();

                this.RequestPurchaseUpMaxCardNum(price, expandNum, quanty);
            }, DialogSize.AutoWide);
        }
    }

    private void RequestPurchaseUpMaxCardNum(int price, int addHolderCount, int quantity)
    {
        // On success the completion dialog opens and OnExpandCardComplete runs at once, before OK
        // is pressed. OK closes the dialog and runs OnClickAfterExpandCardDialogOKButton. An error
        // shows nothing here.
        GameModel.Current.Card.PurchaseUpMaxCardNum(quantity).OnComplete(t =>
        {
            if (t.Error == null)
            {
                GameModel.Current.ShowDialog(
                    string.Format(TermDefinition.Instance.PurchaseExpandCardCompleted, price, addHolderCount),
                    new ButtonStruct(TermDefinition.Instance.Ok, s =>
                    {
                        GameModel.Current.CloseDialog();
                        this.OnClickAfterExpandCardDialogOKButton();
                    }, null),
                    null, DialogSize.AutoWide, AlignmentType.Center);

                this.OnExpandCardComplete();
            }
        });
    }

    protected virtual void OnExpandCardComplete()
    {
    }

    protected virtual void OnClickAfterExpandCardDialogOKButton()
    {
    }
}
