/*
 * Fills one shop list row, either for a pair of charge items or for the deck cost-up entry, and
 * creates the row's purchase button at runtime from a prefab. SetData stores both items, the
 * deadline text and a callback. A tap hands those back to the callback together with
 * ConfirmPurchasePopup, so the receiver can let the user pick an item and then run this row's
 * confirm-and-purchase flow. On success, the result dialog's close action reloads the scene.
 */
using UnityEngine;
using System;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class ChargeItemView : MonoBehaviour
{
    /// <summary>
    /// Empty means no current deadline. A non-empty value switches the button to the extend label
    /// and adds the end-time line.
    /// </summary>
    string deadlineText = string.Empty;
    /// <summary>
    /// Receives the upper item, the lower item, the deadline and the purchase continuation. It is
    /// stored in SetData and invoked on each tap.
    /// </summary>
    Action<ChargeItemMaster, ChargeItemMaster, string, Action<ChargeItemMaster>> itemButtonAction;
    Action costUpButtonAction;
    ChargeItemMaster itemUpper;
    ChargeItemMaster itemLower;

    [SerializeField]
    EZGUI.SpriteText itemName   ;
    [SerializeField]
    EZGUI.SpriteText comment    ;
    [SerializeField]
    EZGUI.SpriteText otherComments;
    [SerializeField]
    GameObject purchaseButton   ;


    public void SetData(ChargeItemMaster itemUpSide, ChargeItemMaster itemBelowSide, string deadline, Action<ChargeItemMaster, ChargeItemMaster, string, Action<ChargeItemMaster>> itemButtonAction)
    {
        itemName.Text = string.Empty;
        comment.Text = string.Empty;

        deadlineText = deadline ?? string.Empty;

        this.itemButtonAction = itemButtonAction;

        // With both items null the row stays blank and no button is created, but the callback is
        // already stored.
        if (itemUpSide == null && itemBelowSide == null)
        {
            return;
        }

        this.itemUpper = itemUpSide;
        this.itemLower = itemBelowSide;

        var buttonX = 131.5f;
        var buttonSize = new Vector2(74, 42);

        // Each call instantiates and parents a new button, so calling SetData twice on one row
        // adds a second button.
        var instantiatedButton = GameObject.Instantiate(purchaseButton) as GameObject;
        instantiatedButton.transform.parent = transform;
        instantiatedButton.transform.localPosition = new Vector3(buttonX, 0, -1);

        var itemButton = instantiatedButton.GetComponent<CommonUIButton>();
        itemButton.SetSize(buttonSize.x, buttonSize.y);
        itemButton.SetInputDelegate(OnItemButton);

        
        // The lower item supplies the name and comment when present, else the upper item does; the
        // early return only guards the case where both are null.
        var shownItem = itemLower ?? itemUpper;
        comment.Text = shownItem.ChargeItemComment ?? string.Empty;
        // With a deadline, a newline is appended to the comment and the other comment line shows
        // the end-time term and the parsed date after a colour tag.
        if (!string.IsNullOrEmpty(deadlineText))
        {
            comment.Text += "\n";
            otherComments.Text = "[#E495FF]"+TermDefinition.Instance.ChargeItemEndTime+ string.Empty + GameModel.Current.ChargeItemPopupController.ParseDate(deadlineText);
        }
        itemName.Text = shownItem.ChargeItemName;

        // The button is enabled when either item has IsSold set. With IsSold false on both, the
        // row is shown but the button stays disabled.
        var soldOut = (itemUpper != null && itemUpper.IsSold) || (itemLower != null && itemLower.IsSold);
        itemButton.Text = string.IsNullOrEmpty(deadlineText)?TermDefinition.Instance.Buy:TermDefinition.Instance.ExtendDays;
        itemButton.controlIsEnabled = soldOut;
    }

    public void SetDataForCostUp(Action costUpAction)
    {
        itemName.Text = string.Empty;
        comment.Text = string.Empty;

        var buttonX = 131.5f;
        var buttonSize = new Vector2(74, 42);

        var instantiatedButton = GameObject.Instantiate(purchaseButton) as GameObject;
        instantiatedButton.transform.parent = transform;
        instantiatedButton.transform.localPosition = new Vector3(buttonX, 0, -1);

        var itemButton = instantiatedButton.GetComponent<CommonUIButton>();
        itemButton.SetSize(buttonSize.x, buttonSize.y);
        itemButton.SetInputDelegate(OnCostUpButton);
        costUpButtonAction = costUpAction;
        comment.Text = TermDefinition.Instance.DeckCostUpComment;
        itemName.Text = TermDefinition.Instance.DeckCostUp;
        itemButton.Text = TermDefinition.Instance.Buy;
        itemButton.controlIsEnabled = true;
    }

    private void OnItemButton(ref EZGUI.POINTER_INFO ptr)
    {
        // Only taps act; every other pointer event returns here.
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        if (itemButtonAction == null)
        {
            return;
        }

        // ConfirmPurchasePopup is passed on, so whichever item the receiver chooses is bought with
        // this row's deadline text.
        itemButtonAction(itemUpper, itemLower, deadlineText, ConfirmPurchasePopup);
    }

    private void OnCostUpButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        costUpButtonAction();
    }

    void ResultPopup(string message)
    {
        // Closing the result dialog reloads the current scene, so the whole shop is rebuilt.
        GameModel.Current.Dialog.ShowCloseDialog(null, message, GameModel.Current.SceneChanger.Reload);
    }

    void ConfirmPurchasePopup(ChargeItemMaster item)
    {
        GameModel.Current.ChargeItemPopupController.ShopConfirmPurchasePopup(item.ChargeItemId, deadlineText, () =>
        {
            GameModel.Current.IndicatorController.BeginIndicator();

            // The indicator brackets the request. On error it ends and the flow stops without any
            // dialog. On success the current dialog is closed before the server's message is
            // shown.
            GameModel.Current.CpCharger.PurchaseChargeItem(item.ChargeItemId).OnComplete(res =>
            {
                GameModel.Current.IndicatorController.EndIndicator();

                if (res.Error != null)
                {
                    return;
                }

                var response = res.Result;

                GameModel.Current.CloseDialog();
                ResultPopup(response.Message);
            });
        });
    }
}
