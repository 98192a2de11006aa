/*
 * Handles finished dungeon queue operations and reacts only to OrangeHeadMission, by clearing the
 * user's new-info notification dialog delay and invalidating the game's cards. It also offers
 * lookup helpers: a presence check, filtering ordered by ReserveDate, and a search by unit id.
 */
using System;
using System.Linq;
using Solleren.TSS.RPC;
using UnityEngine;
using System.Collections.Generic;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{

    public class DungeonQueue : Queue<QueueDungeon>
    {
        public DungeonQueue(GameModel game)
        {
            Game = game;
            QueueType = QueueType.Dungeon;
        }

        protected override void OnOperationFinished(QueueDungeon finishedItem)
        {
            Debug.Log("OnOperationFinished");
            int operationKind = finishedItem.OperationKindId;
            // Every other operation kind finishes with no side effect.
            switch (operationKind)
            {

                case (int)QueueOperationKind.OrangeHeadMission:
                    DungeonQueueFinished(finishedItem);
                    break;
                default:
                    break;
            }
        }

        public bool HasItem()
        {
            return this.Any();
        }

        public IEnumerable<QueueDungeon> GetOrderedItems(QueueOperationKind operationKindId)
        {
            return GetOrderedItems(x => x.OperationKindId == (int)operationKindId);
        }

        /// <summary>
        /// Deferred LINQ: the filtering and the ordering by ReserveDate happen on enumeration, not
        /// when this is called.
        /// </summary>
        public IEnumerable<QueueDungeon> GetOrderedItems(Func<QueueDungeon, bool> match)
        {
            return this
                .Where(match)
                .OrderBy(x => x.ReserveDate)
                ;
        }

        /// <summary>
        /// Returns the first match in queue order, or null when no item has that UnitId.
        /// </summary>
        public QueueDungeon GetByUnitID(int unitId)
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

        void DungeonQueueFinished(QueueDungeon item)
        {
            Debug.Log("DungeonQueueFinished");

            if (item.OperationKindId == (int)QueueOperationKind.OrangeHeadMission)
            {
                this.Game.User.ClearNewInfoNotificationDialogDelay();
            }
            // Card invalidation runs for every item that reaches this method.
            this.Game.InvalidateCards();
        }
    }
}
