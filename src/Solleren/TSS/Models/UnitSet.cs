/*
 * Holds a player's units and offers lookups by village, unit ID and card ID. It also has troop and
 * morale helpers that rely on the card model passed in. The UpdateMoveType overloads return moving
 * units to a stay state once no queue entry refers to them. Update first strips the unit's card
 * IDs from every unit in the set and then stores a clone. Because of this, each of those cards
 * ends up only in the replaced unit.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	public class UnitSet : EntitySet<Unit>
	{
		private CardModelBase cardModel;

		public UnitSet(CardModelBase cardModel)
		{
			this.cardModel = cardModel;
		}

		//待機と移動中を判定する
		public void UpdateMoveType(IEnumerable<QueueBattle> queue)
		{
			foreach (Unit unit in this)
			{
				var unitId = unit.UnitId;
				// A moving unit missing from the battle queue is set to stay: reinforcement
				// becomes StayOther, war reinforcement becomes WarStayOther, and every other move
				// becomes Stay.
				if (unit.IsMoving() && !queue.Any(x => x.UnitId == unitId))
				{
					switch (unit.MoveType)
					{
						case (int)MoveType.ReInforcement:
							unit.MoveType = (int)MoveType.StayOther;
							break;
						case (int)MoveType.WarReInforcement:
							unit.MoveType = (int)MoveType.WarStayOther;
							break;
						default:
							unit.MoveType = (int)MoveType.Stay;
							break;
					}
				}
			}
		}

		//待機と移動中を判定する
		public void UpdateMoveType(IEnumerable<QueueDungeon> queue)
		{
			foreach (Unit unit in this)
			{
				var unitId = unit.UnitId;
				// Dungeon queue version: any moving unit without an entry goes straight to Stay.
				if (unit.IsMoving() && !queue.Any(x => x.UnitId == unitId))
				{
					unit.MoveType = (int)MoveType.Stay;
				}
			}
		}
		
        public void RemoveCard(int cardId)
        {
			var unitList = Cache;
            foreach(var unit in unitList)
            {
                unit.RemoveCard(cardId);
            }
        }

		public List<Unit> GetByVillageId(int villageId)
		{
			List<Unit> units = new List<Unit>();
			foreach (Unit unit in this)
			{
				if (unit.VillageId == villageId)
				{
					units.Add(unit);
				}
			}
			return units;
		}

		private Unit GetByUnitId(int unitId)
		{
			foreach (Unit unit in this)
			{
				if (unit.UnitId == unitId)
				{
					return unit;
				}
			}
			return null;
		}

		public Unit GetByCardId(int cardId)
		{
			foreach (Unit unit in this)
			{
				// Returns the first unit in enumeration order that holds the card, or null.
				if (unit.Has(null, cardId))
				{
					return unit;
				}
			}
			return null;
		}

        //派遣可能か判定のパターンをまとめて記述
        public enum CanDispatchFlg
        {
            Possible,
            ImpossibleAllianceVillage,
            ImpossibleProtect,
            ImpossibleHoliday,
            ImpossibleBeginner,
            ImpossibleNonaggression,
            ImpossibleAdjoin,
            ImpossibleEnemyUserFall,
            ImpossibleEnemyAllianceFall,
            ImpossibleMyUserFall,
            ImpossibleAllianceFall,
            ImpossibleMorale,
            ImpossibleWarTheirTerritory,
            ImpossibleLegionVillage,
        }

        //翼陣駐屯の可能性判定パターン
        public enum CanReinforceFlg
        {
            Possible,
            ImpossibleVacant,
            ImpossibleAlliance,
            ImpossibleLimit,
        }

		public enum MoveType
		{
			Stay = 0,
			Exploring = -1,	// 探索中 (クライアントだけの暫定表示状態)
			ReInforcement = 301,
			Attack = 302,
			UnitReturn = 304,
			StayOther = 305,
			Dungeon = 307,
			WarReInforcement = 1503,
			WarAttack = 1504,
			WarUnitReturn = 1505,
			WarStayOther = 1506,
		}

        public void SetUnitMoveType(int unitId, MoveType moveType)
        {
            // An unknown unit ID is ignored, and nothing is updated.
            Unit unit = GetById(unitId);
            if(unit == null)
            {
                return;
            }
            unit.MoveType = (int)moveType;
            Update(unit);
        }

        //派兵可能か判定する
		public bool CheckCostAndTroopCount(int unitId)
		{
			// Returns true for every unit ID; unitId is not read.
			return true;
		}

		//村内の部隊にいる兵数の合計
		public int GetTotalVillageTroopCount(int villageId)
		{
			List<Unit> units = GetByVillageId(villageId);
			int num = 0;
			foreach (Unit unit in units)
			{
				num += unit.GetTroopCount(this.cardModel);
			}
			return num;
		}

		public void Update(Unit unit)
		{
			// Clone first, because the loop strips these card IDs from every unit, which can
			// include this same object. The clone keeps the full card list for Replace.
			Unit clone = unit.Clone();

			//現在個体と一致するユニットを消す
			foreach (var id in unit.GetCardIds(null))
			{
				if (id.HasValue)
				{
					RemoveCard(id.Value);
				}
			}

			//新しいものに差し替える
			Replace(clone);
		}

		public bool Have(Unit editingUnit)
		{
			var unit = GetByUnitId(editingUnit.UnitId);
			// True only when a unit with the same UnitId exists and Equals the edited one.
			return unit != null && unit.Equals(editingUnit);
		}

        /// <summary>
        /// Gives a 1-based position among units in the same village, in enumeration order; the
        /// third unit gives 3. An unknown unit gives 0.
        /// </summary>
        public int GetIndex(int unitId)
        {
            Unit unit = GetByUnitId(unitId);
            if (unit == null)
            {
                return 0;
            }

            List<Unit> unitList = GetByVillageId(unit.VillageId);
            for(int index = 0; index < unitList.Count; index++)
            {
                if(unitList[index].UnitId == unitId)
                {
                    return index + 1;
                }
            }

			return 0;
        }

        public bool IsUnitMemberMoralMax(CardCharacter.Role? role, int unitId)
        {
            Unit unit = GetByUnitId(unitId);
            return
                unit == null
                || unit.IsMoralMax(role, cardModel);
        }
	}
}
