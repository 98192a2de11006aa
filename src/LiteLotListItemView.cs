/*
 * Fills one lite lot card with a single draw button, a price icon, a price label and a tutorial
 * marker. The button starts blank and disabled and is filled according to the lot's price type.
 * The marker shows only for the first lite lot group, and only while the tutorial lite lots all
 * remain.
 */
using System;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

public class LiteLotListItemView : BaseLotListItemView
{
	[SerializeField] private NGUIButton drawLotButton;
	[SerializeField] private UISprite drawLotIcon;
	[SerializeField] private UILabel drawLotPrice;
	[SerializeField] private UISprite drawLotTutorialNavi;

	public void SetData(LotController controller, LiteLotInfo liteLotInfo)
	{
		base.SetData(controller, LotCategory.Lite, liteLotInfo.LotGroupId, liteLotInfo.ImageUrl);

		drawLotButton.Text = string.Empty;
		drawLotButton.Button.isEnabled = false;
		// Clicks are throttled to one per second; false asks the controller for a single draw.
		drawLotButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1.0)).Subscribe(_ =>
		{
			controller.OnDrawLot(liteLotInfo.LotGroupId, false);
		}).AddTo(this);
		drawLotIcon.spriteName = Constants.KpSpriteNameForNGUI;
		drawLotPrice.text = string.Empty;

		var lot = liteLotInfo.GetLot();
		if (lot != null)
		{
			switch (lot.LotPriceType)
			{
				// Free lots hide the Kp icon and show the free term in place of a price.
				case LotPriceType.FreeFirst:
				case LotPriceType.Free:
					drawLotButton.Text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 1);
					drawLotButton.Button.isEnabled = lot.IsRemain;
					Utility.SetActiveSelf(drawLotIcon.gameObject, false);
					drawLotPrice.text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + TermDefinition.Instance.FreeLot;
					break;
				case LotPriceType.Kp:
					// A ContinueDrawableMaxCount of zero or less is treated as 1, and the price is
					// multiplied by the same count: a price of 100 with a count of 10 labels the
					// button 10 draws at 1000.
					drawLotButton.Text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, lot.ContinueDrawableMaxCount <= 0 ? 1 : lot.ContinueDrawableMaxCount);
					drawLotButton.Button.isEnabled = lot.IsRemain;
					Utility.SetActiveSelf(drawLotIcon.gameObject, true);
					drawLotPrice.text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, lot.Price * (lot.ContinueDrawableMaxCount <= 0 ? 1 : lot.ContinueDrawableMaxCount));
					break;
			}
		}

		if (Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.IsLiteLotFirst(liteLotInfo.LotGroupId) &&
			Solleren.TSS.Models.GameModel.Current.Lot.LotInfo.IsTutorialLiteLotAllRemain())
		{
			Utility.SetActiveSelf(drawLotTutorialNavi.gameObject, true);
		}
		else
		{
			Utility.SetActiveSelf(drawLotTutorialNavi.gameObject, false);
		}
	}
}
