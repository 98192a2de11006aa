/*
 * Fills one ticket-lot entry that has a single-draw button and a draw-to-the-end button. After the
 * base SetData, the ticket icon and ticket amount are set. Both buttons then share one enabled
 * flag and one color tag. Each click asks the controller to draw for this group, passing false for
 * the single draw and true for the continuous one. Both buttons are enabled only when the lot is
 * priced in tickets, has stock, and its ticket type is neither Ticket nor ContinueGold.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;
using System;

/// <summary>
/// チケットくじのリストアイテムのView
/// </summary>
public class TicketLotListItemView : BaseLotListItemView
{
    /// <summary>チケットアイコン</summary>
    [SerializeField]
    private UISprite icon = null;
    /// <summary>チケット</summary>
    [SerializeField]
    private UILabel ticket = null;
    /// <summary>くじを引くボタン</summary>
    [SerializeField]
    private NGUIButton drawLotButton = null;
    /// <summary>くじを引くアイコン</summary>
    [SerializeField]
    private UISprite drawLotIcon = null;
    /// <summary>くじを引くバリュー</summary>
    [SerializeField]
    private UILabel drawLotPrice = null;
    /// <summary>ラストまで引くボタン</summary>
    [SerializeField]
    private NGUIButton continueDrawLotButton = null;
    /// <summary>ラストまで引くアイコン</summary>
    [SerializeField]
    private UISprite continueDrawLotIcon = null;
    /// <summary>ラストまで引くバリュー</summary>
    [SerializeField]
    private UILabel continueDrawLotPrice = null;

    public void SetData(LotController controller, TicketLotInfo ticketLotInfo)
    {
        SetData(controller, LotCategory.Ticket, ticketLotInfo.LotGroupId, ticketLotInfo.ImageUrl);
        // チケットアイコン・値段を割り当てる
        icon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(ticketLotInfo.TicketLotType);
        // This label shows ticketLotInfo.Ticket, while the buttons' prices below come from
        // Lot.Price.
        ticket.text = string.Format(TermDefinition.Instance.LotPrice, ticketLotInfo.Ticket);
        // くじを引くボタンを割り当てる
        var enabled = ticketLotInfo.Lot.LotPriceType == LotPriceType.Ticket &&
            ticketLotInfo.TicketLotType != TicketLotType.Ticket &&
            ticketLotInfo.TicketLotType != TicketLotType.ContinueGold &&
            ticketLotInfo.Lot.IsRemain;
        // The single-draw button always formats a count of 1.
        drawLotButton.Text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 1);
        // Each SetData call adds a new subscription to both buttons, released only when this
        // component is destroyed.
        drawLotButton.Button.isEnabled = enabled;
        // ドロワー
        drawLotButton.OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(
                _ => controller.OnDrawLot(ticketLotInfo.LotGroupId, false))
            .AddTo(this);
        // くじを引くアイコン・値段を割り当てる
        drawLotIcon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(ticketLotInfo.TicketLotType);
        drawLotPrice.text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, ticketLotInfo.Lot.Price);
        // ラストまで引くボタンを割り当てる
        continueDrawLotButton.Text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, ticketLotInfo.Lot.ContinueDrawableMaxCount <= 0 ? 1 : ticketLotInfo.Lot.ContinueDrawableMaxCount);
        continueDrawLotButton.Button.isEnabled = enabled;
        // ドロワー
        continueDrawLotButton.OnClickAsObservable()
            .ThrottleFirst(TimeSpan.FromSeconds(1))
            .Subscribe(
                _ => controller.OnDrawLot(ticketLotInfo.LotGroupId, true))
            .AddTo(this);
        // くじを引くアイコン・値段を割り当てる
        continueDrawLotIcon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(ticketLotInfo.TicketLotType);
        // The continuous price uses the same clamped count. A price of 5 with a max of 10 shows
        // 50, and with a max of 0 it shows 5.
        continueDrawLotPrice.text = (enabled ? "[FFFFFF]" : "[C8C8C8]") + string.Format(
            TermDefinition.Instance.LotPrice, ticketLotInfo.Lot.Price * (ticketLotInfo.Lot.ContinueDrawableMaxCount <= 0 ? 1 : ticketLotInfo.Lot.ContinueDrawableMaxCount));
    }
}
