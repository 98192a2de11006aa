/*
 * Keeps a sorted, paged list of card view models built from a sequence of card characters. Setting
 * Source rebuilds the view models, carries each card's deck-set flag over by card id, keeps only
 * card type 10 for village decks, and then sorts through the CardOrder picked by the order
 * setting, deck type and base card. Changing the setting or the base card sorts again, either from
 * the original list or from the current order, and raises OrderChanged. The paging members move
 * PageIndex within PageNum and raise PageIndexChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.ViewModels
{
	public class CardListViewModel
	{
		private IList<CardViewModel> _ordered;

		private int _count;

		private int _cardsPerPage;

		private CardModelBase cardModel;

		private List<CardViewModel> _original;

		private List<CardViewModel> _originalFilteredSkillId;

		private CardCharacter _baseCard;

		private bool wasFirstPageReset;

		public DeckView.DeckType deckType = DeckView.DeckType.DECK;

		private OrderSetting _setting;

		private IEnumerable<CardCharacter> _source;

		private int _pageIndex;

		public List<CardViewModel> Ordered
		{
			get
			{
				// The cast holds because every assignment to _ordered stores a List.
				return (List<CardViewModel>)_ordered;
			}
		}

		private int IndexOfPageTop
		{
			get
			{
				return _cardsPerPage * PageIndex;
			}
		}

		public int PageNum
		{
			get
			{
				// Integer division gives at least one page. With 9 per page, a count of 0 gives
				// (-1)/9+1 = 1, 9 gives 1 and 10 gives 2.
				return (_count - 1) / _cardsPerPage + 1;
			}
		}

		public event Action OrderChanged;

		public event Action ItemsUpdated;

		public event Action PageIndexChanged;

		private void OnOrderChanged(bool isRecycleOrder)
		{
			if (_original == null)
			{
				return;
			}
			// Recycling sorts the current order, so a subset put in place by the skill-id variant
			// stays as it is. Otherwise the full original list is sorted.
			if (isRecycleOrder)
			{
				RecycleOrder();
			}
			else
			{
				ReOriginalizeOrder();
			}
			if (this.OrderChanged != null)
			{
				this.OrderChanged();
			}
		}

		public CardListViewModel(int cardsPerPage, CardModelBase cardModel, DeckView.DeckType deckType)
		{
			_cardsPerPage = cardsPerPage;
			this.cardModel = cardModel;
			this.deckType = deckType;
			// This writes the field and not the OrderSetting setter, which would reset the page
			// and sort a list that does not exist yet.
			_setting = new OrderSetting
			{
				Type = 1
			};
			CardOrder.FillSettingName(OrderSetting);
			// Source is still null here, so this only installs an empty ordered list.
			OnSourceUpdated();
		}

		/// <summary>
		/// Changes only the paging figures. Nothing is sorted again and no event is raised.
		/// </summary>
		public void ResetPageNum(int count, int pageItem)
		{
			_count = count;
			_cardsPerPage = pageItem;
		}

		public void ReOriginalizeOrder()
		{
			CardOrder cardOrder = Order;
			_ordered = Enumerable.ToList(cardOrder.Sort(_original));
		}

		public void RecycleOrder()
		{
			CardOrder cardOrder = Order;
			_ordered = Enumerable.ToList(cardOrder.Sort(Ordered));
		}

		public List<CardViewModel> Original
		{
			get
			{
				return _original;
			}
		}

		public List<CardViewModel> OriginalFilteredSkillId
		{
			get
			{
				return _originalFilteredSkillId;
			}
			set
			{
				_originalFilteredSkillId = value;
			}
		}

		public void SetIsDeckSet(int id, bool isDeckSet)
		{
			// This searches the original list, not the ordered list, and it changes only the first
			// card with that id.
			CardViewModel cardViewModel = Enumerable.FirstOrDefault(_original, (CardViewModel x) => x.Card.CardId == id);
			if (cardViewModel != null)
			{
				cardViewModel.IsDeckSet = isDeckSet;
			}
		}

		public void SetIsShowTroopCount(bool isShowTroopCount)
		{
			// These flag setters touch only the current ordered list. View models rebuilt from a
			// new Source do not keep these flags.
			foreach (CardViewModel item in _ordered)
			{
				item.IsShowTroopCount = isShowTroopCount;
			}
		}

		public void SetIsIncludeTroopBonus(bool isIncludeTroopBonus)
		{
			foreach (CardViewModel item in _ordered)
			{
				item.IsIncludeBonusStatus = isIncludeTroopBonus;
			}
		}

		public void SetFlagsThatReflectsHPStatus(bool reflectsHPStatus)
		{
			foreach (CardViewModel item in _ordered)
			{
				item.ReflectsHPStatus = reflectsHPStatus;
			}
		}

		public void SetFlagsThatReflectsMoraleStatus(bool reflectsMoraleStatus)
		{
			foreach (CardViewModel item in _ordered)
			{
				item.ReflectsMoraleStatus = reflectsMoraleStatus;
			}
		}

		private List<CardViewModel> ToViewModel(IEnumerable<CardCharacter> list, IEnumerable<CardViewModel> oldList)
		{
			List<CardViewModel> viewModels = Enumerable.ToList(Enumerable.Select(list, (CardCharacter x) => new CardViewModel(cardModel, deckType)
			{
				Card = x
			}));
			// For each new view model, IsDeckSet is copied from the first old one with the same
			// card id. Any other state on the old view models is not carried over.
			if (oldList != null)
			{
				foreach (CardViewModel b in viewModels)
				{
					int id = b.Card.CardId;
					CardViewModel cardViewModel = Enumerable.FirstOrDefault(oldList, (CardViewModel x) => x.Card.CardId == id);
					if (cardViewModel == null)
					{
						continue;
					}
					b.IsDeckSet = cardViewModel.IsDeckSet;
				}
			}
			return viewModels;
		}

		public CardCharacter BaseCard
		{
			get
			{
				return _baseCard;
			}
			set
			{
				_baseCard = value;
			}
		}

		public void SetBaseCardOnOrderChanged(CardCharacter baseCard)
		{
			SetBaseCardOnOrderChanged(baseCard, false);
		}

		public void SetBaseCardOnOrderChanged(CardCharacter baseCard, bool isRecycle)
		{
			_baseCard = baseCard;
			OnOrderChanged(isRecycle);
		}

		public void SetBaseCardOnOrderChangedWhenUnionSceneAndSkillIdSortAndIsBaseCard(CardCharacter baseCard)
		{
			_baseCard = baseCard;
			// The guard checks _original, not the filtered list that gets sorted below.
			if (_original == null)
			{
				return;
			}
			CardOrder cardOrder = Order;
			_ordered = Enumerable.ToList(cardOrder.Sort(OriginalFilteredSkillId));
			if (this.OrderChanged != null)
			{
				this.OrderChanged();
			}
		}

		public int? BaseCardId
		{
			get
			{
				int? valueOrDefault;
				if (BaseCard == null)
				{
					valueOrDefault = default(int?);
				}
				else
				{
					int num = BaseCard.CardId;
					valueOrDefault = num;
				}
				return valueOrDefault;
			}
		}

		public OrderSetting OrderSetting
		{
			get
			{
				return _setting;
			}
			set
			{
				// Only the first assignment resets the page to 0. Later changes keep the current
				// page.
				if (!wasFirstPageReset)
				{
					wasFirstPageReset = true;
					PageIndex = 0;
				}
				_setting = value;
				OnOrderChanged(true);
			}
		}

		public CardOrder Order
		{
			get
			{
				// CardOrder.CardModel is static shared state, so it is set again before every Get.
				CardOrder.CardModel = cardModel;
				return CardOrder.Get((CardOrderType)OrderSetting.Type, deckType, BaseCard, OrderSetting.Descending);
			}
		}

		private void RaiseItemsUpdated()
		{
			if (this.ItemsUpdated != null)
			{
				this.ItemsUpdated();
			}
		}

		public IEnumerable<CardCharacter> Source
		{
			get
			{
				return _source;
			}
			set
			{
				_source = value;
				OnSourceUpdated();
			}
		}

		private void OnSourceUpdated()
		{
			// A null source clears only the ordered list. _count and _original keep their earlier
			// values.
			if (Source == null)
			{
				_ordered = new List<CardViewModel>();
				return;
			}
			_count = Enumerable.Count(Source);
			_original = ToViewModel(Source, _original);
			if (deckType == DeckView.DeckType.VILLAGE_DECK)
			{
				// Village decks keep only type-10 cards, so _count is recounted after the removal.
				_original.RemoveAll((CardViewModel model) => model.Card.GetCardMaster().CardType != 10);
				_count = _original.Count;
			}
			ReOriginalizeOrder();
		}

		private void RaisePageIndexChanged()
		{
			if (this.PageIndexChanged != null)
			{
				this.PageIndexChanged();
			}
		}

		public int PageIndex
		{
			get
			{
				return _pageIndex;
			}
			private set
			{
				_pageIndex = value;
				RaisePageIndexChanged();
			}
		}

		public PageItems CurrentPageItems
		{
			get
			{
				// The page starts at PageIndex × cards per page. Page 2 with 9 per page starts at
				// item 18.
				return new PageItems(_ordered, PageIndex * _cardsPerPage, _cardsPerPage);
			}
		}

		public void PageReset()
		{
			PageIndex = 0;
		}

		public bool CanPageLeft
		{
			get
			{
				return PageIndex > 0;
			}
		}

		public void PageLeft()
		{
			if (CanPageLeft)
			{
				PageIndex--;
			}
		}

		public void PageTop()
		{
			// This moves only when not already on the first page, so no redundant PageIndexChanged
			// is raised.
			if (CanPageLeft)
			{
				PageIndex = 0;
			}
		}

		public bool CanPageRight
		{
			get
			{
				return PageIndex < PageNum - 1;
			}
		}

		public void PageRight()
		{
			if (CanPageRight)
			{
				PageIndex++;
			}
		}

		public void PageEnd()
		{
			if (CanPageRight)
			{
				PageIndex = PageNum - 1;
			}
		}

		private int ClampEnablePage(int index)
		{
			// With 10 cards at 9 per page, PageNum is 2. A PageIndex of 3 left over from a larger
			// list clamps to 1.
			return Mathf.Clamp(index, 0, PageNum - 1);
		}

		public void AdjustEnablePage()
		{
			PageIndex = ClampEnablePage(PageIndex);
		}

		public bool IsEmptyPage()
		{
			int num = PageNum - 1;
			// True when PageIndex falls outside 0 to PageNum-1, for example after the list has
			// shrunk. AdjustEnablePage brings it back into range.
			return PageIndex < 0 || num < PageIndex;
		}

		public bool IsBaseCard(int cardId)
		{
			int? baseCardId = BaseCardId;
			// HasValue makes this false when there is no base card, even for a cardId of 0.
			return baseCardId.GetValueOrDefault() == cardId && baseCardId.HasValue;
		}

		public CardViewModel GetCardViewModel(int cardId)
		{
			// This looks only in the ordered list, so cards filtered out of the current order are
			// not found.
			return Enumerable.FirstOrDefault(_ordered, (CardViewModel x) => x.Card.CardId == cardId);
		}
	}
}
