/*
 * Fills one gold lot card that has a single-draw button and an eleven-draw button, each with a
 * ticket count line, an icon, a price label and an optional strikethrough. SetData first resets
 * every widget to a blank, disabled state and wires both buttons to the controller. It then fills
 * the single-draw side from GetLot and the continue side from GetContinueLot, picking the layout
 * by the lot's price type. A side is filled only when its lot and its Cp-priced counterpart both
 * exist and its ticket type matches; otherwise it stays blank.
 */
using System;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UniRx;
using UnityEngine;

public class GoldLotListItemView : BaseLotListItemView
{
	/// <summary>
	/// Text beside limitIcon: the gold ticket count, or the remaining low-cost limit when the icon
	/// is hidden.
	/// </summary>
	[SerializeField] private UILabel limitCount;
	[SerializeField] private UISprite limitIcon;
	[SerializeField] private UILabel continueLimitCount;
	[SerializeField] private UISprite continueLimitIcon;
	[SerializeField] private NGUIButton drawLotButton;
	[SerializeField] private UISprite drawLotIcon;
	[SerializeField] private UILabel drawLotPrice;
	[SerializeField] private UISprite drawLotStrikethrough;
	[SerializeField] private NGUIButton continueDrawLotButton;
	[SerializeField] private UISprite continueDrawLotIcon;
	[SerializeField] private UILabel continueDrawLotPrice;
	[SerializeField] private UISprite continueDrawLotStrikethrough;

	/// <summary>
	/// The click subscriptions made here are tied to this component's GameObject through AddTo, so
	/// they are disposed when it is destroyed.
	/// </summary>
	public void SetData(LotController controller, GoldLotInfo goldLotInfo)
	{
		base.SetData(controller, LotCategory.Gold, goldLotInfo.LotGroupId, goldLotInfo.ImageUrl);

		// These defaults remain when the lot data is missing, the ticket type does not match, or
		// the price type is not one of the three handled cases.
		limitCount.text = string.Empty;
		limitIcon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(goldLotInfo.TicketLotType);

		continueLimitCount.text = string.Empty;
		continueLimitIcon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(goldLotInfo.ContinueTicketLotType);

		drawLotButton.Text = string.Empty;
		drawLotButton.Button.isEnabled = false;
		// ThrottleFirst lets the first click through and drops further clicks for one second, so a
		// quick double tap sends one request; false asks the controller for a single draw.
		drawLotButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1.0)).Subscribe(_ =>
		{
			controller.OnDrawLot(goldLotInfo.LotGroupId, false);
		}).AddTo(this);
		drawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
		drawLotPrice.text = string.Empty;
		Utility.SetActiveSelf(drawLotStrikethrough.gameObject, false);

		continueDrawLotButton.Text = string.Empty;
		continueDrawLotButton.Button.isEnabled = false;
		// Same throttling as the single button, with true asking the controller for the continue
		// draw.
		continueDrawLotButton.OnClickAsObservable().ThrottleFirst(TimeSpan.FromSeconds(1.0)).Subscribe(_ =>
		{
			controller.OnDrawLot(goldLotInfo.LotGroupId, true);
		}).AddTo(this);
		continueDrawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
		continueDrawLotPrice.text = string.Empty;
		Utility.SetActiveSelf(continueDrawLotStrikethrough.gameObject, false);

		var lot = goldLotInfo.GetLot();
		// The Cp-priced lot is fetched separately because the LowCostCp case shows its price
		// before the arrow, and the side is skipped entirely when it is absent.
		var cpLot = goldLotInfo.GetLot(LotPriceType.Cp);
		if (lot != null && cpLot != null && goldLotInfo.TicketLotType == TicketLotType.Gold)
		{
			switch (lot.LotPriceType)
			{
				case LotPriceType.Cp:
					// The label sits to the right of the ticket icon: x is half the icon width,
					// floored, so an icon 41 wide puts the label at x 20.
					limitCount.text = string.Format(TermDefinition.Instance.LotPrice, goldLotInfo.GoldTicket);
					{
						var lp = limitCount.transform.localPosition;
						lp.x = Mathf.FloorToInt(limitIcon.width / 2.0f);
						limitCount.transform.localPosition = lp;
					}
					Utility.SetActiveSelf(limitIcon.gameObject, true);
					// NGUI color tags make the text white while draws remain and grey otherwise;
					// the button is enabled on the same condition.
					drawLotButton.Text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 1);
					drawLotButton.Button.isEnabled = lot.IsRemain;
					drawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
					drawLotPrice.text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, lot.Price);
					Utility.SetActiveSelf(drawLotStrikethrough.gameObject, false);
					break;
				case LotPriceType.LowCostCp:
					// The low-cost layout hides the ticket icon and moves the label back to x 0,
					// showing the remaining low-cost limit instead of a ticket count.
					limitCount.text = string.Format(TermDefinition.Instance.LowCostLimitCount, goldLotInfo.LowCostLimitCount);
					{
						var lp = limitCount.transform.localPosition;
						lp.x = 0.0f;
						limitCount.transform.localPosition = lp;
					}
					Utility.SetActiveSelf(limitIcon.gameObject, false);
					drawLotButton.Text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 1);
					drawLotButton.Button.isEnabled = lot.IsRemain;
					drawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
					// The label shows the Cp price, then the arrow term, then the low-cost price
					// as a plain number.
					drawLotPrice.text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, cpLot.Price) + TermDefinition.Instance.RightArrow + (lot.Price).ToString();
					{
						// The strikethrough is half the font size per digit of the Cp price, with
						// zero or negative prices counted as one digit. Font size 24 and price 300
						// give 12 * (floor(log10 300) + 1) = 12 * 3 = 36, anchored from offset 12
						// to 48.
						var strikethroughWidth = Mathf.FloorToInt(drawLotPrice.fontSize / 2.0f) * (Mathf.FloorToInt(Mathf.Log10(cpLot.Price <= 0 ? 1 : cpLot.Price)) + 1);
						drawLotStrikethrough.width = strikethroughWidth;
						drawLotStrikethrough.leftAnchor.Set(0.0f, Mathf.FloorToInt(drawLotPrice.fontSize / 2.0f));
						drawLotStrikethrough.rightAnchor.Set(0.0f, Mathf.FloorToInt(drawLotPrice.fontSize / 2.0f) + strikethroughWidth);
					}
					Utility.SetActiveSelf(drawLotStrikethrough.gameObject, true);
					break;
				case LotPriceType.Ticket:
					limitCount.text = string.Format(TermDefinition.Instance.LotPrice, goldLotInfo.GoldTicket);
					{
						var lp = limitCount.transform.localPosition;
						lp.x = Mathf.FloorToInt(limitIcon.width / 2.0f);
						limitCount.transform.localPosition = lp;
					}
					Utility.SetActiveSelf(limitIcon.gameObject, true);
					drawLotButton.Text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 1);
					drawLotButton.Button.isEnabled = lot.IsRemain;
					// Ticket pricing swaps the Cp icon for the ticket type's sprite and shows the
					// lot's own price.
					drawLotIcon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(goldLotInfo.TicketLotType);
					drawLotPrice.text = (lot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, lot.Price);
					Utility.SetActiveSelf(drawLotStrikethrough.gameObject, false);
					break;
			}
		}

		// The continue side mirrors the single draw, but it requires ContinueGold and labels its
		// button with 11 draws.
		var continueLot = goldLotInfo.GetContinueLot();
		var continueCpLot = goldLotInfo.GetContinueLot(LotPriceType.Cp);
		if (continueLot != null && continueCpLot != null && goldLotInfo.ContinueTicketLotType == TicketLotType.ContinueGold)
		{
			switch (continueLot.LotPriceType)
			{
				case LotPriceType.Cp:
					continueLimitCount.text = string.Format(TermDefinition.Instance.LotPrice, goldLotInfo.ContinueGoldTicket);
					{
						var lp = continueLimitCount.transform.localPosition;
						lp.x = Mathf.FloorToInt(continueLimitIcon.width / 2.0f);
						continueLimitCount.transform.localPosition = lp;
					}
					Utility.SetActiveSelf(continueLimitIcon.gameObject, true);
					continueDrawLotButton.Text = (continueLot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 11);
					continueDrawLotButton.Button.isEnabled = continueLot.IsRemain;
					continueDrawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
					continueDrawLotPrice.text = (continueLot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, continueLot.Price);
					Utility.SetActiveSelf(continueDrawLotStrikethrough.gameObject, false);
					break;
				case LotPriceType.LowCostCp:
					continueLimitCount.text = string.Format(TermDefinition.Instance.LowCostLimitCount, goldLotInfo.ContinueLowCostLimitCount);
					{
						var lp = continueLimitCount.transform.localPosition;
						lp.x = 0.0f;
						continueLimitCount.transform.localPosition = lp;
					}
					Utility.SetActiveSelf(continueLimitIcon.gameObject, false);
					continueDrawLotButton.Text = (continueLot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 11);
					continueDrawLotButton.Button.isEnabled = continueLot.IsRemain;
					continueDrawLotIcon.spriteName = Constants.CpSpriteNameForNGUI;
					// This uses the same arrow layout as the single side, with the continue Cp
					// lot's price placed first.
					continueDrawLotPrice.text = (continueLot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, continueCpLot.Price) + TermDefinition.Instance.RightArrow + (continueLot.Price).ToString();
					{
						// Same width formula as the single side, applied to the continue Cp price
						// and the continue label's font size.
						var strikethroughWidth = Mathf.FloorToInt(continueDrawLotPrice.fontSize / 2.0f) * (Mathf.FloorToInt(Mathf.Log10(continueCpLot.Price <= 0 ? 1 : continueCpLot.Price)) + 1);
						continueDrawLotStrikethrough.width = strikethroughWidth;
						continueDrawLotStrikethrough.leftAnchor.Set(0.0f, Mathf.FloorToInt(drawLotPrice.fontSize / 2.0f));
						continueDrawLotStrikethrough.rightAnchor.Set(0.0f, Mathf.FloorToInt(drawLotPrice.fontSize / 2.0f) + strikethroughWidth);
					}
					Utility.SetActiveSelf(continueDrawLotStrikethrough.gameObject, true);
					break;
				case LotPriceType.Ticket:
					Utility.SetActiveSelf(continueLimitIcon.gameObject, true);
					continueLimitCount.text = string.Format(TermDefinition.Instance.LotPrice, goldLotInfo.ContinueGoldTicket);
					{
						var lp = continueLimitCount.transform.localPosition;
						lp.x = Mathf.FloorToInt(continueLimitIcon.width / 2.0f);
						continueLimitCount.transform.localPosition = lp;
					}
					continueDrawLotButton.Text = (continueLot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.DrawLotCount, 11);
					continueDrawLotButton.Button.isEnabled = continueLot.IsRemain;
					// The icon uses the continue ticket type's sprite instead of the Cp sprite.
					continueDrawLotIcon.spriteName = Constants.GetTicketLotSpriteNameForNGUI(goldLotInfo.ContinueTicketLotType);
					continueDrawLotPrice.text = (continueLot.IsRemain ? "[FFFFFF]" : "[C8C8C8]") + string.Format(TermDefinition.Instance.LotPrice, continueLot.Price);
					Utility.SetActiveSelf(continueDrawLotStrikethrough.gameObject, false);
					break;
			}
		}
	}
}
