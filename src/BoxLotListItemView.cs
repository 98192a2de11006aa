/*
 * Configures a box lot entry. The base SetData handles the title, image and detail and lineup
 * buttons, then this adds reset, remaining-cards, single-draw and continuous-draw controls from
 * one BoxLotInfo. One flag, computed from price type and remaining stock, drives both draw
 * buttons' enabled state and their colour tags. The remaining-cards dialog is filled here but kept
 * hidden until its button is pressed.
 */
using System;
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Sound;
using EZGUI;
using UnityEngine;
using UniRx;

public class BoxLotListItemView : BaseLotListItemView
{
    [SerializeField]
    private NGUIButton resetButton;

    [SerializeField]
    private NGUIButton remainButton;

    [SerializeField]
    private BoxLotRemainConfirmView boxLotRemainConfirmDialog;

    [SerializeField]
    private UILabel drawingCardTotalCount;

    [SerializeField]
    private NGUIButton drawLotButton;

    [SerializeField]
    private UISprite drawLotIcon;

    [SerializeField]
    private UILabel drawLotPrice;

    [SerializeField]
    private NGUIButton continueDrawLotButton;

    [SerializeField]
    private UISprite continueDrawLotIcon;

    [SerializeField]
    private UILabel continueDrawLotPrice;

    [SerializeField]
    private UISprite outOfStock;

    public void SetData(LotController controller, BoxLotInfo boxLotInfo)
    {
        SetData(controller, LotCategory.Box, boxLotInfo.LotGroupId, boxLotInfo.ImageUrl);

        this.resetButton.Text = string.Format(TermDefinition.Instance.BoxLotResetCount, boxLotInfo.ResetLimitCount, boxLotInfo.ResetMaxCount);
        // Reset is possible only while ResetLimitCount is positive; at 0 the button is disabled
        // but still shows the count pair.
        this.resetButton.Button.isEnabled = boxLotInfo.ResetLimitCount >0;
		RxUtility.OnClickAsObservable(this.resetButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe(_ => 
		{
			controller.ShowBoxLotResetConfirmDialog(boxLotInfo);
		}).AddTo( this );

		var lineup = GameModel.Current.Master.GetLineupMaster( boxLotInfo.LotGroupId );
		var cardCounts = lineup.CardCount;
		var remainCount = boxLotInfo.GetBoxCardsRemainCount();

        this.remainButton.Text = string.Format( TermDefinition.Instance.RemainingCardN, remainCount );
        // The dialog is populated up front and hidden, so the remain button only has to activate
        // it.
        boxLotRemainConfirmDialog.SetData(boxLotInfo, true);
        Utility.SetActiveSelf(boxLotRemainConfirmDialog.gameObject, false);

		RxUtility.OnClickAsObservable(this.remainButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe(_ =>
		{
            Utility.SetActiveSelf(boxLotRemainConfirmDialog.gameObject, true);
		}).AddTo( this );


        drawingCardTotalCount.text = string.Format(TermDefinition.Instance.DrawingCardTotalCount, cardCounts);

        // Drawing is allowed only for lots priced in Cp that still report IsRemain; any other
        // price type disables both draw buttons.
        var isEnableLotButton = boxLotInfo.Lot.LotPriceType == LotPriceType.Cp && boxLotInfo.Lot.IsRemain? true : false;

        drawLotButton.Text = (!isEnableLotButton ? "[C8C8C8]" : "[FFFFFF]") + string.Format(TermDefinition.Instance.DrawLotCount, 1);
        drawLotButton.Button.isEnabled = isEnableLotButton;

		RxUtility.OnClickAsObservable(this.drawLotButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe(_ =>
		{
            controller.OnDrawLot(boxLotInfo.LotGroupId, false);
		}).AddTo( this );

        drawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
        drawLotPrice.text = (!isEnableLotButton ? "[C8C8C8]" : "[FFFFFF]") + string.Format(TermDefinition.Instance.LotPrice, boxLotInfo.Lot.Price);

        // A ContinueDrawableMaxCount of zero or less is shown as 1, so the continuous button never
        // advertises zero draws.
        continueDrawLotButton.Text = (!isEnableLotButton ? "[C8C8C8]" : "[FFFFFF]") + string.Format(TermDefinition.Instance.DrawLotCount, boxLotInfo.Lot.ContinueDrawableMaxCount <= 0 ? 1 : boxLotInfo.Lot.ContinueDrawableMaxCount);
        continueDrawLotButton.Button.isEnabled = isEnableLotButton;

		RxUtility.OnClickAsObservable(this.continueDrawLotButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe(_ =>
		{
            controller.OnDrawLot(boxLotInfo.LotGroupId, true);
		}).AddTo( this );

        continueDrawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
        // The price uses the same clamped count: a Price of 300 with a maximum of 10 shows 3000,
        // and with a maximum of 0 shows 300.
        continueDrawLotPrice.text = (!isEnableLotButton ? "[C8C8C8]" : "[FFFFFF]") + string.Format(TermDefinition.Instance.LotPrice, boxLotInfo.Lot.Price * (boxLotInfo.Lot.ContinueDrawableMaxCount <= 0 ? 1 : boxLotInfo.Lot.ContinueDrawableMaxCount));

        // The out-of-stock marker follows the remaining card count, independent of
        // isEnableLotButton.
        Utility.SetActiveSelf(outOfStock.gameObject, remainCount <= 0);
    }
}
