/*
 * Caches the current village's card id and its effect end date, reloading both from the village
 * data whenever the current village changes or the cached id is still -1. SetVillageCard sends the
 * choice to the API, stores the returned card (or clears the cache when none comes back), then
 * synchronizes the game; the task is started here and also returned. The class also checks a
 * card's eligibility against facility levels and finds the earliest upcoming village-card date.
 */
using System;
using System.Linq;
using UnityEngine;

using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 村カードの管理を行うモデル
	/// </summary>
	public class VillageCardModel : ModelBase
	{
		public VillageCardModel(GameModel game)
			: base(game)
		{
		}

		/// <summary>
		/// 村カードID
		/// </summary>
		private int villageId = -1;
		/// <summary>
		/// -1 means "not loaded yet" and forces a reload; null means the village has no card.
		/// </summary>
		private int? villageCardId = -1;
		public int? VillageCardId
		{
			get
			{
				if (villageId != GameModel.Current.WorldMap.Village.CurrentVillageId || villageCardId == -1)
					UpdateVillageCard();
				return villageCardId;
			}
		}

		/// <summary>
		/// 村カード効果終了日時
		/// </summary>
		private string effectEndDate;
		public string EffectEndDate
		{
			get
			{
				if (villageId != GameModel.Current.WorldMap.Village.CurrentVillageId || villageCardId == -1)
					UpdateVillageCard();
				return effectEndDate;
			}
		}

		public Task SetVillageCard(int village_id, int? card_id)
		{
			var task = Game.Api.SetVillageCardCharacterAsync(village_id, card_id)
				.OnComplete((t) =>
				{
					if (t.Error == null)
					{
						if (t.Result.Card != null)
						{
							// villageId is not touched here, so if the current village differs,
							// the next property read replaces these values with the village data.
							villageCardId = t.Result.Card.CardId;
							effectEndDate = t.Result.Card.VillageSkillEffectEndDate;
						}
						else
						{
							villageCardId = null;
							effectEndDate = null;
						}
					}
				})
				.ContinueWithTask(() =>
				{
					return GameModel.Current.Synchronize();
				});

			GameModel.Current.StartTask(task);

			return task;
		}

		public void UpdateVillageCard()
		{
			var village = GameModel.Current.WorldMap.Village.CurrentVillage;
			villageId		= village.VillageId;
			villageCardId	= village.VillageCardId;

			// Cleared first so that a village with no card reports a null end date.
			effectEndDate	= null;
			if (villageCardId.HasValue)
			{
				var card = GameModel.Current.Card.Cards.GetById(villageCardId.Value);
				effectEndDate = card.VillageSkillEffectEndDate;
			}
		}

		/// <summary>
		/// 村に適用できるカードであるか判定
		/// </summary>
		public bool CanSetToCurrentVillage(CardCharacter card)
		{
			var village = GameModel.Current.WorldMap.Village.CurrentVillage;

			foreach (var facility in village.Facility)
			{
				// Facilities are checked one by one, and `continue` moves on to the next, so any
				// single qualifying facility is enough. For example, a SuperRare card with
				// facilities at levels 3 and 6 passes on the second. A rarity with no case here
				// never returns true.
				if (facility.FacilityId == 200 || facility.FacilityId == 201)
				{
					switch (card.GetCardMaster().Rarity)
					{
						case Rarity.Common:
						case Rarity.Uncommon:
							return true;
						case Rarity.Rare:
							return true;
						case Rarity.SuperRare:
							if (facility.FacilityLevel >= 5)
								return true;
							else
								continue;
						case Rarity.UltraRare:
							if (facility.FacilityLevel >= 10)
								return true;
							else
								continue;
						case Rarity.GeruRare:
							if (facility.FacilityLevel >= 15)
								return true;
							else
								continue;
						case Rarity.Legend:
							if (facility.FacilityLevel >= 20)
								return true;
							else
								continue;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// 次に変わるカードの変更時間を取得
		/// 変更が無い場合は十分な時間後を返す
		/// </summary>
		public DateTime GetNearestVillageCardSyncDate()
		{
			var date = GameModel.Current.Now;
			// The fallback is 100 days ahead, used when no card has a usable date.
			var minDate = GameModel.Current.Now.AddDays(100);

			foreach (var c in GameModel.Current.Card.Cards.Where((c) => c.GetCardMaster().IsVillageCard))
			{
				// Empty or unparseable strings are skipped; `date` only receives the parsed value.
				if (!String.IsNullOrEmpty(c.VillageSkillCooldownDate)
					&& DateTime.TryParse(c.VillageSkillCooldownDate, out date)
					&& date.CompareTo(minDate) < 0)
				{
					minDate = date;
				}
				if (!String.IsNullOrEmpty(c.VillageSkillEffectEndDate)
					&& DateTime.TryParse(c.VillageSkillEffectEndDate, out date)
					&& date.CompareTo(minDate) < 0)
				{
					minDate = date;
				}
			}

			return minDate;
		}
	}
}
