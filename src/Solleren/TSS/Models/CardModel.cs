/*
 * Supplies the card and unit operations for the game model. Each server operation shows the
 * indicator, sends its request through Game.Api and runs it with Game.StartTask. On success it
 * updates the shared local caches: Cards, Units, TroopQueue, BattleQueue and the user's points and
 * resources. Union operations share two helpers. One swaps in the server's base card and drops the
 * consumed materials; the other deducts SP locally. In ordinary mode, the troop queue, the battle
 * queue and the card status are refreshed on a 30-second interval.
 */
namespace Solleren.TSS.Models
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine.Assertions;
	using Solleren.IteratorTasks;
	using Solleren.TSS.RPC;
	using Solleren.TSS.Models.Tasks;
	using Constants = Solleren.TSS.Constant.Constants;

	public class CardModel : CardModelBase
	{
		public CardModel(GameModel game) : base(game)
		{
			// Loads every card by requesting with an empty id list. On success the returned cards
			// go to Loaded; on error OnError is called with no data.
			Cards.LoadAction = (Loaded, OnError) =>
			{
				return Game.Api.GetCardCharacterAsync(new List<int?>()).OnComplete(t =>
				{
					if (t.Error == null)
					{
						Loaded(t.Result.Card);
					}
					else
					{
						OnError();
					}
				});
			};
		}

		/// <summary>
		/// Persisted in PlayerPrefs under a fixed key, and RemainingTime is returned while the key
		/// is absent. The setter saves at once, so the choice survives a restart.
		/// </summary>
		public Constants.TimeDisplayType TimeDisplayType
		{
			get
			{
				if (UnityEngine.PlayerPrefs.HasKey("KeyCardDetailDisplayTimeType"))
				{
					int type = UnityEngine.PlayerPrefs.GetInt("KeyCardDetailDisplayTimeType");
					return (Constants.TimeDisplayType)type;
				}
				else
				{
					return Constants.TimeDisplayType.RemainingTime;
				}
			}
			set
			{
				UnityEngine.PlayerPrefs.SetInt("KeyCardDetailDisplayTimeType", (int)value);
				UnityEngine.PlayerPrefs.Save();
			}
		}
		
		/// <summary>
		/// Yields a disposable for each registered updater so the caller can unregister them later.
		/// Outside ordinary mode the sequence is empty and nothing refreshes.
		/// </summary>
		protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
		{
			if (((IGameModelInitializer)Game).IsOrdinary())
			{
				// 兵舎キュー
				yield return updater.RegisterIntervalUpdate(30, () =>
				{
					TroopQueue.Update(Game.Now);
				});
				// 出陣キュー
				yield return updater.RegisterIntervalUpdate(30, () =>
				{
					BattleQueue.Update(Game.Now);
				});
				// 武将キャラ
				yield return updater.RegisterIntervalUpdate(30, UpdateStatus);
			}
		}

		/// <summary>
		/// Null ids and ids with no cached card are skipped. Example: ids {5, null, 7}, where card
		/// 5 holds 100 troops with 20 queued and card 7 is missing, gives 120.
		/// </summary>
		public override int GetTotalTroopCount(IEnumerable<int?> ids)
		{
			int total = 0;
			foreach (var id in ids)
			{
				if (!id.HasValue) continue;
				var card = Cards.GetCardAndMaster(id.Value);
				if (card == null) continue;
				// カードの兵士数
				total += card.Card.TroopCount;

				// 放出キューがある場合は兵士数+放出キュー
				QueueTroop queueTroop = TroopQueue.GetByCardID(id.Value);

				if (queueTroop != null)
				{
					total += queueTroop.TroopCount;
				}
			}
			return total;
		}
		
		/// <summary>
		/// On success the new queue is handed over before Game.Synchronize runs. On failure the
		/// unit's move type is set back to Stay.
		/// </summary>
		public override void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback)
		{
			Game.StartTask(Game.Api.DispatchUnitAsync(unitId, moveType, targetX, targetY).OnComplete(t =>
			{
				if (t.Error == null)
				{
					OnDispatchUnitComplete(t.Result.Queue, unitId, callback);

					Game.Synchronize();
				}
				else
				{
					// 移動完了処理
					Units.SetUnitMoveType(unitId, UnitSet.MoveType.Stay);
				}
			}));
		}

		/// <summary>
		/// The indicator is ended for both outcomes. The handler gets the task, so it can inspect
		/// the error, and it always gets the UnitReturn move type.
		/// </summary>
		public override void CancelQueueBattle(int queueId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.CancelQueueBattleAsync(queueId).OnComplete(t =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
				// The response field is read only when t.Error is not set; otherwise the completion
				// handler receives null.
				OnCancelQueueBattleComplete(t, t.Error == null ? t.Result.Queue : null, queueId, UnitSet.MoveType.UnitReturn);
			}));
		}

		/// <summary>
		/// Acts only when the queue entry exists and its operation kind is 304; otherwise nothing
		/// is sent and no indicator appears. On error only the indicator is ended.
		/// </summary>
		public override void ReturnTroopsNow(int queueId)
		{
			var battle = BattleQueue.GetById(queueId);

			if (battle != null && battle.OperationKindId == 304)
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				Game.StartTask(Game.Api.ReturnTroopsNowAsync(queueId).OnComplete(t =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					if (t.Error == null)
						OnReturnTroopsNowComplete(t, queueId, t.Result.Unit, t.Result.UserPoint, t.Result.UserCoupon);
				}));
			}
		}

		/// <summary>
		/// On success the returned unit replaces the cached one and the return queue is appended to
		/// the battle queue.
		/// </summary>
		public override void ReturnReinforce(int unitId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.ReturnReinforceTroopsWaitingAsync(unitId).OnComplete(t =>
			{
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null)
				{
					GameModel.Current.Card.Units.Update(t.Result.Unit);
					GameModel.Current.Card.BattleQueue.Add(t.Result.ReturnQueue);
				}
			}));
		}

		/// <summary>
		/// materialIds is enumerated several times, both here and inside the callback, so it must
		/// yield the same ids each time. After success the SP cost is deducted locally rather than
		/// read back from the server. For example, a per-material cost of 50 with 3 materials
		/// deducts 150.
		/// </summary>
		public override Task<UnionLevelUpResponse> UnionLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.UnionLevelUpAsync(baseId, new List<int>(materialIds), isCharge, calc: false).OnComplete(t =>
			{
				if (t.Error == null)
				{
					var res = t.Result;
					int materialCnt = materialIds.Count();
					// カード情報更新
					UpdateUnionResult(res.Card, materialIds);
					SpendUnionLevelUpCost(baseId, materialCnt);

					//リソースはSPでは変更されないけど念の為
					Game.City.ResourceStatus.CurrentResource = t.Result.Resource;
				}

				GameModel.Current.IndicatorController.EndIndicator();
			});
			Game.StartTask(task);

			return task;
		}

		/// <summary>
		/// Same request with calc set, used as a preview. No local state changes, so the caller
		/// reads the outcome from the returned task.
		/// </summary>
		public override Task<UnionLevelUpResponse> UnionCalcLevelUp(int baseId, IEnumerable<int> materialIds, bool isCharge)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.UnionLevelUpAsync(baseId, new List<int>(materialIds), isCharge, calc: true).OnComplete(t =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
				});
			Game.StartTask(task);

			return task;
		}
		
		/// <summary>
		/// One material is consumed, so the local SP deduction counts the cost once.
		/// </summary>
		public override Task<UnionSkillLimitBreakResponse> UnionLimitBreakSkill(int skillId, int baseId, int materialId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.UnionSkillLimitBreakAsync(skillId, baseId, materialId).OnComplete(t =>
			{
				if (t.Error == null)
				{
					var res = t.Result;
					// カード情報更新
					UpdateUnionResult(res.Card, materialId);
					SpendUnionLevelUpCost(baseId);
				}
				GameModel.Current.IndicatorController.EndIndicator();
			});
			Game.StartTask(task);

			return task;
		}
		
		/// <summary>
		/// Mirrors the limit-break flow: on success the base card is replaced, the single material
		/// is removed and one unit of cost is deducted.
		/// </summary>
		public override Task<UnionSkillEnchantResponse> UnionEnchantSkill(int skillId, int baseId, int materialId)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.UnionSkillEnchantAsync(skillId, baseId, materialId).OnComplete(t =>
			{
				if (t.Error == null)
				{
					var res = t.Result;
					// カード情報更新
					UpdateUnionResult(res.Card, materialId);
					SpendUnionLevelUpCost(baseId);
				}
				GameModel.Current.IndicatorController.EndIndicator();
			});
			Game.StartTask(task);

			return task;
		}

		/// <summary>
		/// Unlike the other union calls, user points are replaced from the response rather than
		/// deducted locally. successFunc runs only on success.
		/// </summary>
		public override void UnionAddSkill(int baseId, int materialId, int skillId, int? purchasedItemId, Action<UnionAddSkillResponse> successFunc)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.UnionAddSkillAsync(skillId, baseId, materialId, purchasedItemId).OnComplete(t =>
			{
				if (t.Error == null)
				{
					var res = t.Result;
					Game.User.UserPoint = res.UserPoint;
					// カード情報更新
					UpdateUnionResult(res.Card, materialId);
					Game.City.ResourceStatus.CurrentResource = t.Result.Resource;
					successFunc(res);
				}
				GameModel.Current.IndicatorController.EndIndicator();
			}));
		}

		/// <summary>
		/// The base card is replaced first. Each material is then removed from the units before all
		/// of them are removed from the card list.
		/// </summary>
		private void UpdateUnionResult(CardCharacter card, IEnumerable<int> materialIds)
		{
			// カード情報更新
			Cards.Replace(card);
			// 武将一覧から素材のカードを外す
			foreach (var materialId in materialIds)
			{
				Units.RemoveCard(materialId);
			}
			// カード情報から素材のカードを外す
			Cards.RemoveByIds(materialIds);
		}

		private void UpdateUnionResult(CardCharacter card, int materialId)
		{
			UpdateUnionResult(card, new[] { materialId });
		}

		private void SpendUnionLevelUpCost(int baseCardId)
		{
			SpendUnionLevelUpCost(baseCardId, 1);
		}
		/// <summary>
		/// The total is the base card's per-material cost times the number of materials, subtracted
		/// from the user's SP.
		/// </summary>
		private void SpendUnionLevelUpCost(int baseCardId, int numMaterial)
		{
			int cost = Cards.GetUnionLevelUpCost(baseCardId);
			int spendSp = cost * numMaterial;
			Game.User.UserPoint.Sp -= spendSp;
		}

		/// <summary>
		/// Sold cards leave both the units and the card cache. Points and resources come from the
		/// response, and a changed card, if one is returned, replaces its cached copy before
		/// successFunc runs.
		/// </summary>
		public override void SellCardCharacter(IEnumerable<int> cardIds, Action<SellCardCharacterResponse> successFunc)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.SellCardCharacterAsync(cardIds: new List<int>(cardIds)).OnComplete(t =>
			{
				if (t.Error == null)
				{
					foreach (var cardId in cardIds)
					{
						Units.RemoveCard(cardId);
						Cards.RemoveById(cardId);
					}

					Game.User.UserPoint = t.Result.UserPoint;
					Game.City.ResourceStatus.CurrentResource = t.Result.Resource;

					if(t.Result.ChangeCard != null)
					{
						GameModel.Current.Card.Cards.Replace(t.Result.ChangeCard);
					}

					successFunc(t.Result);
				}

				GameModel.Current.IndicatorController.EndIndicator();
			}));
		}

		/// <summary>
		/// On success the flag is set directly on each cached card, which are looked up by id.
		/// </summary>
		public override Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg)
		{
			GameModel.Current.IndicatorController.BeginIndicator();
			var task = Game.Api.ProtectCardCharacterAsync(cardIds: new List<int>(cardIds), protectFlg: protectFlg).OnComplete(t =>
			{
				if (t.Error == null)
				{
					foreach (var cardId in cardIds)
					{
						var card = Cards.GetById(cardId);
						card.ProtectFlg = protectFlg;
					}
				}

				GameModel.Current.IndicatorController.EndIndicator();
			});
			Game.StartTask(task);

			return task;
		}

		/// <summary>
		/// If Units.Have(editingUnit) already holds, no request is sent and onSuccess runs at once.
		/// Otherwise the attack and support card ids are sent, and on success the returned cards
		/// and the edited unit are stored. onSuccess may be null.
		/// </summary>
		public override void UpdateUnit(int villageId, Unit editingUnit, Action onSuccess)
		{
			if (!Units.Have(editingUnit))
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				var isSupport = CurrentRole == CardCharacter.Role.SUPPORT;
				Game.StartTask(Game.Api.SetUnitCardCharacterAsync(villageId, editingUnit.UnitId, isSupport, attackCardIds: new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.ATTACK)), supportCardIds: new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.SUPPORT))).OnComplete(t =>
				{
					GameModel.Current.IndicatorController.EndIndicator();
					if (t.Error == null)
					{
						Cards.Replace(t.Result.Card);
						Units.Update(editingUnit);

						if (onSuccess != null)
						{
							onSuccess();
						}
					}
				}));
			}
			else if (onSuccess != null)
			{
				onSuccess();
			}
		}

		public override int GetTrainTroopCountMax()
		{
			return Game.Master.SmallMasters.Data.TrainTroopCountMax;
		}

		/// <summary>
		/// Reads the troop count from the cached card; a card that is not cached is not handled
		/// here.
		/// </summary>
		public override int GetNowTroops(int cardId, bool isForceCalc)
		{
			var card = Cards.GetById(cardId);
			return card.TroopCount;
			
		}

		/// <summary>
		/// tabNo is 1-based, so tab 1 reads the first message.
		/// </summary>
		public override string GetUnitLockText(int tabNo)
		{
			return GameModel.Current.Master.UnitUnlockMessages.Data[tabNo - 1].Message;
		}

		public override Solleren.TSS.Models.Card.CardDetailType GetSoriteType()
		{
			return Models.Card.CardDetailType.Sortie;
		}

		/// <summary>
		/// Picks the first unit of the current village, or -1 when that village has no units.
		/// </summary>
		public override void ResetCurrentUnitId()
		{
			var units = Units.GetByVillageId(GameModel.Current.WorldMap.Village.CurrentVillageId);
			CurrentUnitId = units.Count > 0 ? units[0].UnitId : -1;
		}
	}
}
