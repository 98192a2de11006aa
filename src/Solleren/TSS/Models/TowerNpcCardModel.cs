/*
 * Serves as a card model that holds a fixed set of NPC cards for tower battles instead of the
 * player's own collection. SetNpcCards builds a single unit from the first three card slots and
 * loads the non-null cards into Cards, which the troop and HP queries then read. Server-backed
 * operations from the base class, such as selling, protecting, dispatching, queue handling and
 * unit updates, are overridden to do nothing or to return null or zero. No interval updates are
 * registered.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.UI;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models.Card;

namespace Solleren.TSS.Models
{
	public class TowerNpcCardModel : CardModelBase
	{
		public TowerNpcCardModel(GameModel game) : base(game)
		{
		}

		/// <summary>
		/// Needs at least three entries; a null entry leaves that unit slot empty. Only entries 0
		/// to 2 go into the unit, but every non-null entry goes into Cards.
		/// </summary>
		public void SetNpcCards(List<CardCharacter> cards)
		{
			var list = new List<Unit> ();
			// All constructor arguments other than the three card slots are zero or null.
			var unit = new Unit(
				0,
				0, 
				null, 
				null, 
				cards [0] == null ? (int?)null : cards [0].CardId, 
				cards [1] == null ? (int?)null : cards [1].CardId, 
				cards [2] == null ? (int?)null : cards [2].CardId, 
				null,
				null,
				null, 
				0);
			list.Add (unit);

			Units.Init (list);

			// Nulls are filtered out so Cards holds only real cards, while the unit keeps the null
			// slots as empty positions.
			var cardlist = new List<CardCharacter> ();
			foreach (var c in cards)
			{
				if (c != null)
				{
					cardlist.Add (c);
				}
			}
			Cards.Init (cardlist);
		}

		protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
		{
			// No periodic updates are subscribed for NPC cards.
			return null;
		}

		public override int GetTotalTroopCount(IEnumerable<int?> ids)
		{
			var sum = 0;
			// Null IDs and IDs not among the NPC cards are skipped, so all-null slots give 0; e.g.
			// {5, null, 7} with 300 and 200 troops gives 500.
			foreach (var id in ids)
			{
				if (id == null) {
					continue;
				}
				var pair = Cards.GetCardAndMaster(id.Value);
				if (pair == null) {
					continue;
				}
				sum += pair.Card.TroopCount;
			}

			return sum;
		}

		public override void SellCardCharacter(IEnumerable<int> cardIds, Action<SellCardCharacterResponse> successFunc)
		{
		}

		public override Solleren.IteratorTasks.Task<ProtectCardCharacterResponse> ProtectCardCharacter(IEnumerable<int> cardIds, bool protectFlg)
		{
			return null;
		}

		public override void UpdateUnit(int villageId, Unit editingUnit, Action onSuccess)
		{
		}

		public override void DispatchUnit(int unitId, int moveType, int targetX, int targetY, Action<QueueBattle> callback)
		{
		}

		public override void CancelQueueBattle(int queueId)
		{
		}

		public override void ReturnTroopsNow(int queueId)
		{
		}

		public override void ReturnReinforce(int unitId)
		{
		}

		public override int GetTrainTroopCountMax()
		{
			return 0;
		}

		/// <summary>
		/// 対象カードの現在HPを返す
		/// </summary>
		/// <returns>現在HP</returns>
		/// <param name="cardId">カードID</param>
		public override int GetNowHp(int cardId)
		{
			// In these two scenes the card is reported at full HP; elsewhere the two-argument
			// overload is used with forcing off.
			string SceneName = GameModel.Current.GetCurrentSceneName();

			if (SceneName == "WarCardSelector" || SceneName == "StrifeInformation") 
			{
				return GetMaxHp(cardId);
			}else
			{
				return GetNowHp(cardId, false);
			}
		}

		/// <summary>
		/// 対象カードの現在兵力を返す
		/// </summary>
		/// <returns>現在兵力</returns>
		/// <param name="cardId">カードID</param>
		/// /// <param name="isForceCalc">強制的に計算するかどうか</param>
		public override int GetNowTroops(int cardId, bool isForceCalc)
		{
			// isForceCalc has no effect here: the result is the card's stored troop count.
			var card = Cards.GetById(cardId);
			var troopCount = card.TroopCount;
			return troopCount;
		}

		public override void UpdateTroopBonus(CardMasterPair pair, int troopCount)
		{
		}

		public override string GetUnitLockText(int tabNo)
		{
			return TermDefinition.Instance.WarUnitLockMessage;
		}
		public override CardDetailType GetSoriteType()
		{
			return CardDetailType.TowerNPC;
		}
		public override void ResetCurrentUnitId()
		{
			CurrentUnitId = 1;
		}
	}
}
