/*
 * Decides which cards may be fused into a base card and which materials would be wasted on it. The
 * limit-break and arousal checks each come as three overloads that funnel from a single ID to an
 * ID list to master records, where the matching rules live. The IsMismatched predicates either
 * wrap these checks or inspect the material's type and the base card's state. BuildRecommendCards
 * filters the player's cards down to unused, untouched ones, sorts them against the base card and
 * trims the result to the material stack size. Lookups go through GameModel.Current or Game.Card,
 * so the player's cards must already be loaded.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.Tasks;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using System.Linq;

namespace Solleren.TSS.Models
{
	public class UnionModel : ModelBase
	{
		/// <summary>
		/// Result of IsLimitBreakMaxValid: Disabled for a missing base or one with no limit-break
		/// cap, IsMax when the resulting level would exceed the cap, otherwise Possible.
		/// </summary>
		public enum LimitBreakability
		{
            // エラーによる無効
            Disabled,
            // 限界突破可能
            Possible,
            // 限界突破済み
            IsMax,
		}

		public UnionModel(GameModel game) : base(game)
		{
		}

		/// <summary>
		/// Shortcut to the game's card model, read by BuildRecommendCards.
		/// </summary>
		private CardModel Card { get { return Game.Card; } }

		/// <summary>
		/// 指定したカードが限界突破可能か、限界突破可能か・すでに最終Lv-1であることから限界突破不可かどうかをenumで返す
		/// </summary>
		/// <param name="baseCardId">限界突破可能か調べたいカードのID</param>
		/// <param name="materialCardIds">進化素材にしたいカードのIDリスト</param>
		/// <returns>LimitBreakability</returns>
		public LimitBreakability IsLimitBreakMaxValid(int baseCardId, IEnumerable<int> materialCardIds)
		{
			var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);

			// 限界突破非対応カードの場合、エラー
			if (pair == null || pair.Master.LimitBreakMaxLevel == null)
			{
				return UnionModel.LimitBreakability.Disabled;
			}

			// 素材リスト内なら限界突破可能
			bool isLimitBreakable = CheckLimitBreak(baseCardId, materialCardIds, false);

			// 限界突破後の値
			var targetLimitBreakLevel = (pair.Card.LimitBreakLevel ?? 0) + (isLimitBreakable ? 1 : 0);

			// 限界突破時の結果が最大レベルを超えてる場合は無効
			var limitBreakLevelMax = pair.Master.LimitBreakMaxLevel;
			// The check above passes checkMaxValid false, so a base already at its cap still
			// reaches this comparison. Example with cap 3: level 2 plus a match gives 3, which is
			// Possible. Level 3 plus a match gives 4, which is IsMax. Level 3 with no match stays
			// at 3, which is Possible.
			return targetLimitBreakLevel > limitBreakLevelMax ? UnionModel.LimitBreakability.IsMax : UnionModel.LimitBreakability.Possible;
		}

		/// <summary>
		/// ベースとなるカードが限界突破可能か調べる
		/// </summary>
		/// <param name="baseCardId">限界突破可能か調べたいカードのID</param>
		/// <param name="materialCardId">進化素材有りのカードのID</param>
		/// <param name="checkMaxValid">限界突破最大数をチェックするかしないか</param>
		/// <returns>限界突破可能な場合、trueとなる</returns>
		public bool CheckLimitBreak(int baseCardId, int materialCardId, bool checkMaxValid)
		{
			var materialCards = new List<int>();
			materialCards.Add(materialCardId);
			// Wraps the single ID in a list and delegates to the list overload.
			return CheckLimitBreak(baseCardId, materialCards, checkMaxValid);
		}

		/// <summary>
		/// ベースとなるカードが限界突破可能か調べる
		/// </summary>
		/// <param name="baseCardId">限界突破可能か調べたいカードのID</param>
		/// <param name="materialCardIds">進化素材有りのカードのIDリスト</param>
		/// <param name="checkMaxValid">限界突破最大数をチェックするかしないか</param>
		/// <returns>限界突破可能な場合、trueとなる</returns>
		public bool CheckLimitBreak(int baseCardId, IEnumerable<int> materialCardIds, bool checkMaxValid)
		{
			// Select is deferred, so each ID is resolved only when the master overload reaches it,
			// and iteration stops at the first match. The lookup result is dereferenced without a
			// null check, so every ID reached must be one of the player's cards.
			var materials = materialCardIds.Select
			(x => { return Game.Card.Cards.GetCardAndMaster(x).Master; });

			return CheckLimitBreak(baseCardId, materials, checkMaxValid);
		}

		/// <summary>
		/// ベースとなるカードが限界突破可能か調べる
		/// </summary>
		/// <param name="baseCardId">限界突破可能か調べたいカードのID</param>
		/// <param name="materialCards">進化素材有りのカードリスト</param>
		/// <param name="checkMaxValid">限界突破最大数をチェックするかしないか</param>
		/// <returns>限界突破可能な場合、trueとなる</returns>
		public bool CheckLimitBreak(int baseCardId, IEnumerable<CardCharacterMaster> materialCards, bool checkMaxValid)
		{
			var baseCardPair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
			// An unknown base, or one whose master disables limit breaking, fails before any
			// material is examined.
			if (baseCardPair == null || !baseCardPair.Master.LimitBreakEnabled)
			{
				return false;
			}

			// With checkMaxValid set, a base already at its maximum limit-break level is rejected
			// outright.
			if (checkMaxValid && baseCardPair.Card.IsLimitBreakLevelMax())
			{
				return false;
			}

			// The first material that passes the rarity, cost and element tests returns true; an
			// empty list or no match gives false.
			foreach (var card in materialCards)
			{
				if (card == null || card.LimitBreakTargetRarity == null)
				{
					continue;
				}

				var limitBreakTargetRarity = card.LimitBreakTargetRarity.Any(x => { return x == baseCardPair.Master.Rarity; });
				// A material of cost 12 can serve a cost-10 base, but not the other way round.
				var limitBreakTargetCost = card.Cost >= baseCardPair.Master.Cost;
				var isElementMatching = CheckLimitBreakElementMatching(baseCardPair.Master, card);	// 対象素材の属性参照

				if(limitBreakTargetRarity && limitBreakTargetCost && isElementMatching)
				{
					return true;	// 指定のレアリティかつコスト・属性も対象ならOK
				}
			}

			return false;
		}

		/// <summary>
		/// 限界突破レベルをテキストで表示する
		/// </summary>
		/// <returns>限界突破Lvを表示するテキスト</returns>
		/// <param name="pair">限界突破Lvを表示したいカードとマスタのペア</param>
		public string GetLimitBreakLevelText(CardMasterPair pair)
		{
			var text = string.Empty;
			var limitBreakLevelHas = pair.Card.LimitBreakLevel ?? 0;
			var limitBreakLevelMax = pair.Master.LimitBreakMaxLevel;

			// The text stays empty when there is no cap or the cap is 0. Otherwise it is the term
			// prefix followed by, e.g., "1/4"; a null current level counts as 0.
			if (limitBreakLevelMax != null && (limitBreakLevelMax ?? 0) > 0)
			{
				text = TermDefinition.Instance.UnionInPossessionLimitBreakCount +
					limitBreakLevelHas + "/" + limitBreakLevelMax;
			}

			return text;
		}

		/// <summary>
		/// 素材カードと限界突破可能なカードの属性が、限界突破に与える属性とマッチしているか調べる
		/// </summary>
		/// <param name="baseCardMaster">限界突破可能なベースカードのマスタデータ</param>
		/// <param name="materialCardMaster">素材カードのマスタデータ</param>
		/// <returns>マッチしているか否か</returns>
		public bool CheckLimitBreakElementMatching(CardCharacterMaster baseCardMaster, CardCharacterMaster materialCardMaster)
		{
			// 限界突破のための属性参照
			var element = materialCardMaster.LimitBreakTargetElement ?? baseCardMaster.Element;
			// A material with no target element falls back to the base's own element, so it
			// matches any base; one with a target element matches only bases of that element.
			return element == baseCardMaster.Element;
		}

        /// <summary>
        /// 素材としてのみのカードが、ベースカードに対して、無意味な限界突破素材になっていないかを判定します。
        /// 判定がtrueだと、ミスマッチ。falseだと、マッチとなります。
        /// </summary>
        /// <param name="baseCardId">限界突破可能か調べたいカードのID</param>
        /// <param name="materialCardMaster">素材カードのマスタデータ</param>
        /// <returns>ミスマッチかどうか</returns>
        public bool IsMismatchedLimitBreakWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
        {
            // 限界突破素材でない、または対象レアリティの指定がない素材はミスマッチとしない
            if (!materialCardMaster.IsLimitBreakMaterial || materialCardMaster.LimitBreakTargetRarity == null || !materialCardMaster.LimitBreakTargetRarity.Any())
            {
                return false;
            }

            // checkMaxValid is true here, so a base already at its maximum is also flagged as a
            // mismatch.
            return !CheckLimitBreak(baseCardId, new List<CardCharacterMaster> { materialCardMaster }, true);
        }

		/// <summary>
		/// 素材カードでベースカードを覚醒できるかどうかを調べる
		/// </summary>
		/// <param name="baseCardId">覚醒させたいベースカードのID</param>
		/// <param name="materialCardId">素材カードのID</param>
		/// <returns>覚醒可能か否か</returns>
		public bool CheckArousal(int baseCardId, int materialCardId)
		{
			var materialCards = new List<int>();
			materialCards.Add(materialCardId);
			return CheckArousal(baseCardId, materialCards);
		}

		/// <summary>
		/// 素材カードでベースカードを覚醒できるかどうかを調べる
		/// </summary>
		/// <param name="baseCardId">覚醒させたいベースカードのID</param>
		/// <param name="materialCardIds">素材カードのIDリスト</param>
		/// <returns>覚醒可能か否か</returns>
		public bool CheckArousal(int baseCardId, IEnumerable<int> materialCardIds)
		{
			var materials = materialCardIds.Select
				(x => { return Game.Card.Cards.GetCardAndMaster(x).Master; });

			return CheckArousal(baseCardId, materials);
		}

		/// <summary>
		/// 素材カードでベースカードを覚醒できるかどうかを調べる
		/// </summary>
		/// <param name="baseCardId">覚醒させたいベースカードのID</param>
		/// <param name="materialCards">素材カードのマスタデータリスト</param>
		/// <returns>覚醒可能か否か</returns>
		public bool CheckArousal(int baseCardId, IEnumerable<CardCharacterMaster> materialCards)
		{
			var baseCardPair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
			// A missing base, or one with no arousal card number, cannot be aroused.
			if (baseCardPair == null || baseCardPair.Master.ArousalCardNumber == null)
			{
				return false;
			}

			// Materials lacking a required arousal parameter are skipped. The first material whose
			// range type is None, Designated or LessThan decides the result, and later materials
			// are not consulted.
			foreach (var card in materialCards)
			{
				if (!HasParametersRequiredForArousalJudgement(card))
				{
					continue;
				}

				switch (card.ArousalRangeType.Value)
				{
				case ArousalRangeType.None:
					return false;
				case ArousalRangeType.Designated:
					// Designated requires the base's rarity to equal the standard rarity exactly.
					return baseCardPair.Master.Rarity == card.ArousalStandardRarity;
				case ArousalRangeType.LessThan:
					// Rarity : N<U<R<SR<SSR<UR の前提である
					// カードの順序を利用しています。
					return card.ArousalStandardRarity != null &&
							baseCardPair.Master.Rarity <= card.ArousalStandardRarity;	
				}
			}

			return false;
		}

		/// <summary>
		/// 覚醒の判定で用いる素材カードのパラメータが足りているかを判定する。
		/// </summary>
		/// <param name="materialCard">素材カードのマスタデータ</param>
		private bool HasParametersRequiredForArousalJudgement(CardCharacterMaster materialCard)
		{
			// All four conditions hold before CheckArousal reads ArousalRangeType.Value, so a null
			// range type never reaches the switch.
			return materialCard != null &&
				materialCard.IsArousalMaterial &&
				materialCard.ArousalRangeType != null &&
				materialCard.ArousalStandardRarity != null;
		}

		/// <summary>
		/// 素材としてのみのカードが、ベースカードに対して、無意味な覚醒素材になっていないかを判定します。
		/// 判定がtrueだと、ミスマッチ。falseだと、マッチとなります。
		/// </summary>
		/// <param name="baseCardId">覚醒させたいベースカードのID</param>
		/// <param name="materialCardMaster">素材カードのマスタデータ</param>
		/// <returns>ミスマッチかどうか</returns>
		public bool IsMismatchedArousalWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			if (!materialCardMaster.IsArousalMaterial)
			{
				return false;
			}

			// Only arousal materials can be flagged; the flag is the negation of CheckArousal with
			// this material alone.
			return !CheckArousal(baseCardId, new List<CardCharacterMaster> { materialCardMaster });
		}

		/// <summary>
		/// 素材としてのみのカードが、ベースカードに対して、無意味なスキル限界突破素材になっていないかを判定します。
		/// 判定がtrueだと、ミスマッチ。falseだと、マッチとなります。
		/// </summary>
		/// <param name="baseCardId">限界突破可能か調べたいカードのID</param>
		/// <param name="materialCardMaster">素材カードのマスタデータ</param>
		/// <returns>ミスマッチかどうか</returns>
		public bool IsMismatchedSkillLimitBreakWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			// A material of card type 5 is flagged when the base has no skill that can be limit
			// broken; other card types are never flagged by this check.
			if ((materialCardMaster.CardType == 5))
			{
				var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				return !pair.Card.HasSkillThatCanLimitBreak();
			}
			return false;
		}

		public bool IsMismatchedSkillLimitBreak2WithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			// A material of card type 9 is flagged when the base lacks a skill for the second
			// skill limit-break check.
			if ((materialCardMaster.CardType == 9))
			{
				var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				return !pair.Card.HasSkillThatCanLimitBreak2();
			}
			return false;
		}

		public bool IsMismatchedSkillEnchantWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			// A material of card type 7 is flagged when the base has no enchantable skill.
			if ((materialCardMaster.CardType == 7))
			{
				var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				return !pair.Card.HasEnchantableSkill();
			}
			return false;
		}

		public bool IsMismatchedToGiveForMaxLevelAssistAbility(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			if ((materialCardMaster.IsAssistAbilityUnionMaterial))
			{
				var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				// An assist-ability material is flagged when the base's assist ability is already
				// at its maximum level.
				return pair.Card.IsMaxLevelOfAssistAbility();
			}
			return false;
		}

		public bool IsMismatchedToGiveTheBaseThatDoesNotHaveTheAssistAbility(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			if ((materialCardMaster.IsAssistAbilityUnionMaterial))
			{
				var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				// An assist-ability material is flagged when the base has no assist ability at
				// all.
				return pair.Card.AssistAbility == null;
			}
			return false;
		}

		public bool IsMismatchedVillageCardWithMaterialOnlyCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			if ((materialCardMaster.CardType == 11)) //ビレッジスキル限界突破用
			{
				var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
				// A material of card type 11 is flagged unless the base is a village card.
				return !pair.Master.IsVillageCard;
			}
			return false;
		}

		/// <summary>
		/// ベースカードがビレッジカードの場合に、素材カードがビレッジスキル合成素材でなければミスマッチと判定します。
		/// 判定がtrueだと、ミスマッチ。falseだと、マッチとなります。
		/// </summary>
		/// <param name="baseCardId">ベースカードのID</param>
		/// <param name="materialCardMaster">素材カードのマスタデータ</param>
		/// <returns>ミスマッチかどうか</returns>
		public bool IsMismatchedVillageCardWithMaterialCard(int baseCardId, CardCharacterMaster materialCardMaster)
		{
			var pair = GameModel.Current.Card.Cards.GetCardAndMaster(baseCardId);
			// Non-village bases are never flagged by this check; village bases accept only
			// village-skill fusion materials.
			return pair.Master.IsVillageCard && !materialCardMaster.IsVillageSkillUnionMaterial;
		}


		/// <summary>
		/// カード同士の錬成で、ベースにするカードと、素材にするカードから、追加可能なスキルのリストを取得する。
		/// </summary>
		/// <param name="baseCard">スキル錬成で、ベースにするカード</param>
		/// <param name="materialCard">スキル錬成で、合成素材となるカード</param>
		/// <returns>追加される予定のスキルリスト</returns>
		public List<AddableSkillInfo> GetOddsAddSkill(CardCharacter baseCard, CardCharacter materialCard)
		{
			// Only the material's first skill is used; its master computes which skills the base
			// card could gain.
			var skill = materialCard.Skill[0].GetSkillMaster();
			return skill.GetAddableSkills(baseCard);
		}

        /// <summary>
        /// 素材として所持しておくべきカードを取ってくる
        /// </summary>
        /// <param name="cardIdList">追加で素材にしたいカードのリスト。自分自身も含めて。</param>
		public List<CardCharacter> BuildRecommendCards(CardCharacter baseCard, int materialStackSize, IEnumerable<int> cardIdList)
		{
			// The base master supplies the skill and element for the filter and the reference
			// values for the sort.
			var baseMaster = baseCard.GetCardMaster();
			var recommendedList = Card.Cards.Where(card =>
			{
				var unit = Card.Units.GetByCardId(card.CardId);
				var master = card.GetCardMaster();

				// Sharing either the skill or the element with the base is enough to keep a
				// candidate.
				if (master.SkillId != baseMaster.SkillId && master.Element != baseMaster.Element)// スキルか属性が共通である
					return false;

				if (!isBaseStatus(card))// ノーマルの状態である
					return false;

				if ((int)master.Rarity >= 3) //☆３専用カードは除外する。
					return false;

				//同じカード自身を素材にはできないので除外
				if (card.CardId == baseCard.CardId)
				{
					return false;
				}

				// The following tests each drop a card that is busy elsewhere. These cover cards
				// in training, protected cards, cards in a duel or chain duel, cards whose unit
				// has a non-zero move type, cards exploring a dungeon, assist cards and main
				// cards.
				if (Card.TroopQueue.CheckTraining(card.CardId)) // 生産中でないこと
				{
					return false;
				}

				if (card.ProtectFlg)// 保護フラグが有効でないこと
				{
					return false;
				}

				if (card.DuelRegistered)
				{
					return false;
				}

				if (card.ChainDuelRegistered != false)
				{
					return false;
				}

				if (unit != null && unit.MoveType != 0)
				{
					return false;
				}

				if (card.ExploringDungeon != false)
				{
					return false;
				}

				if (card.IsAssistCard)
				{
					return false;
				}

				// メインカードは除外する
				if (Card.IsMainCard(card.CardId))
				{
					return false;
				}
				return true;

			}).ToList();

			// ソートする
			recommendedList.Sort((CardCharacter a, CardCharacter b) =>
			{
				var aMaster = a.GetCardMaster();
				var bMaster = b.GetCardMaster();

				int result;
				// カードナンバー
				result = -Constants.CompareBaseValue(a.CardNumber, b.CardNumber, baseCard.CardNumber);
				if (result != 0)
				{
					return result;
				}

				// レア度
				result = aMaster.Rarity.CompareTo(bMaster.Rarity);
				if (result != 0)
				{
					return result;
				}

				var aMatchCount = baseCard.GetDifferenceBySkill(a);
				var bMatchCount = baseCard.GetDifferenceBySkill(b);

				// スキル差分の数が多い方優先
				result = -aMatchCount.CompareTo(bMatchCount);
				if (result != 0)
				{
					return result;
				}

				// 属性
				result = Constants.CompareBaseValue(aMaster.Element, bMaster.Element, baseMaster.Element);
				if (result != 0)
				{
					return result;
				}

				// アビリティ
				var aRank = a.GetAbilityMaster().AbilityRank;
				var bRank = b.GetAbilityMaster().AbilityRank;
				result = aRank.CompareTo(bRank);
				if (result != 0)
				{
					return result;
				}

				// 属性
				result = aMaster.Element.CompareTo(bMaster.Element);
				if (result != 0)
				{
					return result;
				}

				// マスターのカード図鑑Noが小さい方優先
				var aCardNumber = aMaster.CardNumber;
				var bCardNumber = bMaster.CardNumber;
				result = aCardNumber.CompareTo(bCardNumber);
				if (result != 0)
				{
					return result;
				}

				// CardIDが大きい方優先
				result = -a.CardId.CompareTo(b.CardId);
				return result;
			});
				
			// The loop below walks this copy so that removing items from recommendedList does not
			// disturb the enumeration.
			var materialCardList = new List<CardCharacter> (recommendedList);

            // Every candidate whose ID appears in cardIdList is removed. A repeated ID is
            // harmless, because Remove returns false once the card is gone.
            foreach (var cardId in cardIdList)
            {
                foreach (var card in materialCardList)
                {
                    if (cardId.CompareTo(card.CardId) == 0)
                        recommendedList.Remove(card);
                }
            }

            // Keeps the first materialStackSize cards in sort order, e.g. 12 candidates with a
            // stack size of 5 leave the top 5.
            if (recommendedList.Count() > materialStackSize)
			{
				recommendedList = recommendedList.GetRange(0, materialStackSize);
			}
			return recommendedList;
		}

		bool isBaseStatus(CardCharacter card)
		{
			var master = card.GetCardMaster();
			// A card counts as base status when it has never been fused or limit broken, its base
			// stats equal its master's, it has no troops, and it has exactly one skill.
			return (card.UnionCount == 0
				&& (card.LimitBreakLevel == null || card.LimitBreakLevel == 0)
				&& card.BaseMaxHp == master.BaseMaxHp
				&& card.BaseMaxMp == master.BaseMaxMp
				&& card.BaseAttack == master.BaseAttack
				&& card.BaseSpeed == master.BaseSpeed
				&& card.BaseDestroy == master.BaseDestroy
				&& card.TroopCount == 0
				&& card.Skill.Count == 1
				);
		}
	}
}
