using System;
using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// Deck screen that picks a number of cards: cards are dragged from the DeckView's card list onto
/// a row of slots, moved between slots, or dragged off a slot to take them out again.
/// </summary>
public class CardSelectorDeckView : MonoBehaviour
{
	[SerializeField]
	private DeckView deckView;

	[SerializeField]
	private SpriteText titleText;

	[SerializeField]
	private SpriteText cardCountLabel;

	[SerializeField]
	private SpriteText cardCountNum;

	[SerializeField]
	private GameObject balloon;

	[SerializeField]
	private SpriteText balloonText;

	[SerializeField]
	private UIButton backButton;

	[SerializeField]
	private UIButton finishButton;

	[SerializeField]
	private UIButton sortButton;

	[SerializeField]
	private UIButton filterButton;

	/// <summary>最初のスロットの位置</summary>
	[SerializeField]
	private Vector3 slotOrigin = new Vector3(-180, -108, -20);

	/// <summary>スロット間の間隔（列、行）</summary>
	[SerializeField]
	private Vector2 slotGap = new Vector2(90, -110);

	/// <summary>1行のスロット数</summary>
	[SerializeField]
	private int slotColumns = 5;

	private DeckView.DeckStruct[] slots = new DeckView.DeckStruct[0];

	private CardModelBase cardModel;

	private CardDetailViewStatus viewStatus;

	private Action onBack;

	private Action onFinish;

	private bool initialized;

	private List<CardCharacterMaster.CardTypeEnum> unSettableCardTypesInDeck = new List<CardCharacterMaster.CardTypeEnum>();

	/// <summary>デッキに置けないカードの種類</summary>
	public List<CardCharacterMaster.CardTypeEnum> UnSettableCardTypesInDeck
	{
		get { return this.unSettableCardTypesInDeck; }
	}

	/// <summary>置けないカードを置こうとしたときのメッセージ</summary>
	public string UnSettableCardMessage { get; set; }

	public string TitleText
	{
		set { this.titleText.Text = value; }
	}

	public string CardCountText
	{
		set { this.cardCountLabel.Text = value; }
	}

	public string BalloonText
	{
		set { this.balloonText.Text = value; }
	}

	/// <summary>
	/// 表示開始
	/// </summary>
	/// <param name="type">デッキの種類</param>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="sortConfig">ソート設定</param>
	/// <param name="slotCount">スロット数</param>
	/// <param name="cardIds">最初から置くカード（スロット順）</param>
	/// <param name="viewStatus">カード詳細の表示状態</param>
	/// <param name="onBack">戻るボタン</param>
	/// <param name="onFinish">決定ボタン</param>
	public void Begin(DeckView.DeckType type, CardModelBase cardModel, SortConfig sortConfig, int slotCount, List<int> cardIds, CardDetailViewStatus viewStatus, Action onBack, Action onFinish)
	{
		this.cardModel = cardModel;
		this.viewStatus = viewStatus;
		this.onBack = onBack;
		this.onFinish = onFinish;

		this.backButton.Text = TermDefinition.Instance.Back;
		this.backButton.SetInputDelegate(this.OnPressBack);
		this.finishButton.Text = TermDefinition.Instance.Confirm;
		this.finishButton.SetInputDelegate(this.OnPressFinish);
		this.sortButton.Text = TermDefinition.Instance.Sort;
		this.sortButton.SetInputDelegate(this.OnPressSortButton);
		this.filterButton.Text = TermDefinition.Instance.Filter;
		this.filterButton.SetInputDelegate(this.OnPressFilterButton);

		this.deckView.SortConf = sortConfig;
		this.deckView.BeginDeckView(type, cardModel, null, this.OnTapCard);

		this.slots = new DeckView.DeckStruct[Math.Max(0, slotCount)];
		int columns = Math.Max(1, this.slotColumns);
		for (int i = 0; i < this.slots.Length; i++)
		{
			this.slots[i] = new DeckView.DeckStruct();
			this.slots[i].posIndex = i;
			this.slots[i].targetPos = this.slotOrigin + new Vector3((i % columns) * this.slotGap.x, (i / columns) * this.slotGap.y, 0);
		}

		// Cards given that no longer exist are left out; the rest fill the slots in order.
		if (cardIds != null)
		{
			int index = 0;
			foreach (var cardId in cardIds)
			{
				if (index >= this.slots.Length)
				{
					break;
				}
				if (cardModel.Cards.GetById(cardId) == null)
				{
					continue;
				}
				this.deckView.CreateDeckCard(cardId, this.slots[index], this.slots[index].targetPos);
				index++;
			}
		}

		this.initialized = true;
		this.RefreshCount();
	}

	/// <summary>
	/// 保存時処理（カード詳細から保存するとき）
	/// </summary>
	public void SetSaveDelegate(Action save)
	{
		this.deckView.SetSaveDelegate(save);
	}

	/// <summary>
	/// 置かれているカードのID（スロット順）
	/// </summary>
	public List<int> GetDeckSetCardIds()
	{
		return this.slots
			.Where(slot => slot.gameObject != null)
			.Select(slot => this.deckView.GetCardId(slot.gameObject))
			.ToList();
	}

	/// <summary>
	/// 置かれているカードの数
	/// </summary>
	public int GetDeckSetCardNum()
	{
		return this.slots.Count(slot => slot.gameObject != null);
	}

	private void Update()
	{
		if (!this.initialized)
		{
			return;
		}

		for (int i = 0; i < this.slots.Length; i++)
		{
			var slot = this.slots[i];
			if (this.deckView.isDrop(slot))
			{
				this.DropCardFromDeck(i);
			}
			this.deckView.UpdatePosition(slot);
		}

		if (this.deckView.isDrop())
		{
			this.SetCardInDeck(this.deckView.GetCardListDragCard());
		}
	}

	/// <summary>
	/// A slot card dropped on another slot moves there (replacing what was there); dropped anywhere
	/// else it is taken out.
	/// </summary>
	private void DropCardFromDeck(int index)
	{
		int target;
		var slot = this.slots[index];
		if (this.deckView.isBehindDeck(slot.gameObject, this.slots, out target))
		{
			this.deckView.ChangeDeck(this.slots, index, target, slot.gameObject.transform.position);
		}
		else
		{
			this.deckView.RemoveCard(slot);
		}
		this.deckView.DragEnd();
		this.RefreshCount();
	}

	/// <summary>
	/// A card dropped from the list onto a slot is placed there unless its type is not settable.
	/// </summary>
	private void SetCardInDeck(GameObject dragCard)
	{
		int index;
		if (dragCard != null && this.deckView.isBehindDeck(dragCard, this.slots, out index))
		{
			var pair = this.cardModel.Cards.GetCardAndMaster(this.deckView.GetCardId(dragCard));
			if (pair != null && this.unSettableCardTypesInDeck.Contains((CardCharacterMaster.CardTypeEnum)pair.Master.CardType))
			{
				GameModel.Current.ShowOkDialog(this.UnSettableCardMessage);
			}
			else
			{
				this.deckView.OverrideDeck(dragCard, this.slots[index]);
			}
		}
		this.deckView.DragEnd();
		this.RefreshCount();
	}

	private void RefreshCount()
	{
		int num = this.GetDeckSetCardNum();
		this.cardCountNum.Text = string.Format("{0}/{1}", num, this.slots.Length);
		// The hint is shown only while no card is placed.
		Utility.SetActiveSelf(this.balloon, num == 0);
	}

	private void OnTapCard(int cardId)
	{
		this.deckView.ShowCardDetailFromCardSelector(cardId, this.viewStatus);
	}

	private void OnPressBack(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onBack != null)
		{
			this.onBack();
		}
	}

	private void OnPressFinish(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.onFinish != null)
		{
			this.onFinish();
		}
	}

	private void OnPressSortButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.deckView.CreateSortDialog(null);
		}
	}

	private void OnPressFilterButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.deckView.CreateFilterDialog(null);
		}
	}
}
