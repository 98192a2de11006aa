using System;
using System.Collections.Generic;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// One row of the medal shop: the prize's icon, name, comment, medal cost and remaining exchanges,
/// with an exchange button. A card prize's icon opens the card's details.
/// </summary>
public class PrizeListItem : MonoBehaviour
{
	[SerializeField]
	private SimpleSprite prizeIconSprite;

	[SerializeField]
	private UIButton iconButton;

	[SerializeField]
	private SpriteText prizeName;

	[SerializeField]
	private SpriteText prizeComment;

	[SerializeField]
	private SpriteText requireMedalLabel;

	[SerializeField]
	private SpriteText prizeCost;

	[SerializeField]
	private SpriteText exchangeCount;

	[SerializeField]
	private UIButton exchangeButton;

	private MedalPrizeItem item;

	private Action<MedalPrizeItem> onExchange;

	private Action<int, List<Skill>> onCardInfo;

	/// <summary>
	/// データ設定
	/// </summary>
	/// <param name="item">景品</param>
	/// <param name="onExchange">交換ボタン</param>
	/// <param name="onCardInfo">カード景品のアイコンをタップしたとき</param>
	public void SetData(MedalPrizeItem item, Action<MedalPrizeItem> onExchange, Action<int, List<Skill>> onCardInfo)
	{
		this.item = item;
		this.onExchange = onExchange;
		this.onCardInfo = onCardInfo;

		this.prizeName.Text = item.PrizeName;
		this.prizeComment.Text = item.PrizeComment ?? string.Empty;
		this.requireMedalLabel.Text = TermDefinition.Instance.RequireMedal;
		this.prizeCost.Text = item.PrizeCost.ToString();
		// No count means the prize can be exchanged any number of times.
		this.exchangeCount.Text = item.ExchangeCount.HasValue
			? string.Format(TermDefinition.Instance.RemainExchanges, item.ExchangeCount.Value)
			: TermDefinition.Instance.InfinityExchanges;

		this.exchangeButton.Text = TermDefinition.Instance.MedalPrizeExchange;
		this.exchangeButton.SetInputDelegate(this.OnExchangeButton);
		// A prize with no exchanges left can't be pressed.
		this.exchangeButton.controlIsEnabled = !item.ExchangeCount.HasValue || item.ExchangeCount.Value > 0;
		this.iconButton.SetInputDelegate(this.OnIconButton);

		this.LoadIcon();
	}

	/// <summary>
	/// The icon comes from the present item sheet when the prize has an image id, else from the
	/// card thumbnail.
	/// </summary>
	private void LoadIcon()
	{
		var target = this.item;
		Utility.SetActive(this.prizeIconSprite.gameObject, false);
		if (target.ImageId != null)
		{
			// 30 images per sheet, on a 5-column grid.
			int result = int.Parse(target.ImageId);
			int imageRectIndex = result % 30;
			GameModel.Current.AssetLoader.GetPresentItemTexture(result / 30, tex =>
			{
				if (this == null || this.item != target)
				{
					return;
				}
				Utility.SetActive(this.prizeIconSprite.gameObject, true);
				this.prizeIconSprite.SetMaterial(new Material(Shader.Find("Unlit/Transparent")));
				this.prizeIconSprite.SetTexture(tex as Texture2D);
				this.prizeIconSprite.SetUVs(new Rect((imageRectIndex % 5) * 0.1953125f, (imageRectIndex / 5) * 0.15625f, 0.1953125f, 0.15625f));
			});
		}
		else if (target.CardNumber.HasValue)
		{
			CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(target.CardNumber.Value);
			if (cardMaster == null)
			{
				return;
			}
			CardThumbnailIndex index = new CardThumbnailIndex(cardMaster.CharacterId);
			GameModel.Current.AssetLoader.GetCardThumbnail(index.Number, tex =>
			{
				if (this == null || this.item != target)
				{
					return;
				}
				Utility.SetActive(this.prizeIconSprite.gameObject, true);
				this.prizeIconSprite.SetMaterial(UnityEngine.Resources.Load("Card/Materials/CardThumbnail") as Material);
				this.prizeIconSprite.SetTexture(tex as Texture2D);
				this.prizeIconSprite.SetUVs(new Rect(index.U, index.V, index.Width, index.Height));
			});
		}
	}

	private void OnExchangeButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onExchange != null)
		{
			this.onExchange(this.item);
		}
	}

	private void OnIconButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onCardInfo != null && this.item.CardNumber.HasValue)
		{
			this.onCardInfo(this.item.CardNumber.Value, this.item.Skills);
		}
	}
}
