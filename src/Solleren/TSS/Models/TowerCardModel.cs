/*
 * Card model for tower play: its load action fetches the floor's cards and the tower unit from the
 * API, and the other overrides read from or update the Cards and Units that this load fills.
 * FloorId picks the floor for both loading and saving, and -1 is sent whenever it is unset.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Scenes;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Card;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// タワーのカード用クラス
	/// </summary>
	public class TowerCardModel : CardModelBase
	{
		/// <summary>
		/// Null until FloorId is set; the load and update calls then send -1 in its place.
		/// </summary>
		private int? floorId;

		public TowerCardModel(GameModel game) : base(game)
		{
			// Sets up two requests: the floor's cards set MaxCardNum to the card count and go to
			// Loaded, and the single tower unit is wrapped in a one-element list for Units.Init.
			// Each failure calls OnError, so OnError runs twice if both fail.
			Cards.LoadAction = (Loaded, OnError) =>
			{
				var floorIdValue = this.floorId ?? -1;
				var api = Game.Api;
				var task1 = api.GetTowerCardCharacterAsync(floorIdValue).OnComplete(
					(t) =>
					{
						if (t.Error == null)
						{
							MaxCardNum = t.Result.Cards.Count;
							Loaded(t.Result.Cards);
						}
						else
						{
							OnError();
						}
					}
				);
				var task2 = api.GetTowerUnitAsync().OnComplete(
						(t) =>
						{
							if (t.Error == null)
							{
								var units = new List<Unit> { t.Result.Unit };
								Units.Init(units);
							}
							else
							{
								OnError();
							}
						}
					);
				// The returned task covers task1 followed by task2 and is started here, so the
				// caller of LoadAction gets a task that is already running.
				var task = task1.ContinueWithTask(() => task2);
				Game.StartTask(task);
				return task;
			};
		}

		public int? FloorId
		{
			get { return floorId; }
			set { floorId = value; }
		}

		/// <summary>
		/// 引数でセットされたIdのカードの制圧力の合計を返す
		/// </summary>
		/// <param name="ids"></param>
		/// <returns></returns>
		public override int GetTotalTroopCount(IEnumerable<int?> ids)
		{
			// Null ids and ids with no card in Cards are skipped, so ids 5, null and 7 add only
			// the troop counts of the cards found.
			var ret = 0;
			foreach (var id in ids)
			{
				if (id == null) continue;

				var cardmasterpair = Cards.GetCardAndMaster(id.Value);
				if (cardmasterpair == null) continue;

				ret += cardmasterpair.Card.TroopCount;
			}
			return ret;
		}

		public override void UpdateUnit(int villageId, Unit editingUnit, Action onSuccess)
		{
			// A unit that Units already holds unchanged needs no request, and onSuccess runs at
			// once.
			if (!Units.Have(editingUnit))
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				var floorIdValue = this.floorId ?? -1;
				// Only the card ids in the ATTACK role are sent for the floor. On an error the
				// indicator still ends, but Cards, Units and onSuccess are left untouched.
				Game.StartTask(Game.Api.SetTowerUnitCardCharacterAsync(floorIdValue, new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.ATTACK))).OnComplete((t) =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					if (t.Error == null)
					{
						Cards.Replace(t.Result.Card);
						Units.Update(editingUnit);
						if (onSuccess != null) onSuccess();
					}
				}));
			}
			else
			{
				if (onSuccess != null) onSuccess();
			}
		}

		/// <summary>
		/// タワーの育成可能カードの制圧力の最大値
		/// </summary>
		/// <returns></returns>
		public override int GetTrainTroopCountMax()
		{
			return 0;
		}

		public override int GetNowHp(int cardId)
		{
			var sceneName = GameModel.Current.GetCurrentSceneName();
			// In these two scenes the full HP is shown rather than the current value.
			if (sceneName == "WarCardSelector" || sceneName == "StrifeInformation")
			{
				return GetMaxHp(cardId);
			}
			return GetNowHp(cardId, false);
		}

		/// <summary>
		/// タワーのキャラカードの残兵数を取得
		/// </summary>
		/// <param name="cardId">カードId</param>
		/// <param name="isForceCalc">計算処理を強制的に行うかどうか(未使用)</param>
		/// <returns>残兵数</returns>
		public override int GetNowTroops(int cardId, bool isForceCalc)
		{
			// isForceCalc is ignored, and the card's stored TroopCount is returned as is.
			CardCharacter card = Cards.GetById(cardId);
			var ret = card.TroopCount;

			return ret;
		}

		public override void UpdateTroopBonus(CardMasterPair pair, int troopCount) { }
		public override string GetUnitLockText(int tabNo)
		{
			return TermDefinition.Instance.WarUnitLockMessage;
		}
		public override CardDetailType GetSoriteType()
		{
			return CardDetailType.TowerDeck;
		}
		public override void ResetCurrentUnitId()
		{
			CurrentUnitId = 1;
		}
	}
}
