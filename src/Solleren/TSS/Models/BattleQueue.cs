/*
 * Reacts to finished battle queue operations by choosing between a full game synchronization and a
 * lighter map refresh. OnOperationFinished sends the handled kind ids to CommunicateWithServer.
 * That method asks IsSynchronizeItem whether the item concerns the player's own side: such items
 * go to RunSync, while others can at most trigger RunGetMap. Two flags shared across these calls
 * stop a sync from overlapping another and stop other items from starting a refresh while one
 * runs. An item that arrives mid-sync is parked in itemWaitForSync and replayed when the sync
 * completes.
 */
using System;
using System.Linq;
using Solleren.TSS.RPC;
using UnityEngine;
using System.Collections.Generic;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
    public class BattleQueue : Queue<QueueBattle>
    {
        /// <summary>
        /// Set while a sync task runs; any item needing a sync in that window is deferred instead
        /// of starting a second one.
        /// </summary>
        bool isSynchronizing = false;
        /// <summary>
        /// Set while a map refresh runs; it only blocks non-sync items from requesting another
        /// refresh, and RunSync's completion handler does not check it.
        /// </summary>
        bool isGetMapRunning = false;

        /// <summary>
        /// Holds a single deferred item; a second item arriving during the same sync replaces the
        /// first, so only the latest one is replayed.
        /// </summary>
        QueueBattle itemWaitForSync;

        public BattleQueue(GameModel game)
        {
            Game = game;
            QueueType = QueueType.Battle;
        }

        protected override void OnOperationFinished(QueueBattle finishedItem)
        {

            // Kinds 301, 302, 304 and 1503 to 1505 all end in CommunicateWithServer; any other
            // kind is ignored here.
            switch (finishedItem.OperationKindId)
            {
                case 301:
                case 302:
                case 304:
                    BattleQueueFinished(finishedItem);
                    break;
                case 1503:
                case 1504:
                case 1505:
                    WarBattleQueueFinished(finishedItem);
                    break;
                default:
                    break;
            }
        }

        public bool HasItem()
        {
            return this.Any();
        }

        public IEnumerable<QueueBattle> GetOrderedItems(QueueOperationKind operationKindId)
        {
            return GetOrderedItems(x => x.OperationKindId == (int)operationKindId);
        }

        public IEnumerable<QueueBattle> GetOrderedItems(DispatchState state)
        {
            return GetOrderedItems(x => x.DispatchState == state);
        }
        public IEnumerable<QueueBattle> GetOrderedItems(DispatchState state, QueueOperationKind operationKindId)
        {
            return GetOrderedItems(x => x.DispatchState == state && x.OperationKindId == (int)operationKindId);
        }
        /// <summary>
        /// Where and OrderBy are deferred, so the result reflects the queue at enumeration time,
        /// oldest ReserveDate first.
        /// </summary>
        public IEnumerable<QueueBattle> GetOrderedItems(Func<QueueBattle, bool> match)
        {
            return this
            .Where(match)
            .OrderBy(x => x.ReserveDate)
            ;
        }

        /// <summary>
        /// Returns the first item in queue order with the given UnitId, or null when none matches.
        /// </summary>
        public QueueBattle GetByUnitID(int unitId)
        {
            foreach (var item in this)
            {
                if (unitId == item.UnitId)
                {
                    return item;
                }
            }
            return null;
        }

        #region OnOperationFinished

        void BattleQueueFinished(QueueBattle item)
        {
            CommunicateWithServer(item);
        }

        void WarBattleQueueFinished(QueueBattle item)
        {
            CommunicateWithServer(item);
        }

		void CommunicateWithServer(QueueBattle item)
		{
            // Example: a Myself item finishing while isSynchronizing is true is stored for later,
            // while the same item with no sync running starts one at once.
            if (IsSynchronizeItem(item))
			{
                if (isSynchronizing)
				{
                    SetItemWaitForSync(item);
				}
				else
				{
                    RunSync(item);
				}
			}
            else if (!isSynchronizing && !isGetMapRunning)
			{
				// Non-sync items do nothing while either task runs; otherwise a map refresh starts
				// only when FindNearQueue returns false.
				if (!FindNearQueue(item, 5))
				{
                    RunGetMap();
				}
			}
		}

        void RunSync(QueueBattle item)
        {
            isSynchronizing = true;
            Task task = null;
            // War and strife modes both use WarSynchronize; every other mode uses Synchronize.
            if (((IGameModelInitializer)Game).IsWar())
            {
                task = Game.WarSynchronize(1.0f);
            }
            else if (((IGameModelInitializer)Game).IsStrife())
            {
                task = Game.WarSynchronize(1.0f);
            }
            else
            {
                task = Game.Synchronize(1.0f);
            }
            if (task != null)
            {
                task
                    .OnComplete((t) =>
                    {
                        // Cleared first so a replayed item can start its own sync; with nothing
                        // waiting, the finished sync is followed by a map refresh.
                        isSynchronizing = false;

                        if (itemWaitForSync != null)
                        {
                            RunItemWaitForSync();
                        }
                        else
                        {
                            RunGetMap();
                        }
                    });
            }
            else
			{
                // With no task the flag must drop here, or every later sync item would be deferred
                // with nothing to replay it.
                isSynchronizing = false;
			}
        }

        void RunGetMap()
        {
            Task task = null;

            isGetMapRunning = true;

            // The map is chosen by the loaded scene: WarMap with war or strife active, or Map; in
            // any other scene no refresh runs and the flag is reset at once.
            if (Application.loadedLevelName == "WarMap" && ((IGameModelInitializer)Game).IsWar())
            {
                task = Game.War.MapModel.GetMap(false);
            }
            else if (Application.loadedLevelName == "WarMap" && ((IGameModelInitializer)Game).IsStrife())
            {
                task = Game.StrifeMap.GetMap(false);
            }
            else if (Application.loadedLevelName == "Map")
            {
                task = Game.WorldMap.GetMap(false);
            }

            if (task != null)
            {
                task
                    .OnComplete((t) =>
                    {
                        isGetMapRunning = false;
                    });
            }
            else
			{
                isGetMapRunning = false;
			}
        }

        #endregion

        protected override bool IsSynchronizeItem(QueueBattle item)
        {
            // Unknown and Myself always need a sync; an enemy attack needs one only when it
            // targets a tile holding one of the player's staying units, and all other states take
            // the map-refresh path.
            return
                item.DispatchState == DispatchState.Unknown
                || item.DispatchState == DispatchState.Myself
                || (item.DispatchState.IsEnemy() && IsMyUnitThere(item.TargetX, item.TargetY));
        }

		bool IsMyUnitThere(int x, int y)
		{
            // Reads GameModel.Current rather than this queue's Game, and picks the unit list and
            // the single staying move type by the active mode.
            var gameModel = GameModel.Current;
            var moveSetList = new List<UnitSet.MoveType>();
            List<Unit> units = null;
            if (((IGameModelInitializer)gameModel).IsWar())
            {
                units = gameModel.War.Card.Units.ToList();
                moveSetList.Add(UnitSet.MoveType.WarStayOther);
            }
            else if (((IGameModelInitializer)gameModel).IsStrife())
            {
                units = gameModel.Strife.Card.Units.ToList();
                moveSetList.Add(UnitSet.MoveType.WarStayOther);
            }
            else
            {
                units = gameModel.Card.Units.ToList();
                moveSetList.Add(UnitSet.MoveType.StayOther);
            }
            foreach (var moveType in moveSetList)
            {
                // Example: an enemy attack targeting (3, 4) in normal mode counts only if a unit
                // with MoveType StayOther sits at exactly (3, 4).
                var unit = units.Find(u => u.MoveType == (int)moveType && u.X == x && u.Y == y);
                if (unit != null)
                {
                    return true;
                }
            }
            return false;
		}

        void SetItemWaitForSync(QueueBattle item)
        {
            this.itemWaitForSync = item;
        }

        void RunItemWaitForSync()
        {
            if (itemWaitForSync != null)
            {
                // Replays through OnOperationFinished so the item is routed again, now with
                // isSynchronizing false, and the slot is cleared afterwards.
                OnOperationFinished(itemWaitForSync);
                itemWaitForSync = null;
            }
        }

    }
}
