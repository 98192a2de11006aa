/*
 * Fills a panel with a box lottery's progress from BoxLotInfo and its lineup master. It shows the
 * cards drawn against the total, the cards remaining, and one gauge per rarity. A subclass reuses
 * SetData and its protected widgets for the reset dialog. If requested, the close button hides the
 * panel instead of destroying it.
 */
using UnityEngine;

using System;

using UniRx;

using Solleren.TSS.Controller.GameSetting;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Rest;
using Solleren.TSS.Rest.RestRequest;

public class BoxLotRemainConfirmView : NGUIBase
{
	[SerializeField]
	protected UILabel title;

	[SerializeField]
	protected NGUIButton closeButton;

	[SerializeField]
	protected UILabel drawLabel;

	[SerializeField]
	protected UILabel drawCount;

	[SerializeField]
	protected UILabel remainLabel;

	[SerializeField]
	protected UILabel remainCount;

	[SerializeField]
	protected InnerRarityDraw legend;

	[SerializeField]
	protected InnerRarityDraw geruRare;

	[SerializeField]
	protected InnerRarityDraw ultraRare;

	[SerializeField]
	protected InnerRarityDraw superRare;

	[SerializeField]
	protected InnerRarityDraw rare;

	[Serializable]
	protected class InnerRarityDraw
	{
		public UILabel count;
		
		[SerializeField]
		public UIProgressBar gauge;
	}

	public void SetData(
		BoxLotInfo boxLotInfo,
		bool isCloseButton = true)
	{
		// The lineup master found by the box's LotGroupId supplies the title and every total shown
		// below.
		var lineup = GameModel.Current.Master.GetLineupMaster(boxLotInfo.LotGroupId);
		
		title.text = lineup.Name;

		// 閉じるボタンを表示
		if (isCloseButton)
		{
			// The close button gets empty text here, and a subscription is added only when
			// isCloseButton is true.
			closeButton.Text = string.Empty;
			// The close button deactivates the panel rather than destroying it, so the panel can
			// be shown again later.
			RxUtility.OnClickAsObservable(closeButton)
				.ThrottleFirst(TimeSpan.FromSeconds(1f))
				.Subscribe(_ => { Utility.SetActiveSelf(this.gameObject, false); })
				.AddTo(this);
		}

		var remainCardCount = boxLotInfo.GetBoxCardsRemainCount();
		var totalCardCount = lineup.CardCount;
		
		drawLabel.text = TermDefinition.Instance.BoxLotRemainConfirmDrawLabel;
		// Shows drawn over total. For example, a lineup of 100 cards with 30 still in the box
		// shows "70/100".
		drawCount.text = (totalCardCount - remainCardCount) + "/" + totalCardCount;
		
		remainLabel.text = TermDefinition.Instance.BoxLotRemainConfirmRemainLabel;
		remainCount.text = remainCardCount.ToString();
		
		// レア度ごとのゲージの設定
		SetRarityDraw(legend,    boxLotInfo.GetBoxCardsRemainCount(Rarity.Legend),    lineup.LegendCardCount);
		// Each rarity pairs the cards of that rarity left in the box with the lineup's count for
		// the same rarity.
		SetRarityDraw(geruRare,  boxLotInfo.GetBoxCardsRemainCount(Rarity.GeruRare),  lineup.GeruRareCardCount);
		SetRarityDraw(ultraRare, boxLotInfo.GetBoxCardsRemainCount(Rarity.UltraRare), lineup.UltraRareCardCount);
		SetRarityDraw(superRare, boxLotInfo.GetBoxCardsRemainCount(Rarity.SuperRare), lineup.SuperRareCardCount);
		SetRarityDraw(rare,      boxLotInfo.GetBoxCardsRemainCount(Rarity.Rare),      lineup.RareCardCount);
	}

	/// <summary>
	/// レア度ごとのゲージの設定
	/// </summary>
	/// <param name="rarityDraw">レア度ごとのゲージ</param>
	/// <param name="boxCardsRemainCount">BOXガチャ内の排出可能カード数</param>
	/// <param name="lineupCardsTotalCount">ラインナップ内のカード総数</param>
	private void SetRarityDraw(InnerRarityDraw rarityDraw, int boxCardsRemainCount, int lineupCardsTotalCount)
	{
		// The gauge is the fraction still in the box, so 3 of 12 gives 0.25. When the lineup has
		// no cards of this rarity, the total is 0 and the gauge is set to 0 instead of dividing.
		rarityDraw.gauge.value = (lineupCardsTotalCount > 0)
			? ((float)boxCardsRemainCount / lineupCardsTotalCount)
			: 0f;
		// The label shows remaining over total, for example "3/12".
		rarityDraw.count.text  = boxCardsRemainCount + "/" + lineupCardsTotalCount;
	}
}
