/*
 * Keeps a client-side list of timed operations and retires each one when its time runs out,
 * letting a subclass apply that operation's effect. A caller runs Update(now) repeatedly. Update
 * first calls CheckDelay, which polls the server for items that carry a ReloadTime. It then
 * removes expired items that have no reload time. Finished items go through FinishQueueItems,
 * which calls the subclass hook and then removes them. Add, Replace, Remove and finishing raise
 * BeforeUpdated and then Updated. TerritoryQueue and TroopQueue supply the per-operation effects
 * and their own lookups and requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// Items live in a private List in insertion order; subclass constructors must set Game and
    /// QueueType, because Update and CheckDelay read both.
    /// </summary>
    public abstract class Queue<T> : IEnumerable, IEnumerable<T> where T : IQueueItem
    {
        #region Constructor

        protected Queue() { }

        #endregion

        #region Private Methods

        /// <summary>
        /// Earliest moment CheckDelay may poll the server again; only read while _isDelayed is
        /// true.
        /// </summary>
        private DateTime _reloadTime;
        /// <summary>
        /// Set by Update when some item has a positive ReloadTime; cleared only when the server
        /// reports no delayed items remain.
        /// </summary>
        private bool _isDelayed;

        /// <summary>
        /// Runs only when delayed and now is strictly past _reloadTime. Each item whose ReloadTime
        /// has a value, zero included, is gathered into a snapshot. The next poll time is moved
        /// forward before the request is sent, so polls cannot pile up while one is pending. For
        /// example, at 12:00:00 with a first delayed item whose ReloadTime is 30, the next poll is
        /// no earlier than 12:00:30.
        /// </summary>
        private void CheckDelay(DateTime now)
        {
            if (!_isDelayed)
                return;
            //時間を過ぎているかの確認
            if (!((now - _reloadTime).Ticks > 0))
                return;

            // The snapshot is taken now and used inside the callback, so the callback works on the
            // items delayed at request time.
            var delayedList = new List<T>();
            foreach (var item in _list)
            {
                if (item.ReloadTime.HasValue)
                    delayedList.Add(item);
            }
            //待機時間終了後を検討する時間を設定
            if (delayedList.Count > 0)
                _reloadTime = now.AddSeconds(delayedList[0].ReloadTime.Value);
            else
                _reloadTime = now.AddSeconds(10);
            //遅延っているIDのリストを生成
            var idList = new List<int?>();
            foreach (var item in delayedList)
            {
                idList.Add(item.QueueId);
            }
            // For the Battle queue type the ids go in the second list argument, otherwise in the
            // first; the other list is sent empty.
            var isTerritory = QueueType == QueueType.Battle;
            // On an error the callback does nothing and _isDelayed stays true, so the request is
            // repeated after _reloadTime.
            Game.StartTask(Game.Api.GetDelayQueueAsync(
                isTerritory ? new List<int?>() : idList,
                isTerritory ? idList : new List<int?>()
            ).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    // A null or empty result means the server holds no delayed items, so every
                    // snapshot item is finished.
                    if (t.Result.Queue == null || t.Result.Queue.Count == 0)
                    {
                        //すべての遅延が終わったのでdelayStatusを遅延完了状態にする。
                        _isDelayed = false;
                        FinishQueueItems(delayedList);
                    }
                    else
                    {
                        //遅延は進んでいる
                        _reloadTime = Game.Now.AddSeconds(t.Result.ReloadTime.Value);
                        // Snapshot items whose QueueId is absent from the response are finished.
                        // For example, with delayed ids 4, 7 and 9 and a response holding only 7,
                        // items 4 and 9 are finished.
                        var toBeRemoved = new List<T>();
                        foreach (var item in delayedList)
                        {
                            var flag = false;
                            foreach (var d in t.Result.Queue)
                            {
                                if (d.QueueId == item.QueueId)
                                    flag = true;
                            }
                            if (!flag)
                                toBeRemoved.Add(item);
                        }
                        FinishQueueItems(toBeRemoved);
                    }
                }
            }));
        }

        /// <summary>
        /// Calls the hook for each item while it is still in the list, then removes it, then raises
        /// a single Remove notification for the whole batch; an empty batch raises nothing.
        /// </summary>
        private void FinishQueueItems(List<T> toBeRemoved)
        {
            if (toBeRemoved.Count > 0)
            {
                foreach (var item in toBeRemoved)
                {
                    OnOperationFinished(item);
                    _list.Remove(item);
                }
                RaiseUpdated(QueueUpdateType.Remove, toBeRemoved);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// May hold several items with the same QueueId through Add or AddRange; Get and Replace
        /// act on the first match.
        /// </summary>
        private readonly List<T> _list = new List<T>();

        #endregion

        #region Properties

        /// <summary>
        /// Chooses the argument layout in CheckDelay; set by each subclass constructor.
        /// </summary>
        public QueueType QueueType { get; protected set; }
        protected GameModel Game { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns at once while not logged in, so nothing expires or polls during that time. Delay
        /// polling runs before the expiry scan.
        /// </summary>
        public void Update(DateTime now)
        {
            if (!Game.LoginInfo.IsLogin)
            {
                return;
            }
            //いまがCheckする時間を過ぎていないことを確認
            //再度遅延つてないかの確認
            CheckDelay(now);

            var toBeRemoved = new List<T>();
            int? delayReloadTime = null;
            foreach (var item in _list)
            {
                var remainingTime = item.GetRemainingTime(now);
                // A negative remaining time means the item has expired. Only items with a null or
                // zero ReloadTime are removed here; items with a positive ReloadTime are left to
                // CheckDelay.
                if (remainingTime.Ticks < 0)
                {
                    if (item.ReloadTime == null || item.ReloadTime == 0)
                        toBeRemoved.Add(item);
                }
                // Ends holding the ReloadTime of the last item with a positive value. For example,
                // a value of 20 means the first poll happens 20 seconds after now.
                if (item.ReloadTime != null && item.ReloadTime > 0)
                {
                    delayReloadTime = item.ReloadTime;
                }
            }
            // Once delayed, later calls do not reset _reloadTime; only CheckDelay moves it.
            if (delayReloadTime.HasValue && _isDelayed == false)
            {
                _isDelayed = true;
                _reloadTime = now.AddSeconds(delayReloadTime.Value);
            }

            FinishQueueItems(toBeRemoved);
        }

        /// <summary>
        /// Linear scan; returns default(T), which is null for reference types, when no item has
        /// that QueueId.
        /// </summary>
        public T Get(int queueId)
        {
            foreach (var item in _list)
            {
                if (item.QueueId == queueId)
                    return item;
            }
            return default(T);
        }


        /// <summary>
        /// Empties the list without any Remove notification, then raises one Add notification for
        /// all the new items.
        /// </summary>
        public void Init(IEnumerable<T> items)
        {
            _list.Clear();
            AddRange(items);
        }

        /// <summary>
        /// Raises no notification and calls no hook, so listeners are not told about the cleared
        /// items.
        /// </summary>
        public void Clear()
        {
            _list.Clear();
        }

        public void Add(T item)
        {
            _list.Add(item);
            RaiseUpdated(QueueUpdateType.Add, new[] { item });
        }

        /// <summary>
        /// The same sequence object is passed to the listeners, so they enumerate it a second time.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                _list.Add(item);
            RaiseUpdated(QueueUpdateType.Add, items);
        }

        /// <summary>
        /// Works as an upsert. It swaps out the first item with a matching QueueId and raises
        /// Replace, or falls back to Add, which raises Add.
        /// </summary>
        public void Replace(T item)
        {
            for (var i = 0; i < _list.Count; i++)
            {
                if (_list[i].QueueId == item.QueueId)
                {
                    _list[i] = item;
                    RaiseUpdated(QueueUpdateType.Replace, new[] { item });
                    return;
                }
            }
            Add(item);
        }

        public void ReplaceRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Replace(item);
            }
        }

        /// <summary>
        /// A null id is ignored.
        /// </summary>
        public void Remove(int? queueId)
        {
            if (queueId != null)
                Remove(queueId.Value);
        }

        /// <summary>
        /// Drops the item without calling OnOperationFinished, unlike expiry. An unknown id is a
        /// no-op.
        /// </summary>
        public void Remove(int queueId)
        {
            var item = Get(queueId);
            if (item == null)
                return;
            _list.Remove(item);
            RaiseUpdated(QueueUpdateType.Remove, new[] { item });
        }

        /// <summary>
        /// A null id never matches, even against items whose QueueId is null.
        /// </summary>
        public T GetById(int? queueId)
        {
            foreach (var item in this)
            {
                if (item.QueueId == queueId && queueId != null)
                    return item;
            }
            return default(T);
        }

        #endregion

        #region IEnumerable implementation

        /// <summary>
        /// Hands out the List's own enumerator, so changing the queue while enumerating it throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Subclass listeners on BeforeUpdated always run before public Updated listeners.
        /// </summary>
        private void RaiseUpdated(QueueUpdateType type, IEnumerable<T> items)
        {
            if (BeforeUpdated != null)
                BeforeUpdated(type, items);
            if (Updated != null)
                Updated(type, items);
        }

        /// <summary>
        /// Called once for each item finished by Update or CheckDelay, before that item leaves the
        /// list.
        /// </summary>
        protected abstract void OnOperationFinished(T finishedItem);

        #endregion

        #region Notifications

        /// <summary>
        /// 既存アイテムの更新、新規個処、取消された
        /// </summary>
        public event Action<QueueUpdateType, IEnumerable<T>> Updated;

        /// <summary>
        /// Protected, so only subclasses can subscribe and see each change before outside listeners
        /// do.
        /// </summary>
        protected event Action<QueueUpdateType, IEnumerable<T>> BeforeUpdated;

        #endregion

        #region 前回との流れを合わせる為の旧コード

        /// <summary>
        /// 一意に扱える待機期間前に起こるアクションを制御する
        /// </summary>
        protected bool FindNearSynchronizeQueue(T item)
        {
            // Uses a default window of 5 seconds.
            return FindNearSynchronizeQueue(item, 5f);
        }

        /// <summary>
        /// 一意に扱える待機期間前に起こるアクションを制御する
        /// </summary>
        protected bool FindNearSynchronizeQueue(T item, float standbyTime)
        {
            // Returns true when any queued item's reserve date differs from the item's own by a
            // nonzero amount below standbyTime. Any earlier date counts. For example, take an item
            // reserved at 10:00:00 with a window of 5. Another item at 10:00:03 gives 3 and
            // matches. One at 10:00:08 gives 8 and does not. One at 09:59:00 gives -60 and
            // matches. Items with the same date, including the item itself, are skipped. If
            // IsSynchronizeItem(item) is false, every comparison fails.
            bool isNearQueue = System.Linq.Enumerable.Any(this, x =>
            {
                if (!IsSynchronizeItem(item))
                    return false;
                var resultTotalSeconds = (x.GetReserveDate() - item.GetReserveDate()).TotalSeconds;
                return resultTotalSeconds != 0 && resultTotalSeconds < standbyTime;
            });
            return isNearQueue;

        }

        /// <summary>
        /// 一意に扱える待機期間前に起こるアクションを制御する
        /// </summary>
        protected bool FindNearQueue(T item, float standbyTime)
        {
            // Same test as FindNearSynchronizeQueue without the IsSynchronizeItem filter.
            bool isNearQueue = System.Linq.Enumerable.Any(this, x =>
            {
                var resultTotalSeconds = (x.GetReserveDate() - item.GetReserveDate()).TotalSeconds;
                return resultTotalSeconds != 0 && resultTotalSeconds < standbyTime;
            });
            return isNearQueue;

        }

        /// <summary>
        /// Determines whether this instance is synchronize item the specified item.
        /// </summary>
        protected virtual bool IsSynchronizeItem(T item)
        {
            // With this base result, FindNearSynchronizeQueue behaves like FindNearQueue unless a
            // subclass overrides it.
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Turns finished territory operations into map tile changes, fame gains or server
    /// resynchronization, and offers lookups by village and operation kind.
    /// </summary>
    public class TerritoryQueue : Queue<QueueTerritory>
    {
        #region Constructor
        /// <summary>
        /// QueueType Territory is not Battle, so CheckDelay sends this queue's delayed ids in the
        /// first list.
        /// </summary>
        public TerritoryQueue(Models.GameModel gameModel, Models.MapModelBase mapModel)
        {
            Game = gameModel;
            this.mapModel = mapModel;
            this.QueueType = QueueType.Territory;
        }
        #endregion

        #region Private Methods

        private MapModelBase mapModel;
        /// <summary>
        /// Shared by both reload methods, so only one Synchronize or WarSynchronize request is
        /// outstanding at a time. Requests made meanwhile are dropped, not queued.
        /// </summary>
        private bool isSynchronizing;

        /// <summary>
        /// Operation kinds not listed here finish with no effect.
        /// </summary>
        protected override void OnOperationFinished(QueueTerritory item)
        {
            switch (item.OperationKindId)
            {
                case OperationKind.TerritoryFacilityFinish:
                    LevelUpVillageFinished(item);
                    break;
                case OperationKind.TerritoryMineFinish:
                case OperationKind.TerritoryRoadFinish:
                    RemoveTerritoryFinished(item);
                    break;
                case OperationKind.EnemyVillageToTerritory:
                case OperationKind.OwnTerritoryToVillage:
                case OperationKind.OwnVillageToTerritory:
                    ReloadVillageAndMap(item);
                    break;
                case OperationKind.SneakInVillageToTerritory:
                    WarReloadVillageAndMap(item);
                    break;
                case OperationKind.SneakInTerritoryToVillage:
                    WarReloadVillageAndMap(item);
                    break;
            }
        }

        /// <summary> 
        /// 地図上で新規また再起動のさせ
        /// </summary>
        /// <param name="item">Item.</param>
        void ReloadVillageAndMap(QueueTerritory item)
        {
            if (FindNearSynchronizeQueue(item))
                return;

            if (!isSynchronizing)
            {
                isSynchronizing = true;
                Game.Synchronize(1f).OnComplete(t =>
                {
                    if (Application.loadedLevelName == "Map")
                        mapModel.GetMap(false);

                    isSynchronizing = false;
                });
            }
        }

        /// <summary>
        /// 敵村地図上で新規また再起動のさせ
        /// </summary>
        void WarReloadVillageAndMap(QueueTerritory item)
        {
            if (FindNearSynchronizeQueue(item))
                return;

            if (!isSynchronizing)
            {
                isSynchronizing = true;
                Game.WarSynchronize(1f).OnComplete(t =>
                {
                    if (Application.loadedLevelName == "WarMap")
                        mapModel.GetMap(false);

                    isSynchronizing = false;
                });
            }
        }


        /// <summary>
        /// 土地（対象を）ロストした場合
        /// </summary>
        void RemoveTerritoryFinished(QueueTerritory item)
        {
            mapModel.MapData.RemoveMapTile(item.VillageId);
            if (item.ReturnFame != null)
            {
                Game.City.ResourceStatus.AddFame(item.ReturnFame.Value);
            }
        }

        /// <summary>
        /// 村を強化する時
        /// </summary>
        void LevelUpVillageFinished(QueueTerritory item)
        {
            var tile = mapModel.MapData.GetByVillageId(item.VillageId);

            if (tile != null)
            {
                var vill = tile.SimpleVillage as SimpleVillage;
                vill.VillageLevel = vill.VillageLevel == null ? null : vill.VillageLevel + 1;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 自分の領土から村へ、またその他の村から陣地に攻める
        /// </summary>
        public QueueTerritory GetByVillageID(int villageId)
        {
            foreach (var item in this)
            {
                if (item.VillageId == villageId)
                    return item;
            }
            return null;
        }
        /// <summary>
        /// 自分の領土から村へ攻める
        /// </summary>
        public List<QueueTerritory> GetOwnTerritoryToVillageQueue()
        {
            return System.Linq.Enumerable.ToList(this).FindAll(x =>
            {
                return (x.OperationKindId == OperationKind.OwnTerritoryToVillage || x.OperationKindId == OperationKind.SneakInTerritoryToVillage) && x.UserId == GameModel.Current.User.SimpleUser.UserId;
            });
        }
        /// <summary>
        /// すべての領土から村へ攻める
        /// </summary>
        public List<QueueTerritory> GetAllTerritoryToVillageQueue()
        {
            return System.Linq.Enumerable.ToList(this).FindAll(x =>
            {
                return (x.OperationKindId == OperationKind.OwnTerritoryToVillage || x.OperationKindId == OperationKind.SneakInTerritoryToVillage);
            });
        }
        /// <summary>
        /// その他の村から陣地に攻める
        /// </summary>
        public List<QueueTerritory> GetVillageToTerritoryQueue()
        {
            return System.Linq.Enumerable.ToList(this).FindAll(x =>
            {
                return (x.OperationKindId == OperationKind.EnemyVillageToTerritory || x.OperationKindId == OperationKind.SneakInVillageToTerritory || x.OperationKindId == OperationKind.OwnVillageToTerritory);
            });
        }
        /// <summary>
        /// その他の村から陣地に攻める
        /// </summary>
        public QueueTerritory GetVillageToTerritoryQueue(int villageId)
        {
            return System.Linq.Enumerable.ToList(this).Find(x =>
            {
                return x.VillageId == villageId && (x.OperationKindId == OperationKind.EnemyVillageToTerritory || x.OperationKindId == OperationKind.SneakInVillageToTerritory || x.OperationKindId == OperationKind.OwnVillageToTerritory);
            });
        }

        #endregion

    }

    /// <summary>
    /// Handles troop training: finishes training items, checks training limits and sends train and
    /// cancel requests.
    /// </summary>
    public class TroopQueue : Queue<QueueTroop>
    {
        #region Constructor

        public TroopQueue(GameModel game)
        {
            Game = game;
            this.QueueType = QueueType.Troop;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only Train operations have an effect when they finish.
        /// </summary>
        protected override void OnOperationFinished(QueueTroop finishedItem)
        {
            switch (finishedItem.OperationKindId)
            {
                case OperationKind.Train:
                    TrainFinished(finishedItem);
                    break;
            }
        }

        /// <summary>
        /// The returned task is not observed, so its failure or completion goes unhandled here.
        /// </summary>
        void TrainFinished(QueueTroop item)
        {
            Game.Synchronize(1f);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// trainのqueueにCardID一樣の訓練する部隊を探る
        /// </summary>
        public bool CanTrain(int cardId)
        {
            int i = 0;
            foreach (var troop in this)
            {
                if (troop.CardId == cardId && troop.OperationKindId == OperationKind.Train)
                    i++;
            }
            if (i > 0) return false;

            i = 0;
            foreach (var troop in this)
            {
                if (troop.OperationKindId == OperationKind.Train)
                    i++;
            }
            return i < 10;
        }

        #endregion

        #region Public Api

        /// <summary>
        /// 指定したカードの兵訓練をしているかどうか
        /// </summary>
        public bool CheckTraining(int cardId)
        {
            foreach (var troop in this)
            {
                if (troop.CardId == cardId && troop.OperationKindId == OperationKind.Train)
                    return true;
            }
            return false;
        }


        /// <summary>
        /// trainのqueueにCardID一樣の訓練する部隊を探る
        /// </summary>
        public QueueTroop GetByCardID(int cardId)
        {
            foreach (var troop in this)
            {
                if (troop.CardId == cardId && troop.OperationKindId == OperationKind.Train)
                    return troop;
            }
            return null;
        }

        /// <summary>
        /// The task is both started through Game.StartTask and returned so callers can chain on it.
        /// On success the caller-supplied mana is subtracted locally and the server's queue item is
        /// added, which raises Add; on error nothing changes.
        /// </summary>
        public Task<TrainTroopResponse> TrainTroop(int cardID, int productNum, int useMana)
        {
            var task = Game.Api.TrainTroopAsync(cardID, productNum).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    GameModel.Current.City.ResourceStatus.AddMana(-useMana);
                    Add(t.Result.Queue);
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// The indicator ends in the callback whether or not the request failed. On success the
        /// item is removed without OnOperationFinished, and city resources are updated from the
        /// server's response.
        /// </summary>
        public void CancelTrainTroop(int queueId)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            Game.StartTask(Game.Api.CancelTrainTroopAsync(queueId).OnComplete(t =>
            {
                GameModel.Current.IndicatorController.EndIndicator();
                if (t.Error == null)
                {
                    Remove(queueId);
                    GameModel.Current.City.UpdateResource(t.Result.ResourceStatus);
                }
            }));
        }

        #endregion

    }
}
