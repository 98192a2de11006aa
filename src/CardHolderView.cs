/*
 * Shows the card holder count as "current/max" and switches between the normal and the at-limit
 * holder graphic. Initialize must run first. It stores the LotController, hooks LotInfoUpdated so
 * the label refreshes on every lot update, and wires the expand button, whose tap asks the
 * controller to buy more holders.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;

public class CardHolderView : EventDrivenBehavior
{
    [SerializeField]
    SpriteText holderText;
    [SerializeField]
    GameObject defaultHolder;
    [SerializeField]
    GameObject maxHolder;

    [SerializeField]
    CommonUIButton expandCardHolderButton;

    LotController lotController;

    public void Initialize(LotController lotController)
    {
        this.lotController = lotController;

        GameModel.Current.Lot.LotInfoUpdated += LotInfoUpdate;
        AddDisposable(GameModel.Current.Lot, x => x.LotInfoUpdated -= LotInfoUpdate);

        expandCardHolderButton.SetInputDelegate(OnExpandCardHolderButton);
    }

    /// <summary>
    /// The label is the holder term, a line break, then the owned count over the card model's
    /// maximum. For example, 35 owned of 100 puts "35/100" on the second line.
    /// </summary>
    void LotInfoUpdate(LotInfo info)
    {
        var currentHolder = info.HasCardCount;
        var maxHolder = GameModel.Current.Card.MaxCardNum;
        holderText.Text = string.Format("{0}\n{1}/{2}", TermDefinition.Instance.CardHoldersCount, currentHolder, maxHolder);
    }

    /// <summary>
    /// The default holder shows only when the add-card charge item exists, is on sale and the
    /// holder limit is not reached; otherwise the max holder shows. Ends by redrawing the label
    /// from the current LotInfo.
    /// </summary>
    public void UpdateView()
    {
        var item = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_USER_CARD);

        var isSold = item != null && item.IsSold;

        var isLimit = GameModel.Current.Lot.IsCardHolderLimit();

        var showable = isSold && !isLimit;

        Utility.SetActiveRecursively(defaultHolder.gameObject, showable);
        Utility.SetActiveRecursively(maxHolder.gameObject, !showable);

        LotInfoUpdate(GameModel.Current.Lot.LotInfo);
    }

    void OnExpandCardHolderButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            lotController.PurchaseExpandCardHolder();
        }
    }
}
