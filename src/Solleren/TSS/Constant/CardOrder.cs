/*
 * Sorts card view models by a key chosen from CardOrderType, and fills the display names of sort
 * settings. Get builds a CardOrder that holds the type, the direction and an optional base card.
 * Sort gets a numeric key for each card through Key, orders the cards by it in the chosen
 * direction and breaks ties by card ID. Key reads master data from GameModel.Current, and reads
 * current troops and morale from CardModel when it is set, otherwise from the game's card model.
 * FillSettingName maps the same types to text from TermDefinition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
	/// <summary>
	/// カード一覧の並び替え（並び替えの種類ごとのキーと表示名）
	/// </summary>
	public class CardOrder
	{
		/// <summary>OrderSetting.Type の値</summary>
		public static class Order
		{
			/// <summary>
			/// Same number as CardOrderType.SkillId, for code that keeps the type as an int in
			/// OrderSetting.Type.
			/// </summary>
			public const int SkillId = (int)CardOrderType.SkillId;
		}

		/// <summary>並び替えに使うカードモデル（兵力・士気の現在値を読む）</summary>
		public static CardModelBase CardModel { get; set; }

		private readonly CardOrderType _type;
		private readonly CardCharacter _baseCard;
		/// <summary>
		/// Applies only to the main key; the card ID tie-break is always ascending.
		/// </summary>
		private readonly bool _descending;

		private CardOrder(CardOrderType type, CardCharacter baseCard, bool descending)
		{
			_type = type;
			_baseCard = baseCard;
			_descending = descending;
		}

		/// <summary>
		/// Returns a new instance on every call, so separate orders share no state except the
		/// static CardModel.
		/// </summary>
		public static CardOrder Get(CardOrderType type, DeckView.DeckType deckType, CardCharacter baseCard, bool descending)
		{
			return new CardOrder(type, baseCard, descending);
		}

		/// <summary>種類ごとのキーで並べ, 同じならカードIDの順</summary>
		public IEnumerable<CardViewModel> Sort(IEnumerable<CardViewModel> cards)
		{
			// A null sequence gives an empty list rather than throwing.
			if (cards == null)
				return new List<CardViewModel>();
			var ordered = _descending
				? cards.OrderByDescending(c => Key(c.Card))
				: cards.OrderBy(c => Key(c.Card));
			// ToList runs the sort now, so every key comes from the model state at this call and
			// later changes to troops or morale do not reorder the result. Example with descending
			// rarity and cards (rarity 3, ID 12), (5, 4), (3, 7): the order is ID 4, then 7, then
			// 12, because the smaller ID wins the tie between the two rarity-3 cards.
			return ordered.ThenBy(c => c.Card == null ? 0 : c.Card.CardId).ToList();
		}

		double Key(CardCharacter card)
		{
			// A null card gets key 0, so it sorts among the cards whose key is 0.
			if (card == null)
				return 0;
			var master = GameModel.Current.Master.GetCardMaster(card.CardNumber);
			// The static CardModel, when set, takes the place of the game's card model as the
			// source of current troops and morale.
			var model = CardModel ?? GameModel.Current.Card;
			switch (_type)
			{
				case CardOrderType.Rarity:
					// Missing master data gives 0 for every key read from the master.
					return master == null ? 0 : (double)master.Rarity;
				case CardOrderType.UnionCount:
					return card.UnionCount;
				case CardOrderType.Cost:
					return master == null ? 0 : master.Cost;
				case CardOrderType.Element:
					return master == null ? 0 : (double)master.Element;
				case CardOrderType.TroopCount:
					return model.GetNowTroops(card.CardId, false);
				case CardOrderType.CombatPower:
					return card.GetCombatPower(true);
				case CardOrderType.CombatPowerOfOriginal:
					return card.GetCombatPower(false);
				case CardOrderType.Attack:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.ATTACK, true);
				case CardOrderType.AttackOfOriginal:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.ATTACK, false);
				case CardOrderType.Move:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.MOVE, true);
				case CardOrderType.MoveOfOriginal:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.MOVE, false);
				case CardOrderType.Destroy:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.DESTROY, true);
				case CardOrderType.DestroyOfOriginal:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.DESTROY, false);
				case CardOrderType.Speed:
					return card.GetCardParameter(CardCharacterMaster.CardParameter.SPEED, true);
				// The key is negated, so an ascending sort puts the highest combat power at the
				// current troop count first, and a descending sort puts it last.
				case CardOrderType.Recommend:
					// おすすめ順: 今の兵力での戦力が高いものを先に
					return -card.GetTroopBonusCombatPower(model.GetNowTroops(card.CardId, false));
				case CardOrderType.AbilityRank:
					var ability = card.GetAbilityMaster();
					return ability == null ? 0 : ability.AbilityRank;
				case CardOrderType.ElementResistance:
					// Null entries in the resistance list count as 0 in the sum.
					return card.ElementResistance == null ? 0 : card.ElementResistance.Sum(r => r ?? 0);
				// int.MaxValue places cards without an assist ability after all others in an
				// ascending sort, and before them in a descending sort.
				case CardOrderType.AssistAbility:
					// アビリティの種類順, アビリティの無いカードは後に
					return card.AssistAbility == null ? int.MaxValue : card.AssistAbility.AssistAbilityId;
				case CardOrderType.Morale:
					return model.GetNowMorale(card.CardId, false);
				case CardOrderType.CardNumber:
					return card.CardNumber;
				case CardOrderType.Protect:
					return card.ProtectFlg ? 1 : 0;
				// Cards with the base card's card number get 1 and the rest get 0, so a descending
				// sort lists them first; with no base card every key is 0 and only the card ID
				// decides.
				case CardOrderType.SkillId:
					// 基準カードと同じカードを先に
					return _baseCard != null && card.CardNumber == _baseCard.CardNumber ? 1 : 0;
				// Every type without its own case, Acquisition included, sorts by card ID.
				default:
					// 入手順
					return card.CardId;
			}
		}

		public static void FillSettingName(OrderSetting[] settings)
		{
			if (settings == null)
				return;
			foreach (var setting in settings)
				FillSettingName(setting);
		}

		/// <summary>並び替えの種類と昇順・降順から表示名を入れる</summary>
		public static void FillSettingName(OrderSetting setting)
		{
			if (setting == null)
				return;
			var t = TermDefinition.Instance;
			var d = setting.Descending;
			// Some types get one fixed text whatever the direction; a type with no case gets the
			// acquisition text.
			switch ((CardOrderType)setting.Type)
			{
				case CardOrderType.Rarity: setting.Name = d ? t.SortOrderRarityTextDown : t.SortOrderRarityTextUp; break;
				case CardOrderType.Acquisition: setting.Name = t.SortOrderAcquisitionText; break;
				case CardOrderType.UnionCount: setting.Name = d ? t.SortOrderUnionCountTextDown : t.SortOrderUnionCountTextUp; break;
				case CardOrderType.Cost: setting.Name = d ? t.SortOrderCostTextDown : t.SortOrderCostTextUp; break;
				case CardOrderType.Element: setting.Name = t.SortOrderElementText; break;
				case CardOrderType.TroopCount: setting.Name = d ? t.SortOrderTroopCountTextDown : t.SortOrderTroopCountTextUp; break;
				case CardOrderType.CombatPower: setting.Name = d ? t.SortOrderCombatPowerTextDown : t.SortOrderCombatPowerTextUp; break;
				case CardOrderType.CombatPowerOfOriginal: setting.Name = d ? t.SortOrderCombatPowerOfOriginalTextDown : t.SortOrderCombatPowerOfOriginalTextUp; break;
				case CardOrderType.Attack: setting.Name = d ? t.SortOrderAttackTextDown : t.SortOrderAttackTextUp; break;
				case CardOrderType.AttackOfOriginal: setting.Name = d ? t.SortOrderAttackOfOriginalTextDown : t.SortOrderAttackOfOriginalTextUp; break;
				case CardOrderType.Move: setting.Name = d ? t.SortOrderMoveTextDown : t.SortOrderMoveTextUp; break;
				case CardOrderType.MoveOfOriginal: setting.Name = d ? t.SortOrderMoveOfOriginalTextDown : t.SortOrderMoveOfOriginalTextUp; break;
				case CardOrderType.Destroy: setting.Name = d ? t.SortOrderDestroyDown : t.SortOrderDestroyUp; break;
				case CardOrderType.DestroyOfOriginal: setting.Name = d ? t.SortOrderDestroyOfOriginalDown : t.SortOrderDestroyOfOriginalUp; break;
				case CardOrderType.AbilityRank: setting.Name = d ? t.SortOrderAbilityRankDown : t.SortOrderAbilityRankUp; break;
				case CardOrderType.ElementResistance: setting.Name = d ? t.SortOrderElementResistanceDown : t.SortOrderElementResistanceUp; break;
				case CardOrderType.Speed: setting.Name = t.SortOrderSpeedUp; break;
				case CardOrderType.AssistAbility: setting.Name = t.SortOrderAssistAbilityText; break;
				case CardOrderType.Morale: setting.Name = d ? t.SortOrderMoraleDown : t.SortOrderMoraleUp; break;
				case CardOrderType.Recommend: setting.Name = t.SortOrderRecommendText; break;
				case CardOrderType.SkillId: setting.Name = d ? t.SortOrderSkillIdDown : t.SortOrderSkillIdUp; break;
				case CardOrderType.Protect: setting.Name = t.SortOrderProtectCardUp; break;
				default: setting.Name = t.SortOrderAcquisitionText; break;
			}
		}
	}
}
