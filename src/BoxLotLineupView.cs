/*
 * Shows the card lineup of one box lot in a horizontal scroll list and lets the player move to
 * related pages. Initialize must run first: it creates the card detail view, wires the buttons and
 * stores the page opener. Open then sets which buttons are visible, and SetParams rebuilds the
 * list across several frames. Pickup cards get one item each and normal cards are paired two per
 * item. Tapping a card fills the shared detail view, and the footer buttons close this view or
 * hand control to the page opener. The current box lot state is read from GameModel each time.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BoxLotLineupView : MonoBehaviour
{
	/// <summary>
	/// Local position given to the card detail view when Initialize creates it; changing this after
	/// that does not move an existing view.
	/// </summary>
	[SerializeField]
	private Vector3 cardInfopos = new Vector3(0, 30, -50);

	// ------------------------------------------------------------------------
	// serialize fields
	// ------------------------------------------------------------------------

	[SerializeField] private SpriteText title;
	[SerializeField] private CommonUIScrollList scrollList;
	[SerializeField] private GameObject pickupCardPrefab;
	[SerializeField] private GameObject normalItemPrefab;

	[SerializeField] private UIButton closeButton;
	[SerializeField] private UIButton boxLineupButton;
	[SerializeField] private UIButton helpButton;
	[SerializeField] private UIButton selectBoxButton;
	[SerializeField] private UIButton scrollPrevButton;
	[SerializeField] private UIButton scrollNextButton;

	[SerializeField] private SpriteText boxLotName;

	[SerializeField] private GameObject cardInfoPrefab;
	[SerializeField] private GameObject boxLotChangeViewPrefab;

	// ------------------------------------------------------------------------
	// properties
	// ------------------------------------------------------------------------

	private int footerBtnIndex { get; set; }

	// ------------------------------------------------------------------------
	// methods
	// ------------------------------------------------------------------------

	public void Initialize(BoxLotView.PageOpener opener)
	{
		// カード詳細画面
		if (cardDetailInfoView == null)
		{
			// Created only once, so repeated Initialize calls reuse the same detail view; Open and
			// OpenCardInfo rely on it already existing.
			cardDetailInfoView = Utility.InstantiateGetComponent<CardDetailInfo>(gameObject, cardInfoPrefab);
			cardDetailInfoView.Initialize(false);
			cardDetailInfoView.transform.localPosition = cardInfopos;
		}

		// カードスクロール関係
		scrollPrevButton.SetInputDelegate(OnScrollPrevButton);
		scrollNextButton.SetInputDelegate(OnScrollNextButton);

		// 戻るボタン
		closeButton.Text = TermDefinition.Instance.Close;
		closeButton.SetInputDelegate(OnCloseButton);

		// ボックス一覧ボタン
		boxLineupButton.Text = TermDefinition.Instance.BoxLotOtherLineUp;
		boxLineupButton.SetInputDelegate(OnBoxLineupButton);

		// 「選択ボックス・交換まで」ボタン
		// テキストはPPC内で設定する
		selectBoxButton.SetInputDelegate(OnSelectBoxButton);

		// ヘルプボタン
		helpButton.SetInputDelegate(OnHelpButton);

		title.Text = TermDefinition.Instance.Title_BoxLot;

		// The help, box list and select box handlers do nothing while this is null.
		pageOpener = opener;
	}

	private BoxLotView.PageOpener pageOpener;
	private CardDetailInfo cardDetailInfoView;
	/// <summary>
	/// Created lazily the first time a box change is requested while changes remain.
	/// </summary>
	private BoxLotChangeView boxLotChangeView;

	/// <summary>
	/// Must follow Initialize, since it closes the detail view created there; button visibility is
	/// recomputed from the current box lot state on every call.
	/// </summary>
	public void Open()
	{
		var boxLotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
		Utility.SetActiveSelf(gameObject, true);
		cardDetailInfoView.Close();

		// 何も選択されていない場合はボックス一覧ボタンと選択ボックスボタンを非表示にする
		bool hidden = boxLotInfo.BoxLot == null;
		boxLineupButton.Hide(hidden);
		selectBoxButton.Hide(hidden);
	}

	/// <summary>
	/// Empties the list before hiding, so the next SetParams starts clean, then runs the callback
	/// from the latest SetParams, if one was given.
	/// </summary>
	public void Close()
	{
		scrollList.ClearList(true);
		Utility.SetActiveSelf(gameObject, false);
		if (onClose != null)
		{
			onClose();
		}
	}

	private Action onClose;

	/// <summary>
	/// Rebuilds the title, the change button and the whole lineup for the given box, and replaces
	/// the close callback.
	/// </summary>
	public void SetParams(LineupMaster boxLotMaster, Action onClose)
	{
		this.onClose = onClose;
		// Stops a lineup build still running from an earlier call, so it cannot keep adding items
		// to the list cleared below.
		StopAllCoroutines();
		scrollList.ClearList(true);
		scrollList.ScrollPosition = 0;

		var boxLotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;

		// ボックスに関するタイトルテキスト
		bool isCurrentBoxLot = boxLotInfo.BoxLot != null && boxLotMaster.LotType == boxLotInfo.BoxLot.LotType;
		// A remaining count is shown only when the master's LotType matches the selected box,
		// whose card data is loaded; any other box gets the title without a count.
		if (isCurrentBoxLot)
		{
			// 現在参照しているボックスの場合：「ボックス設定情報取得」が取得されているのでボックスカードの残数を計算できる
			var boxCards = boxLotInfo.BoxLot.BoxCards;
			var remainingBoxCardsCount = boxLotInfo.BoxLot.GetBoxCardCount(boxCards);
			boxLotName.Text = string.Format(TermDefinition.Instance.BoxLotLineUpTitleWithRemainingNumber, boxLotMaster.Name, remainingBoxCardsCount);
		}
		else
		{
			// ボックスのマスターデータのみ取得した場合
			boxLotName.Text = string.Format(TermDefinition.Instance.BoxLotLineUpTitle, boxLotMaster.Name);
		}

		// 選択ボックスボタンのテキスト
		selectBoxButton.Text = string.Format(TermDefinition.Instance.BoxLotLineUpChangeBoxLot, boxLotInfo.BoxChangeCount);
		// The label shows the remaining change count, and the button takes input only while that
		// count is above zero.
		selectBoxButton.controlIsEnabled = boxLotInfo.BoxChangeCount > 0;

		var cards = boxLotMaster.Lineup;
		// ShowType 2 goes to one-per-item pickup entries and 1 to paired entries; cards with any
		// other ShowType are left out of the list.
		var pickupCards = cards.Where(c => c.ShowType == 2).ToArray();
		var normalCards = cards.Where(c => c.ShowType == 1).ToArray();
		// Items are added by the coroutine over later frames, so the list is still filling after
		// this returns.
		StartCoroutine(GenerateLineupList(pickupCards, normalCards, isCurrentBoxLot));
	}

	/// <summary>
	/// Pickup items come first, then normal items, each appended to the list and followed by a
	/// one-frame yield so instantiation is spread across frames.
	/// </summary>
	IEnumerator GenerateLineupList(
		LineupCardData[] pickupCards,
		LineupCardData[] normalCards,
		bool isCurrentBoxLot)
	{
		// ピックアップカード
		foreach (var card in pickupCards)
		{
			var item = Utility.InstantiateGetComponent<BoxLotPickupCardListItemView>(null, pickupCardPrefab);
			Utility.SetActiveRecursively(item.gameObject, true);
			item.Initialize(OpenCardInfo);
			item.LineupCard.SetParams(card, isCurrentBoxLot);
			scrollList.AddItem(item.gameObject);
			yield return null;
		}

		// 通常カード：２枚ずつ表示する
		var normalCardsNum = normalCards.Length;
		// Each pass uses two cards: the body's i++ plus the loop's. For 5 normal cards this gives
		// items (0,1), (2,3) and (4,null), three items in all.
		for (var i = 0; i < normalCardsNum; i++)
		{
			var item = Utility.InstantiateGetComponent<BoxLotNormalCardListItemView>(null, normalItemPrefab);
			Utility.SetActiveRecursively(item.gameObject, true);
			item.Initialize(OpenCardInfo);

			// 上のカードは必須
			item.LineupCardTop.SetParams(normalCards[i], isCurrentBoxLot);

			// 下のカードがあれば設定する
			i++;
			if (i < normalCardsNum)
			{
				item.LineupCardBottom.SetParams(normalCards[i], isCurrentBoxLot);
			}
			else
			{
				item.LineupCardBottom.SetParams(null, isCurrentBoxLot);
			}

			scrollList.AddItem(item.gameObject);
			yield return null;
		}
	}

	/// <summary>
	/// Handed to every list item as its tap callback; the view is opened before its content is set,
	/// with no personality.
	/// </summary>
	private void OpenCardInfo(int cardNumber, bool isMaximalStatus, int skillLevel)
	{
		cardDetailInfoView.Open();
		cardDetailInfoView.SetParams(
			cardNumber: cardNumber,
			isMaximalStatus: isMaximalStatus,
			skillLevel: skillLevel,
			personality: null);
	}

	/// <summary>
	/// With changes left, shows the confirmation view, whose callback opens the box choice page and
	/// then closes this view; with none left, shows a dialog whose one button only closes it.
	/// </summary>
	private void OpenBoxLotChangeView()
	{
		var message = TermDefinition.Instance.BoxLotChangeDialog;
		var boxInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
		if (boxInfo.BoxChangeCount > 0)
		{
			// 利用回数が残っている場合は確認ダイアログを表示する
			if (boxLotChangeView == null)
			{
				boxLotChangeView = Utility.InstantiateGetComponent<BoxLotChangeView>(gameObject, boxLotChangeViewPrefab);
			}
			boxLotChangeView.Open();
			boxLotChangeView.SetParams(boxInfo, () =>
			{
				// 交換次のボックスを選択してもらう
				pageOpener.OpenChangingBox();
				Close();
			});
		}
		else
		{
			// 回数をすべて使った場合：交換できないことをダイアログで通知する
			GameModel.Current.ShowDialog(
				TermDefinition.Instance.BoxLotUseLimitOverComment,
				null,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (s) =>
				{
					GameModel.Current.CloseDialog();
				}, null),
				null,
				CommonDialogWindow.DialogSize.Auto,
				CommonDialogWindow.AlignmentType.Center,
				message,
				null);
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	/// <summary>
	/// Closes first, so onClose runs before the detail page opens.
	/// </summary>
	private void OnBoxLineupButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null)
		{
			Close();
			pageOpener.OpenDetail();
		}
	}

	private void OnSelectBoxButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null)
		{
			OpenBoxLotChangeView();
		}
	}

	private void OnHelpButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && pageOpener != null)
		{
			pageOpener.OpenDescriptionPanel();
		}
	}

	/// <summary>
	/// Scrolls about one visible width to the left, aiming at the item half the viewable width left
	/// of the first visible one.
	/// </summary>
	private void OnScrollPrevButton(ref POINTER_INFO ptr)
	{
		// リストを左に一ページスクロールする
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			IUIListObject curItem = null;
			IUIListObject target = null;

			if (scrollList.Count == 0)
			{
				return;
			}

			// 表示されている先頭のアイテムを探します
			for (var i = 0; i < scrollList.Count; i++)
			{
				var item = scrollList.GetItem(i);
				if (item == null || Utility.IsActiveInHierarchy(item.gameObject))
				{
					curItem = item;
					break;
				}
			}

			// 表示されている先頭のアイテムより、１ページ分左にあるアイテムを探します
			var width = curItem.transform.position.x - scrollList.viewableArea.x * 0.5f;
			// Walks from index 0 up to the visible item, keeping the last item whose x does not
			// exceed the bound; with items at -200, -100, 0 and 100 and a bound of 0, the target
			// is the item at 0.
			for (var i = 0; i < curItem.Index; i++)
			{
				var item = scrollList.GetItem(i);
				if (width < item.transform.position.x)
				{
					break;
				}
				target = item;
			}

			// When no earlier item qualifies, for example when the first visible item is index 0,
			// the list goes to its first item.
			if (target == null)
			{
				target = scrollList.GetItem(0);
			}

			// 見つかった左側のアイテムを先頭に持ってきます
			scrollList.ScrollToItem(target, 0.5f);
		}
	}

	/// <summary>
	/// Mirror of the previous-page handler, working from the last visible item toward the end of
	/// the list.
	/// </summary>
	private void OnScrollNextButton(ref POINTER_INFO ptr)
	{
		// リストを右に一ページスクロールする
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			IUIListObject curItem = null;
			IUIListObject target = null;

			if (scrollList.Count == 0)
			{
				return;
			}

			// 表示されている最後のアイテムを探します
			for (var i = scrollList.Count - 1; 0 <= i; i--)
			{
				var item = scrollList.GetItem(i);
				if (item == null || Utility.IsActiveInHierarchy(item.gameObject))
				{
					curItem = item;
					break;
				}
			}

			// 表示されている最後のアイテムの位置「＋１ページ分」より右にあるアイテムを探します
			var width = curItem.transform.position.x + scrollList.viewableArea.x * 0.5f;
			// Starts at the last visible item itself and keeps the last item whose x does not
			// exceed the bound.
			for (var i = curItem.Index; i < scrollList.Count; i++)
			{
				var item = scrollList.GetItem(i);
				if (width < item.transform.position.x)
				{
					break;
				}
				target = item;
			}

			// Falls back to the last item of the list.
			if (target == null)
			{
				target = scrollList.GetItem(scrollList.Count - 1);
			}

			// 見つかった右側のアイテムを先頭に持ってきます
			scrollList.ScrollToItem(target, 0.5f);
		}
	}
}
