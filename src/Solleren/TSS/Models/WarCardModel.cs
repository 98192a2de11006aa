/*
 * Holds the cards and units a player uses in a war or a strife, and routes each unit action to the
 * strife or the war API. The constructor gives Cards a loader that fetches the registered war card
 * IDs, stores them in SelectedCardIds and resolves each ID against the player's owned cards.
 * Dispatch, cancel, return and unit edits are sent to the server, and each result goes to a
 * base-class completion handler. IsStrife reads Game.War on every call, so the mode can change
 * between calls without rebuilding this object.
 */
namespace Solleren.TSS.Models
{
	using System;
	using System.Collections.Generic;
	using Solleren.TSS.RPC;
	using Solleren.TSS.Models.Tasks;
	using CardDetailType = Solleren.TSS.Models.Card.CardDetailType;

	/// <summary>
	/// 陣容戦・合戦で使うカード情報。
	/// 出陣・編成は GameModel.Current.War.IsStrife に応じて陣容戦用か合戦用の API を使う。
	/// </summary>
	public class WarCardModel : CardModelBase
	{
		private List<int> _selectedCardIds = new List<int>();

		public WarCardModel(GameModel game) : base(game)
		{
			// 陣容戦に登録したカードのIDを読み込み、所持カードから取り出す
			Cards.LoadAction = (Loaded, OnError) => Game.Api.GetWarCardsAsync().OnComplete(t =>
			{
				if (t.Error == null)
				{
					// Null entries in the server list are dropped before conversion, so [3, null,
					// 7] is stored as [3, 7].
					SelectedCardIds = t.Result.CardIds.FindAll(x => x.HasValue).ConvertAll(x => x.Value);
					var cards = new List<CardCharacter>();
					foreach (var id in SelectedCardIds)
					{
						// IDs that are not among the owned cards are skipped, so the loaded list
						// can be shorter than SelectedCardIds.
						var card = Game.Card.Cards.GetById(id);
						if (card != null)
							cards.Add(card);
					}
					Loaded(cards);
				}
				else
					OnError();
			});
		}

		/// <summary>陣容戦に登録するカードとして選んだID</summary>
		public List<int> SelectedCardIds
		{
			get { return _selectedCardIds; }
			// Assigning null stores an empty list, so readers never get null.
			set { _selectedCardIds = value ?? new List<int>(); }
		}

		private bool IsStrife
		{
			// When Game.War is null this is false, and the war API is used.
			get { return Game.War != null && Game.War.IsStrife; }
		}

		/// <summary>
		/// Only cards found in this model's Cards count, and null IDs add nothing. For [1, null, 4]
		/// with card 4 absent, the total is card 1's TroopCount.
		/// </summary>
		public override int GetTotalTroopCount(IEnumerable<int?> ids)
		{
			int total = 0;
			foreach (var id in ids)
			{
				if (!id.HasValue) continue;
				var card = Cards.GetById(id.Value);
				if (card != null)
					total += card.TroopCount;
			}
			return total;
		}

		public override int GetTrainTroopCountMax()
		{
			var master = Game.Master.SmallMasters.Data;
			var setting = IsStrife ? master.StrifeSettingMaster : master.WarSettingMaster;
			// Takes the strife or war setting by mode, and falls back to the general master limit
			// when that setting is missing.
			return setting != null ? setting.TrainTroopCountMax : master.TrainTroopCountMax;
		}

		public override void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback)
		{
			if (IsStrife)
			{
				Game.StartTask(Game.Api.DispatchStrifeUnitAsync(unitId, moveType, targetX, targetY).OnComplete(t =>
				{
					// On failure the callback is not called. The unit is marked WarStayOther
					// instead.
					if (t.Error == null)
						OnDispatchUnitComplete(t.Result.Queue, unitId, callback);
					else
						Units.SetUnitMoveType(unitId, UnitSet.MoveType.WarStayOther);
				}));
			}
			else
			{
				Game.StartTask(Game.Api.DispatchWarUnitAsync(unitId, moveType, targetX, targetY).OnComplete(t =>
				{
					if (t.Error == null)
						OnDispatchUnitComplete(t.Result.Queue, unitId, callback);
					else
						Units.SetUnitMoveType(unitId, UnitSet.MoveType.WarStayOther);
				}));
			}
		}

		public override void CancelQueueBattle(int queueId)
		{
			Game.IndicatorController.BeginIndicator();
			if (IsStrife)
			{
				Game.StartTask(Game.Api.CancelStrifeQueueBattleAsync(queueId).OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					// On error, a null queue is passed together with the failed task. Both modes
					// use WarUnitReturn as the move type for the shared handler.
					OnCancelQueueBattleComplete(t, t.Error == null ? t.Result.Queue : null, queueId, UnitSet.MoveType.WarUnitReturn);
				}));
			}
			else
			{
				Game.StartTask(Game.Api.CancelWarQueueBattleAsync(queueId).OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					OnCancelQueueBattleComplete(t, t.Error == null ? t.Result.Queue : null, queueId, UnitSet.MoveType.WarUnitReturn);
				}));
			}
		}

		public override void ReturnTroopsNow(int queueId)
		{
			Game.IndicatorController.BeginIndicator();
			Game.StartTask(Game.Api.ReturnWarTroopsNowAsync(queueId).OnComplete(t =>
			{
				// The indicator closes before the error check, so it also closes on failure. On
				// failure nothing else happens.
				Game.IndicatorController.EndIndicator();
				if (t.Error == null)
					OnReturnTroopsNowComplete(t, queueId, t.Result.Unit, t.Result.UserPoint, t.Result.UserCoupon);
			}));
		}

		public override void UpdateUnit(int villageId, Unit editingUnit, Action onSuccess)
		{
			// If Units.Have reports the edited unit as already held, no request is sent and
			// onSuccess runs at once.
			if (Units.Have(editingUnit))
			{
				if (onSuccess != null)
					onSuccess();
				return;
			}
			Game.IndicatorController.BeginIndicator();
			// Whether the current role is SUPPORT is sent with both ID lists. Both lists are
			// copied into new lists before the async call.
			var isSupport = CurrentRole == CardCharacter.Role.SUPPORT;
			var attackIds = new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.ATTACK));
			var supportIds = new List<int?>(editingUnit.GetCardIds(CardCharacter.Role.SUPPORT));
			// Runs only on success. It swaps in the server's card list before updating the unit,
			// and only then calls onSuccess.
			Action<List<CardCharacter>> applied = cards =>
			{
				Cards.Replace(cards);
				Units.Update(editingUnit);
				if (onSuccess != null)
					onSuccess();
			};
			if (IsStrife)
			{
				Game.StartTask(Game.Api.SetStrifeUnitCardCharacterAsync(villageId, editingUnit.UnitId, isSupport, attackIds, supportIds).OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					if (t.Error == null)
						applied(t.Result.Card);
				}));
			}
			else
			{
				Game.StartTask(Game.Api.SetWarUnitCardCharacterAsync(villageId, editingUnit.UnitId, isSupport, attackIds, supportIds).OnComplete(t =>
				{
					Game.IndicatorController.EndIndicator();
					if (t.Error == null)
						applied(t.Result.Card);
				}));
			}
		}

		public override string GetUnitLockText(int tabNo)
		{
			return TermDefinition.Instance.WarUnitLockMessage;
		}

		public override CardDetailType GetSoriteType()
		{
			return IsStrife ? CardDetailType.Strife : CardDetailType.WarSortie;
		}

		public override void ResetCurrentUnitId()
		{
			var units = Units.GetByVillageId(Game.War.MapModel.Village.CurrentVillageId);
			// -1 means the current village has no units. This reads Game.War, so it needs a war
			// model.
			CurrentUnitId = units.Count > 0 ? units[0].UnitId : -1;
		}
	}
}
