/*
 * Shows the card lineup of one lot group as paged lists in a popup. InitializeUI builds the pager,
 * the two pools of list items and one shared card detail popup, then hides the view. Open reads
 * the lineup master, splits its cards by lineup type, sets the title and the detail toggle, and
 * starts GenerateLineupList. That coroutine cuts the cards into pages in lineupCardDataTable and
 * shows page 0 through DisplayData. Pager changes call DisplayData again. Tapping a card opens the
 * shared detail popup through OpenCardInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using UniRx;

public class LineupView : NGUIBase
{
	/// <summary>
	/// These counts are passed to InitializeUI and bound the loops in DisplayData.
	/// </summary>
	public const int PickupCardListItemPrefabLimit = 10;
	public const int NormalCardListItemPrefabLimit = 6;
	/// <summary>
	/// Page sizes for the paging in GenerateLineupList: 10 cards per pickup page and 12 per normal
	/// page, which fills 6 rows of two cards.
	/// </summary>
	private const int MaxPickupCard = 10;
	private const int MaxNormalCard = 12;
	private List<GameObject> pickupCardGameObjectList = new List<GameObject>();
	private List<GameObject> normalCardGameObjectList = new List<GameObject>();
	private List<GameObject> currentGameObjectList = new List<GameObject>();
	/// <summary>
	/// Maps a page index, counted from 0 with pickup pages first and then normal pages, to the
	/// cards on that page. Open clears it and GenerateLineupList rebuilds it.
	/// </summary>
	private Dictionary<int, List<LineupCardData>> lineupCardDataTable = new Dictionary<int, List<LineupCardData>>();
	/// <summary>
	/// Pickup list items filled on the shown pages, so ShowDetailLabelOnPickUpList can toggle their
	/// labels. Open clears it.
	/// </summary>
	private List<LineupCardListItemView> lineupCardListItemView = new List<LineupCardListItemView>();

	[SerializeField]
	private LineupScrollViewTop scrollViewTopForPickup;

	[SerializeField]
	private LineupScrollViewTop scrollViewTopForNormal;

	[SerializeField]
	private Prefab pickupCardPrefab;

	[SerializeField]
	private Prefab normalCardPrefab;

	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private NGUIButton detailButton;

	[SerializeField]
	private UILabel lineupName;

	[SerializeField]
	private GameObject cardDetailInfoPrefab;

	[SerializeField]
	private RadioPagerForNGUI radioPager;

	private UIScrollView scrollView;

	private UIGrid targetGrid;

	private LineupMaster currentLineupMaster;

	private CardDetailInfoForNGUI cardDetailInfo;

	private Action onClose;

	private int currentLotGroupId;

	/// <summary>
	/// Null when the lot info for the current group is not found, and then the view never takes the
	/// box-lot path.
	/// </summary>
	private LotCategory? lotCategory;

	/// <summary>
	/// Detail label state, 0 for hidden and 1 for shown, stored per world and lot group in
	/// PlayerPrefs.
	/// </summary>
	private int currentDetailFlg;

	/// <summary>
	/// Pending wait to push page data into the pager. DisplayData disposes it before it starts a
	/// new one.
	/// </summary>
	private IDisposable pagerSetDataSubscription;

	/// <summary>
	/// Must run once before Open or Close, because Close uses cardDetailInfo, which is created
	/// here. The item lists are passed by ref, so the scroll view setup can fill or replace the
	/// pools that DisplayData later reads by index.
	/// </summary>
	public void InitializeUI(GameObject topGameObject)
	{
		this.radioPager.Init(RadioPagerForNGUI.Anchor.Center);
		this.radioPager.PageChanged += new Action<int>(this.PageChanged);
		this.scrollViewTopForPickup.InitializeUI(new Action<int, bool, int, List<Skill>>(this.OpenCardInfo), this.pickupCardPrefab, PickupCardListItemPrefabLimit, ref this.pickupCardGameObjectList);
		this.scrollViewTopForNormal.InitializeUI(new Action<int, bool, int, List<Skill>>(this.OpenCardInfo), this.normalCardPrefab, NormalCardListItemPrefabLimit, ref this.normalCardGameObjectList);
		// The detail popup is created only once, so a repeated call reuses it instead of stacking
		// more popups.
		if (this.cardDetailInfo == null)
		{
			this.cardDetailInfo = NGUIRoot.InstantiateGetComponent<CardDetailInfoForNGUI>(this.cardDetailInfoPrefab);
			UIPanel componentInChildren = this.cardDetailInfo.GetComponentInChildren<UIPanel>();
			if (componentInChildren != null)
			{
				// Sets depth 200 and tags the panel, so the popup draws above the lineup panels.
				componentInChildren.depth = 200;
				componentInChildren.gameObject.tag = Constants.NGUIConstantDepthTag;
			}
			this.cardDetailInfo.Initialize(false, true);
			this.cardDetailInfo.ShowModalScreen(true);
			// Puts the popup right after topGameObject among its siblings, so it renders in front
			// of that hierarchy.
			this.cardDetailInfo.transform.SetSiblingIndex(topGameObject.transform.GetSiblingIndex() + 1);
		}
		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetOnClickDelegate(new Action<NGUIButton>(this.OnCloseButton));
		this.detailButton.SetOnClickDelegate(new Action<NGUIButton>(this.OnDetailButton));
		// Leaves the view hidden until Open is called.
		this.Close();
	}

	public void Open(int lotGroupId)
	{
		this.Open(lotGroupId, null);
	}

	/// <summary>
	/// onClose, which may be null, runs after the view closes through the close button.
	/// </summary>
	public void Open(int lotGroupId, Action onClose)
	{
		Utility.SetActiveSelf(base.gameObject, true);
		this.currentLotGroupId = lotGroupId;
		// The key of the result gives the lot category, and the value holds the category's info,
		// which is a BoxLotInfo for box lots.
		KeyValuePair<LotCategory, object>? lotCategoryLotinfo = GameModel.Current.Lot.LotInfo.GetLotCategoryLotinfo(this.currentLotGroupId);
		if (lotCategoryLotinfo != null)
		{
			this.lotCategory = new LotCategory?(lotCategoryLotinfo.Value.Key);
		}
		else
		{
			this.lotCategory = null;
		}
		this.lineupCardDataTable.Clear();
		// Stops a GenerateLineupList still running from an earlier Open, so an old lineup cannot
		// fill the new one's state.
		base.StopAllCoroutines();
		this.lineupCardListItemView.Clear();
		this.currentGameObjectList.Clear();
		this.onClose = onClose;
		this.currentLineupMaster = GameModel.Current.Master.GetLineupMaster(this.currentLotGroupId);
		// With no lineup master for the group, the view closes right away and nothing is built.
		if (this.currentLineupMaster == null)
		{
			this.Close();
			return;
		}
		List<LineupCardData> lineup = this.currentLineupMaster.Lineup;
		LineupCardData[] cardDispAppendices = (from c in lineup
		where c.LineupType == LineupType.Disp
		select c).ToArray<LineupCardData>();
		LineupCardData[] lineupPickUpCards = (from c in lineup
		where c.LineupType == LineupType.Mark
		select c).ToArray<LineupCardData>();
		LineupCardData[] lineupPickUpCards2 = (from c in lineup
		where c.LineupType == LineupType.Most
		select c).ToArray<LineupCardData>();
		LineupCardData[] lineupNewCards = (from c in lineup
		where c.LineupType == LineupType.NewCard
		select c).ToArray<LineupCardData>();
		LotCategory? lotCategory = this.lotCategory;
		// For box lots the master name is used as a format string, and the remaining-count text
		// goes into it. For example, box cards with RemainNum 5, 0 and 2 give a count of 7.
		if (LotCategory.Box == lotCategory && this.lotCategory != null)
		{
			BoxLotInfo boxLotInfo = lotCategoryLotinfo.Value.Value as BoxLotInfo;
			List<BoxLotCard> boxCards = boxLotInfo.BoxCards;
			int num = 0;
			foreach (BoxLotCard boxLotCard in boxCards)
			{
				num += boxLotCard.RemainNum;
			}
			string text = string.Format(TermDefinition.Instance.BoxLotLineUpTitleWithRemainingNumber, new object[]
			{
				num
			});
			this.lineupName.text = TermDefinition.Instance.LotLineup + "：" + string.Format(this.currentLineupMaster.Name, new object[]
			{
				text
			});
		}
		else
		{
			this.lineupName.text = TermDefinition.Instance.LotLineup + "：" + this.currentLineupMaster.Name;
		}
		// If there is at least one NewCard, Most or Mark card, the pickup scroll view is used; if
		// there are only Disp cards, the normal one is used.
		if (lineupNewCards.Count<LineupCardData>() + lineupPickUpCards2.Count<LineupCardData>() + lineupPickUpCards.Count<LineupCardData>() >= 1)
		{
			this.scrollView = this.scrollViewTopForPickup.ScrollView;
		}
		else
		{
			this.scrollView = this.scrollViewTopForNormal.ScrollView;
		}
		this.scrollView.ResetPosition();
		// The detail toggle button is shown only if some card in the lineup has a label.
		Utility.SetActiveSelf(this.detailButton.gameObject, false);
		foreach (LineupCardData lineupCardData in lineup)
		{
			if (lineupCardData.HasLabel())
			{
				Utility.SetActiveSelf(this.detailButton.gameObject, true);
				break;
			}
		}
		// Reads the saved toggle state, which is 0 when no value is stored.
		int @int = PlayerPrefs.GetInt(this.GetShowDetailPlayerPrefsKey(this.currentLotGroupId));
		this.currentDetailFlg = @int;
		this.detailButton.Text = this.GetDetailButtonLabelText(@int);
		base.StartCoroutine(this.GenerateLineupList(lineupNewCards, lineupPickUpCards2, lineupPickUpCards, cardDispAppendices));
	}

	private bool CheckSkillBuiltUp(int cardNumber)
	{
		CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
		return true;
	}

	/// <summary>
	/// Cards are added in this order: newCards (skipped for box lots), then pickupCards1 (Most),
	/// then pickupCards0 (Mark). One buffer is shared across the three groups, so a page can mix
	/// them. For example, 3 new, 8 Most and 12 Mark cards give pickup pages of 10, 10 and 3. Disp
	/// cards are paged on their own by 12, so 25 of them give pages of 12, 12 and 1. All of this
	/// runs before the first yield, so it runs in the same frame as StartCoroutine.
	/// </summary>
	private IEnumerator GenerateLineupList(LineupCardData[] newCards, LineupCardData[] pickupCards1, LineupCardData[] pickupCards0, LineupCardData[] normalCards)
	{
		List<List<LineupCardData>> pickupItemListPageList = new List<List<LineupCardData>>();
		List<List<LineupCardData>> normalItemListPageList = new List<List<LineupCardData>>();
		List<LineupCardData> tmpItemList = new List<LineupCardData>();
		LotCategory? lotCategory = this.lotCategory;
		if (LotCategory.Box != lotCategory || this.lotCategory == null)
		{
			foreach (LineupCardData lineupCardData in newCards)
			{
				tmpItemList.Add(lineupCardData);
				if (tmpItemList.Count == MaxPickupCard)
				{
					pickupItemListPageList.Add(new List<LineupCardData>(tmpItemList));
					tmpItemList.Clear();
				}
			}
		}
		foreach (LineupCardData lineupCardData2 in pickupCards1)
		{
			tmpItemList.Add(lineupCardData2);
			if (tmpItemList.Count == MaxPickupCard)
			{
				pickupItemListPageList.Add(new List<LineupCardData>(tmpItemList));
				tmpItemList.Clear();
			}
		}
		foreach (LineupCardData lineupCardData3 in pickupCards0)
		{
			tmpItemList.Add(lineupCardData3);
			if (tmpItemList.Count == MaxPickupCard)
			{
				pickupItemListPageList.Add(new List<LineupCardData>(tmpItemList));
				tmpItemList.Clear();
			}
		}
		// Flushes a short last pickup page, so cards left over after full pages are not lost.
		if (tmpItemList.Count > 0)
		{
			pickupItemListPageList.Add(new List<LineupCardData>(tmpItemList));
		}
		// Empties the buffer, so no pickup cards carry over into the normal pages.
		tmpItemList.Clear();
		foreach (LineupCardData lineupCardData4 in normalCards)
		{
			tmpItemList.Add(lineupCardData4);
			if (tmpItemList.Count == MaxNormalCard)
			{
				normalItemListPageList.Add(new List<LineupCardData>(tmpItemList));
				tmpItemList.Clear();
			}
		}
		if (tmpItemList.Count > 0)
		{
			normalItemListPageList.Add(new List<LineupCardData>(tmpItemList));
		}
		tmpItemList.Clear();
		// Normal pages come after all pickup pages, so they share one index range for the pager.
		pickupItemListPageList.AddRange(normalItemListPageList);
		// Gives keys 0 to n-1 in page order, each mapped to its page list.
		this.lineupCardDataTable = (from x in pickupItemListPageList.Select((List<LineupCardData> list, int index) => new
		{
			list,
			index
		})
		select x.index).ToDictionary((int x) => x, (int x) => pickupItemListPageList[x]);
		if (this.lineupCardDataTable.Count > 0)
		{
			this.DisplayData(0);
		}
		this.ShowDetailLabelOnPickUpList((this.currentDetailFlg == 1) ? true : false);
		yield return null;
		yield break;
	}

	private void PageChanged(int currentPage)
	{
		this.DisplayData(currentPage);
	}

	/// <summary>
	/// Hides every pooled item and then fills only the items for the given page. The first card's
	/// lineup type decides the layout: a Disp card uses the two-card normal rows, and any other
	/// type uses the pickup list. An empty table returns before the pager or grids are touched.
	/// </summary>
	private void DisplayData(int pageIndex)
	{
		if (this.targetGrid != null)
		{
			List<Transform> childList = this.targetGrid.GetChildList();
			childList.Clear();
		}
		int pageCount = this.lineupCardDataTable.Count;
		// A negative index becomes 0. The index is not clamped from above when pages exist, so the
		// caller must pass an index below pageCount.
		pageIndex = Math.Max(pageIndex, 0);
		if (pageCount == 0)
		{
			if (pageIndex > pageCount - 1)
			{
				pageIndex = pageCount - 1;
			}
			if (pageIndex < 0)
			{
				pageIndex = 0;
			}
			return;
		}
		if (this.pagerSetDataSubscription != null)
		{
			this.pagerSetDataSubscription.Dispose();
		}
		// Waits until the pager is no longer busy setting up, then passes it the page and count
		// once. Disposing the earlier wait first stops an outdated page from being applied later.
		this.pagerSetDataSubscription = this.radioPager.ObserveEveryValueChanged((RadioPagerForNGUI rp) => rp.isSetting).Where((bool rpIsSetting) => !rpIsSetting).Take(1).Subscribe(delegate(bool _)
		{
			this.radioPager.SetData(pageIndex, pageCount);
		});
		using (List<GameObject>.Enumerator enumerator = this.pickupCardGameObjectList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameObject gameObject = enumerator.Current;
				Utility.SetActiveSelf(gameObject, false);
			}
		}
		using (List<GameObject>.Enumerator enumerator2 = this.normalCardGameObjectList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				GameObject gameObject2 = enumerator2.Current;
				Utility.SetActiveSelf(gameObject2, false);
			}
		}
		bool showsDetailLabel = this.currentDetailFlg == 1;
		LotCategory? lotCategory = this.lotCategory;
		bool isBoxLot = LotCategory.Box == lotCategory && this.lotCategory != null;
		// The page type is read from its first card. Pages are never mixed, because Disp cards are
		// paged apart from the others.
		if (this.lineupCardDataTable[pageIndex][0].LineupType != LineupType.Disp)
		{
			this.targetGrid = this.scrollViewTopForPickup.Grid;
			List<Transform> childList2 = this.targetGrid.GetChildList();
			childList2.Clear();
			List<GameObject> pickupItems = new List<GameObject>(this.pickupCardGameObjectList);
			int? remainingNum = default(int?);
			List<BoxLotCard> boxCards = null;
			// For box lots the remaining counts come from the BoxLotInfo whose LotGroupId matches.
			// First throws if there is none.
			if (isBoxLot)
			{
				List<BoxLotInfo> boxLotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
				BoxLotInfo boxLotInfo2 = boxLotInfo.First((BoxLotInfo info) => info.LotGroupId == this.currentLineupMaster.LotGroupId);
				boxCards = boxLotInfo2.BoxCards;
			}
			// Goes through all 10 pooled items. Only those with an index below the page's card
			// count are filled and shown; the rest stay hidden.
			for (int i = 0; i < PickupCardListItemPrefabLimit; i++)
			{
				GameObject pickupItem = pickupItems[i];
				LineupCardListItemView component = pickupItem.GetComponent<LineupCardListItemView>();
				Utility.SetActiveSelf(component.gameObject, false);
				bool isSoldOut = false;
				if (i < this.lineupCardDataTable[pageIndex].Count)
				{
					LineupCardData cardData = this.lineupCardDataTable[pageIndex][i];
					if (isBoxLot)
					{
						BoxLotCard boxLotCard = boxCards.FirstOrDefault((BoxLotCard card) => card.CardNumber == cardData.CardNumber);
						if (boxLotCard != null)
						{
							remainingNum = new int?(boxLotCard.RemainNum);
							// A card is sold out only when its box entry exists and RemainNum is
							// 0.
							if (remainingNum.GetValueOrDefault() == 0 && remainingNum != null)
							{
								isSoldOut = true;
							}
						}
					}
					// NewCard items are initialized with true and the other types with false.
					if (cardData.LineupType == LineupType.NewCard)
					{
						component.Initialize(new Action<int, bool, int, List<Skill>>(this.OpenCardInfo), true);
					}
					else
					{
						component.Initialize(new Action<int, bool, int, List<Skill>>(this.OpenCardInfo), false);
					}
					component.LineupCard.SetParams(cardData.CardNumber, cardData.IsMaximalStatus, new int?(cardData.SkillLevel), null, cardData.Skills, false, isBoxLot, remainingNum, cardData.BoxLotTotalNum, isSoldOut);
					component.LineupCard.ShowDetailLabel(showsDetailLabel);
					this.lineupCardListItemView.Add(component);
					this.targetGrid.AddChild(pickupItem.transform);
					Utility.SetActiveSelf(pickupItem, true);
				}
			}
		}
		else
		{
			this.targetGrid = this.scrollViewTopForNormal.Grid;
			List<Transform> childList3 = this.targetGrid.GetChildList();
			childList3.Clear();
			List<GameObject> normalItems = new List<GameObject>(this.normalCardGameObjectList);
			int? topRemainingNum = default(int?);
			int? bottomRemainingNum = default(int?);
			List<BoxLotCard> boxCards = null;
			if (isBoxLot)
			{
				List<BoxLotInfo> boxLotInfo3 = GameModel.Current.Lot.LotInfo.BoxLotInfo;
				BoxLotInfo boxLotInfo4 = boxLotInfo3.First((BoxLotInfo info) => info.LotGroupId == this.currentLineupMaster.LotGroupId);
				boxCards = boxLotInfo4.BoxCards;
			}
			// Row j holds cards 2j on top and 2j+1 on the bottom. Rows are shown up to
			// ceil(count/2). For example, with 5 cards rows 0 to 2 are used; in row 2 the top
			// index is 4 and the bottom index 5 is not below 5, so the bottom card is hidden.
			for (int j = 0; j < NormalCardListItemPrefabLimit; j++)
			{
				int topIndex = j * 2;
				int bottomIndex = j * 2 + 1;
				GameObject rowItem = normalItems[j];
				LineupCardSmallListItemView rowView = rowItem.GetComponent<LineupCardSmallListItemView>();
				int count = this.lineupCardDataTable[pageIndex].Count;
				rowView.Initialize(new Action<int, bool, int, List<Skill>>(this.OpenCardInfo), true);
				Utility.SetActiveSelf(rowItem, false);
				bool isSoldOut = false;
				if (j < (int)Math.Ceiling((double)count / 2.0))
				{
					LineupCardData topCardData = this.lineupCardDataTable[pageIndex][topIndex];
					if (isBoxLot)
					{
						BoxLotCard boxLotCard2 = boxCards.FirstOrDefault((BoxLotCard card) => card.CardNumber == topCardData.CardNumber);
						if (boxLotCard2 != null)
						{
							topRemainingNum = new int?(boxLotCard2.RemainNum);
							if (topRemainingNum.GetValueOrDefault() == 0 && topRemainingNum != null)
							{
								isSoldOut = true;
							}
						}
					}
					rowView.LineupTopCard.SetParams(topCardData.CardNumber, topCardData.IsMaximalStatus, new int?(topCardData.SkillLevel), null, topCardData.Skills, true, this.lotCategory != null && LotCategory.Box == this.lotCategory.Value, topRemainingNum, topCardData.BoxLotTotalNum, isSoldOut);
					Utility.SetActiveSelf(rowItem, true);
					if (bottomIndex < count)
					{
						LineupCardData bottomCardData = this.lineupCardDataTable[pageIndex][bottomIndex];
						// Resets the sold-out flag, so the top card's state does not carry over to
						// the bottom card.
						isSoldOut = false;
						if (isBoxLot)
						{
							BoxLotCard boxLotCard3 = boxCards.FirstOrDefault((BoxLotCard card) => card.CardNumber == bottomCardData.CardNumber);
							if (boxLotCard3 != null)
							{
								bottomRemainingNum = new int?(boxLotCard3.RemainNum);
								if (bottomRemainingNum.GetValueOrDefault() == 0 && bottomRemainingNum != null)
								{
									isSoldOut = true;
								}
							}
						}
						rowView.LineupBottomCard.SetParams(bottomCardData.CardNumber, bottomCardData.IsMaximalStatus, new int?(bottomCardData.SkillLevel), null, bottomCardData.Skills, true, this.lotCategory != null && LotCategory.Box == this.lotCategory.Value, bottomRemainingNum, bottomCardData.BoxLotTotalNum, isSoldOut);
					}
					else
					{
						Utility.SetActiveSelf(rowView.LineupBottomCard.gameObject, false);
					}
					this.targetGrid.AddChild(rowItem.transform);
				}
			}
		}
		// Resets the scroll position after the grid contents change.
		this.scrollView.ResetPosition();
	}

	/// <summary>
	/// Hides the view and the detail popup. It needs InitializeUI to have created the popup.
	/// </summary>
	public void Close()
	{
		Utility.SetActiveSelf(base.gameObject, false);
		this.cardDetailInfo.Close();
	}

	/// <summary>
	/// When the detail popup closes, it marks the scroll view's panel dirty, so NGUI redraws the
	/// lineup under it.
	/// </summary>
	private void OpenCardInfo(int cardNumber, bool isMaximalStatus, int skillLevel, List<Skill> skills)
	{
		this.cardDetailInfo.SetParams(cardNumber, isMaximalStatus, new int?(skillLevel), skills, null);
		this.cardDetailInfo.Open(delegate
		{
			this.scrollView.gameObject.GetComponent<UIPanel>().SetDirty();
		}, true);
	}

	private void OnCloseButton(NGUIButton button)
	{
		this.Close();
		if (this.onClose != null)
		{
			this.onClose();
		}
	}

	private void OnLotRecordButton(NGUIButton button)
	{
		UserModel user = GameModel.Current.User;
		string url = GameModel.Current.HtmlBaseURL + "/gacha/history.php?TSSID=" + user.TssID + "&back_action=close";
		GameModel.Current.WebViewController.Open(url);
	}

	/// <summary>
	/// Switches the flag between 0 and 1, saves it right away under the per-world, per-group key,
	/// and updates the pickup item labels that are shown.
	/// </summary>
	private void OnDetailButton(NGUIButton button)
	{
		if (this.currentDetailFlg == 0)
		{
			this.currentDetailFlg = 1;
		}
		else
		{
			this.currentDetailFlg = 0;
		}
		this.detailButton.Text = this.GetDetailButtonLabelText(this.currentDetailFlg);
		string showDetailPlayerPrefsKey = this.GetShowDetailPlayerPrefsKey(this.currentLotGroupId);
		PlayerPrefs.SetInt(showDetailPlayerPrefsKey, this.currentDetailFlg);
		PlayerPrefs.Save();
		this.ShowDetailLabelOnPickUpList((this.currentDetailFlg == 1) ? true : false);
	}

	/// <summary>
	/// The world id is part of the key, so the same lot group id keeps its own setting in each
	/// world.
	/// </summary>
	private string GetShowDetailPlayerPrefsKey(int lotGroupId)
	{
		int worldId = GameModel.Current.World.WorldId;
		return "KeyLotLineUpDetailFlg_" + worldId + "_" + lotGroupId;
	}

	/// <summary>
	/// Only 0 gives the "show" text. Any other value gives the "hide" text.
	/// </summary>
	private string GetDetailButtonLabelText(int showFlg)
	{
		if (showFlg == 0)
		{
			return TermDefinition.Instance.ShowDetails;
		}
		return TermDefinition.Instance.HideDetails;
	}

	/// <summary>
	/// Acts only on pickup list items collected by DisplayData. Normal rows are not in the list, so
	/// they are not changed here.
	/// </summary>
	private void ShowDetailLabelOnPickUpList(bool flg)
	{
		using (List<LineupCardListItemView>.Enumerator enumerator = this.lineupCardListItemView.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				LineupCardListItemView lineupCardListItemView = enumerator.Current;
				lineupCardListItemView.ShowCardDetailLabel(flg);
			}
		}
	}
}
