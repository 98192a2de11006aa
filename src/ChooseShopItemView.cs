/*
 * Pop-up panel that offers two charge items side by side, each with valid days, price and a buy
 * button. Popup brings the panel in, stores the items and the confirm callback, and labels each
 * side. A tap on a side's button passes that side's item to the callback, while either close
 * button dismisses the panel.
 */
using UnityEngine;
using System;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChooseShopItemView : MonoBehaviour
{
    ChargeItemMaster leftItem;
    ChargeItemMaster rightItem;
    Action<ChargeItemMaster> confirmAction;

    [SerializeField]
    CommonPanelBackground   background  ;
    
    [SerializeField]
    EZGUI.UIButton closeButton;

    [SerializeField]
    EZGUI.SpriteText messageText;

    [SerializeField]
    EZGUI.SpriteText lDay;
    [SerializeField]
    EZGUI.SpriteText lPrice;
    [SerializeField]
    EZGUI.UIButton lButton;

    [SerializeField]
    EZGUI.SpriteText rDay;
    [SerializeField]
    EZGUI.SpriteText rPrice;
    [SerializeField]
    EZGUI.UIButton rButton;

    void Start()
    {
        closeButton.Text = TermDefinition.Instance.Close;
        messageText.Text = TermDefinition.Instance.ShopChooseMessage;
        background.CloseButton.SetInputDelegate(OnCloseButtonPress);
        closeButton.SetInputDelegate(OnCloseButtonPress);
        lButton.SetInputDelegate(OnUpperButtonPress);
        rButton.SetInputDelegate(OnLowerButtonPress);
    }

    public void Popup(ChargeItemMaster leftItem, ChargeItemMaster rightItem, string deadline,  Action<ChargeItemMaster> confirmAction)
    {
        var panel = GetComponent<EZGUI.UIPanel>();
        panel.BringIn();
        this.leftItem = leftItem;
        this.rightItem = rightItem;
        this.confirmAction = confirmAction;
        // Both sides receive the same flag, so a non-empty deadline gives both buttons the extend
        // label unless a ticket applies.
        SetLabel(this.leftItem, ref lDay, ref lPrice, ref lButton, !String.IsNullOrEmpty(deadline));
        SetLabel(this.rightItem, ref rDay, ref rPrice, ref rButton, !String.IsNullOrEmpty(deadline));
    }

    private void SetLabel(ChargeItemMaster item, ref EZGUI.SpriteText day, ref EZGUI.SpriteText price, ref EZGUI.UIButton btn, bool isExtendedValidData)
    {
        // A null item only hides that side's button; its day and price texts keep whatever they
        // last held.
        if (item != null)
        {
            string priceText = string.Empty;

            var itemId = item.ChargeItemId;
            // With a related coupon, the price is the ticket count from the coupon master:
            // NeedCoupon 2 gives "2" plus the ticket term. Otherwise Price 300 gives "300" plus
            // the CP term.
            var hasRelatedTicket = GameModel.Current.User.UserCoupon.HasRelatedTicket(itemId);

            if (hasRelatedTicket)
            {
                var master = GameModel.Current.Master.GetCouponMaster(itemId);
                var needCoupon = master.NeedCoupon;
                priceText = needCoupon.ToString() + TermDefinition.Instance.Ticket;
            }
            else
            {
                priceText = item.Price.ToString() + TermDefinition.Instance.CP;
                
            }
            price.Text = priceText;
            day.Text = item.ValidDays.ToString() + TermDefinition.Instance.Day;
            btn.Text = PurchaseButtonText(hasRelatedTicket, isExtendedValidData, item.IsSold);
            // The button is tappable only when IsSold is true, which matches the purchase label
            // chosen below.
            btn.controlIsEnabled = item.IsSold;
            btn.Hide(false);
        }
        else
        {
            btn.Hide(true);
        }
    }

    /// <summary>
    /// A related ticket takes priority over an extension, and an extension over the sold flag. For
    /// example, ticket true with extended true still yields the use-item label.
    /// </summary>
    private string PurchaseButtonText(bool hasRelatedTicket, bool isExtended, bool isSold)
    {
        if (hasRelatedTicket)
        {
            return TermDefinition.Instance.ChargeItemUseItem;
        }
        if (isExtended)
        {
            return TermDefinition.Instance.ExtendDays;
        }
        return isSold ? TermDefinition.Instance.Purchase : TermDefinition.Instance.CannotPurchase;
    }


    /// <summary>
    /// The left item is the upper item of the list row, and it is forwarded unchanged to the
    /// confirm callback.
    /// </summary>
    private void OnUpperButtonPress(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP && confirmAction != null)
        {
            confirmAction(leftItem);
        }
    }

    private void OnLowerButtonPress(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP && confirmAction != null)
        {
            confirmAction(rightItem);
        }
    }

    private void OnCloseButtonPress(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            var panel = GetComponent<EZGUI.UIPanel>();
            panel.Dismiss();
        }
    }
}
