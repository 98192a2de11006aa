/*
 * Keeps the client-side queue of facility construction work for every village: building, levelling
 * up, rebuilding into a successor facility, and demolition. Public calls change the local
 * resources, facility flags and queue right away, then send the request to the server through
 * Game.Api; the response callback adds the server's queue item, or restores the earlier state on
 * error. When the base queue reports a finished item, population and facility level are updated,
 * and a rebuild may start on the same panel. Before every queue update the rebuild-preparation
 * flags are worked out again, and after it the buildable-facility data is refreshed for all
 * villages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.RPC.ApiServices;
using UnityEngine;
using Solleren.TSS.Models.Tasks;


namespace Solleren.TSS.Models
{
    /// <summary>
    /// A Queue of QueueFacility items that also edits the Village and Facility objects in
    /// _villages, so facility flags and levels follow what is queued.
    /// </summary>
    public class FacilityQueue : Queue<QueueFacility>
    {
        /// <summary>
        /// 施設キューの時間の表示の種類 (Constants.TimeDisplayType の値)
        /// </summary>
        public static class FacilityQueueTimeDisplayType
        {
            public const Constant.Constants.TimeDisplayType RemainingTime = Constant.Constants.TimeDisplayType.RemainingTime;
            public const Constant.Constants.TimeDisplayType ArrivalTime = Constant.Constants.TimeDisplayType.ArrivalTime;
        }

        private VillageSet _villages;
        /// <summary>
        /// Counts demolition requests that have been sent but not yet answered, so
        /// CheckDestroyingByVillageId reports true before the server's Remove item is in the queue;
        /// Destroy adds one and its callback takes one off on both success and error.
        /// </summary>
        private int _temporaryDestroyItemNum;

        public FacilityQueue(VillageSet villages, GameModel game)
        {
            _villages = villages;
            Game = game;
            QueueType = QueueType.Facility;
            // Both handlers stay subscribed for the life of the queue: BeforeUpdated re-derives
            // the rebuild-preparation flags and Updated refreshes which facilities can be built.
            Updated += OnUpdated;
            BeforeUpdated += OnBeforeUpdated;
        }

        private void OnBeforeUpdated(QueueUpdateType type, IEnumerable<QueueFacility> items)
        {
            CheckRebuildPreparation();
        }

        private void OnUpdated(QueueUpdateType type, IEnumerable<QueueFacility> items)
        {
            // Runs after every queue change of any kind, across all villages rather than only the
            // one that changed.
            Game.Master.UpdateCanBuildFacility(_villages.GetList<Village>());
        }

        /// <summary>
        /// Called by the base queue for each finished item; Build, LevelUp and Rebuild all go
        /// through BuildFinished, Remove goes through DestroyFinished, and other kinds are ignored.
        /// </summary>
        protected override void OnOperationFinished(QueueFacility finishedItem)
        {
            switch (finishedItem.OperationKindId)
            {
                case (int)QueueOperationKind.Build:
                case (int)QueueOperationKind.LevelUp:
                case (int)QueueOperationKind.Rebuild:
                    BuildFinished(finishedItem);
                    break;
                case (int)QueueOperationKind.Remove:
                    DestroyFinished(finishedItem);
                    break;
            }
        }

        /// <summary>
        /// Applies one finished build step: it raises the panel's facility level by one and adds
        /// that level's population to the village. A Rebuild step also takes away the whole
        /// population of the facility it replaced. The panel's flags are cleared only when no other
        /// build item is left for it.
        /// </summary>
        private void BuildFinished(QueueFacility q)
        {
            Village village = _villages.GetById<Village>(q.VillageId);

            if (village == null)
            {
                Debug.LogWarning("Invalid:" + q);
                return;
            }

            Facility facility = village.GetFacility(q.PanelId);
            facility.FacilityLevel++;
            FacilityMaster m = Game.Master.GetFacilityMaster(facility.FacilityId);

            // A level above the master's MaxLevel is counted as level 1 of the rebuild target, so
            // its population comes from that master's level-1 entry.
            if (facility.FacilityLevel > m.MaxLevel)
            {
                FacilityMaster afterFacilityMaster = Game.Master.GetFacilityMaster(m.RebuildFacilityId);
                village.Population += afterFacilityMaster.GetFacilityLevelMaster(1).Population;
            }
            else
            {
                village.Population += m.GetFacilityLevelMaster(facility.FacilityLevel).Population;
            }

            // Before the rebuild, StartRebuild stored the replaced facility in PastFacilityId, and
            // that facility's total population at its MaxLevel is taken off here; if no master is
            // found, the current master's full total is used instead.
            if (q.OperationKindId == (int)QueueOperationKind.Rebuild)
            {
                FacilityMaster previousFacilityMaster = Game.Master.GetFacilityMaster(facility.PastFacilityId);
                int previousFacilityIdNumber = 0;
                if (previousFacilityMaster != null)
                {
                    previousFacilityIdNumber = previousFacilityMaster.GetTotalPopulation(previousFacilityMaster.MaxLevel);
                }
                else
                {
                    previousFacilityIdNumber = m.GetTotalPopulation(m.MaxLevel);
                }

                village.Population -= previousFacilityIdNumber;
            }

            // The finished item is still in the queue while this runs, so it is left out by
            // QueueId; any remaining item means more work is queued on the panel.
            if (!GetBuildItem(village.VillageId, q.PanelId).Any(x => x.QueueId != q.QueueId))
            {
                facility.IsBuilding = false;
                facility.IsRebuilding = false;
            }
            else if(facility.FacilityLevel == m.MaxLevel)
            {
                StartRebuild(village, facility);
            }

            if (m.ShouldReload)
            {
                // The truncated server time difference is made positive and one is added before
                // syncing, e.g. -2.7 seconds becomes -2, then 2, then 3.
                var intNowSecond = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;                
                Game.Synchronize(Mathf.Abs(intNowSecond) + 1);
            }
        }

        /// <summary>
        /// Switches the panel to its master's RebuildFacilityId at level 0 and keeps the old id in
        /// PastFacilityId, so that later level counting and population subtraction work from the
        /// new facility. Nothing changes if either master or the rebuild id is missing.
        /// </summary>
        private void StartRebuild(Village village, Facility facility)
        {
            var masterFacility = Game.Master.GetFacilityMaster(facility.FacilityId);
            if (masterFacility == null)
            {
                return;
            }

            if (masterFacility.RebuildFacilityId == null)
            {
                return;
            }
            var newFacility = Game.Master.GetFacilityMaster(masterFacility.RebuildFacilityId.Value);            
            if (newFacility == null)
            {
                return;
            }

            facility.IsRebuilding = true;
            facility.IsRebuildPreparation = false;
            facility.IsBuilding = false;
            facility.FacilityId = newFacility.FacilityId;
            //新しい施設がレベル表示には必要なので、現在施設でstart時に0に修正する。
            facility.FacilityLevel = 0;
            facility.PastFacilityId = masterFacility.FacilityId;
            village.UpdateFacility(facility);            
        }

        /// <summary>
        /// Removes a demolished facility and takes away the population it gave at its current
        /// level, then syncs with the game.
        /// </summary>
        private void DestroyFinished(QueueFacility q)
        {
            Village village = _villages.GetById<Village>(q.VillageId);

            if (village == null)
            {
                Debug.LogWarning("Invalid:" + q);
                return;
            }

            Facility facility = village.GetFacility(q.PanelId);
            FacilityMaster m = Game.Master.GetFacilityMaster(facility.FacilityId);
            village.Population -= m.GetTotalPopulation(facility.FacilityLevel);
            village.RemoveFacility(q.PanelId);
            Game.Synchronize(1f);
        }

        /// <summary>
        /// True when no build item on the same panel has a higher QueueId than the given one. The
        /// id must be in the queue, because GetById's result is read without a check.
        /// </summary>
        public bool CheckLastBuild(int queueId)
        {
            QueueFacility q = GetById(queueId);
            foreach (var x in GetBuildItem(q.VillageId, q.PanelId))
            {
                if (x.QueueId> queueId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks at the panel's first build item in the queue's enumeration order, not sorted by
        /// QueueId, and reports whether it is the given item.
        /// </summary>
        public bool CheckFirstBuildOnPanel(int queueId)
        {
            QueueFacility q = GetById(queueId);
            QueueFacility item = GetBuildItem(q.VillageId, q.PanelId).FirstOrDefault();
            if (item != null && item.QueueId == queueId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same check as CheckFirstBuildOnPanel, but over all build items of the village.
        /// </summary>
        public bool CheckIsFirstBuild(int queueId)
        {
            QueueFacility q = GetById(queueId);
            QueueFacility item = GetBuildItem(q.VillageId).FirstOrDefault();
            if (item != null && item.QueueId == queueId)
            {
                return true;
            }
            return false;
        }

        public int GetCurrentLevel(int queueId)
        {
            return GetCurrentLevel(queueId, false);
        }

        public int GetRawCurrentLevel(int queueId)
        {
            return GetCurrentLevel(queueId, true);
        }

        /// <summary>
        /// Works out the level a queued item will produce: its 1-based position among the panel's
        /// build items sorted by QueueId, plus the facility's present level. E.g. a level-2
        /// facility whose item is second in line gives 4. If the item is not found, the position
        /// becomes the count plus one.
        /// </summary>
        private int GetCurrentLevel(int queueId, bool isRaw)
        {
            QueueFacility q = GetById(queueId);
            List<QueueFacility> orderedItems = GetOrderedItems(q.VillageId, q.PanelId);
            int index = 1;
            foreach (QueueFacility f in orderedItems)
            {
                if (f == q)
                {
                    break;
                }
                index++;
            }

            Village village = _villages.GetById<Village>(q.VillageId);
            Facility facility = village.GetFacility(q.PanelId);
            int currentLevel = index + facility.FacilityLevel;

            FacilityMaster masterFacility = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
            // Unless raw, a level above MaxLevel is wrapped into the successor facility's levels,
            // e.g. max 5, present level 2, fourth item gives 6, shown as 1.
            if (!isRaw && currentLevel > masterFacility.MaxLevel)
            {
                currentLevel -= masterFacility.MaxLevel;
            }
            return currentLevel;
        }

        /// <summary>
        /// The level the panel reaches after every queued build item, wrapped past MaxLevel in the
        /// same way as the per-item overload.
        /// </summary>
        public int GetCurrentLevel(int villageId, int panelId)
        {
            List<QueueFacility> orderedItems = GetOrderedItems(villageId, panelId);
            int index = orderedItems.Count;

            Village village = _villages.GetById<Village>(villageId);
            Facility facility = village.GetFacility(panelId);
            int currentLevel = index + facility.FacilityLevel;

            FacilityMaster masterFacility = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
            if (currentLevel > masterFacility.MaxLevel)
            {
                currentLevel -= masterFacility.MaxLevel;
            }
            return currentLevel;
        }

        /// <summary>
        /// Sorting by QueueId puts the local placeholder item, whose id is int.MaxValue, after
        /// every item the server has confirmed.
        /// </summary>
        private List<QueueFacility> GetOrderedItems(int villageId, int panelId)
        {
            var items = GetBuildItem(villageId, panelId);
            items.Sort((x, y) =>
            {
                return x.QueueId.CompareTo(y.QueueId);
            });
            
            return items;
        }

        /// <summary>
        /// Build items are Build, LevelUp and Rebuild; Remove items are left out.
        /// </summary>
        private List<QueueFacility> GetBuildItem(int villageId, int panelId)
        {
            List<QueueFacility> items = new List<QueueFacility>();
            foreach (QueueFacility q in this)
            {
                if (q.VillageId == villageId)
                {
                    if (q.OperationKindId == (int)QueueOperationKind.Build ||
                        q.OperationKindId == (int)QueueOperationKind.LevelUp ||
                        q.OperationKindId == (int)QueueOperationKind.Rebuild)
                    {
                        if (q.PanelId == panelId)
                        {
                            items.Add(q);
                        }
                    }
                }
            }

            return items;
        }

        public List<QueueFacility> GetBuildItem(int villageId)
        {
            List<QueueFacility> items = new List<QueueFacility>();
            foreach (QueueFacility q in this)
            {
                if (q.VillageId == villageId)
                {
                    if (q.OperationKindId == (int)QueueOperationKind.Build ||
                        q.OperationKindId == (int)QueueOperationKind.LevelUp ||
                        q.OperationKindId == (int)QueueOperationKind.Rebuild)
                    {
                        items.Add(q);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Takes every item of the village, demolitions included, and sorts them by reserve date;
        /// GetConstructionRemainingTime and BuildInternalSync depend on the last entry being the
        /// one that ends latest.
        /// </summary>
        public List<QueueFacility> GetOrderedItems(int villageId)
        {
            List<QueueFacility> items = new List<QueueFacility>();
            foreach (QueueFacility q in this)
            {
                if (q.VillageId == villageId)
                {
                    items.Add(q);
                }
            }
            items.Sort((x, y) =>
            {
                return x.GetReserveDate().CompareTo(y.GetReserveDate());
            });

            return items;
        }

        public bool HasItem(int villageId)
        {
            foreach (QueueFacility q in this)
            {
                if (q.VillageId == villageId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Fewer than two build items in the village gives true, so zero or one queued build
        /// qualifies.
        /// </summary>
        public bool CheckBuildOrExtendByFree(int villageId)
        {
            var buildList = GetBuildItem(villageId).Count;

            if (buildList < 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for two, three or four build items; from five up, this and the free check both
        /// return false.
        /// </summary>
        public bool CheckBuildOrExtendByCharge(int villageId)
        {
            var buildList = GetBuildItem(villageId).Count;


            if (2 <= buildList && buildList < 5) 
            {
                return true;
            }
            return false;
        }

        public bool CheckBuilding(int villageId, int panelId)
        {
            return GetBuildItem(villageId, panelId).Count > 0;
        }

        public bool CheckBuildingByVillageId(int villageId)
        {
            return GetBuildingItem(villageId).Count > 0;
        }

        /// <summary>
        /// Unlike GetBuildItem, this leaves out Rebuild items, so a village that is only rebuilding
        /// does not count as building here.
        /// </summary>
        private List<QueueFacility> GetBuildingItem(int villageId)
        {
            List<QueueFacility> items = new List<QueueFacility>();
            foreach (QueueFacility q in this)
            {
                if (q.VillageId == villageId)
                {
                    if (q.OperationKindId == (int)QueueOperationKind.Build ||
                        q.OperationKindId == (int)QueueOperationKind.LevelUp)
                    {
                        items.Add(q);
                    }
                }
            }

            return items;
        }

        public bool CheckDestroying(int villageId, int panelId)
        {
            foreach (QueueFacility q in GetDestroyingItem(villageId))
            {
                if (q.PanelId == panelId)
                {
                    return true;
                }
            }
            return false;
        }

        public bool CheckDestroyingByVillageId(int villageId)
        {
            return GetDestroyingItem(villageId).Count + _temporaryDestroyItemNum > 0;
        }

        private List<QueueFacility> GetDestroyingItem(int villageId)
        {
            List<QueueFacility> items = new List<QueueFacility>();
            foreach (QueueFacility q in this)
            {
                if (q.VillageId == villageId)
                {
                    if (q.OperationKindId == (int)QueueOperationKind.Remove)
                    {
                        items.Add(q);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// When a build item is cancelled, the build items created after it in the same village are
        /// moved earlier, so that the village's sequence of queued builds has no gap. Dates are
        /// kept as strings and written back with DateTime's default ToString.
        /// </summary>
        private void AdvanceBuildQueue(QueueFacility canceledItem)
        {
            if (canceledItem.IsBuildItem)
            {
                var targetItems = new List<QueueFacility>();
                foreach (QueueFacility queueItem in GetBuildItem(canceledItem.VillageId))
                {
                    if (queueItem.QueueId != canceledItem.QueueId)
                    {
                        // 処理対象
                        if (queueItem.GetCreateDate() > canceledItem.GetCreateDate())
                        {
                            targetItems.Add(queueItem);
                        }
                    }
                }

                // Later build items move earlier by the cancelled item's own build time still left,
                // e.g. running and reserved 10 minutes from now shifts each later item 10 minutes back.
                DateTime startDate = Game.Now;
                // The cancelled item's start is the latest reserve date among build items created
                // before it, or now if that is later; e.g. an earlier item ending at 10:20 and the
                // cancelled one reserved for 10:50 gives a 30-minute shift.
                foreach (QueueFacility other in GetBuildItem(canceledItem.VillageId))
                {
                    if (other.QueueId != canceledItem.QueueId && other.GetCreateDate() < canceledItem.GetCreateDate() && other.GetReserveDate() > startDate)
                    {
                        startDate = other.GetReserveDate();
                    }
                }
                TimeSpan timePast = DateTime.Parse(canceledItem.ReserveDate) - startDate;
                foreach (var queueItem in targetItems)
                {
                    queueItem.CreateDate = string.Empty + (queueItem.GetCreateDate() - timePast);
                    queueItem.ReserveDate = string.Empty + (queueItem.GetReserveDate() - timePast);
                }
            }
        }

        /// <summary>
        /// Undoes the local effects of one queued item by kind, shifts later build items, removes
        /// the item and only then tells the server; the server's response only updates resources.
        /// The item must still be in the queue during the switch, because CheckFirstBuildOnPanel
        /// and GetOrderedItems count it.
        /// </summary>
        public void Cancel(int queueId)
        {
            QueueFacility q = GetById(queueId);
            Village village = _villages.GetById<Village>(q.VillageId);
            switch ((QueueOperationKind)q.OperationKindId)
            {
                case QueueOperationKind.Build:
                    village.RemoveFacility(q.PanelId);
                    break;

                case QueueOperationKind.LevelUp:
                    Facility lv = village.GetFacility(q.PanelId);
                    // レベルアップではQUEUEID番号の一番小さいものは無条件に建築中処理の解除がよばれる。
                    // (concurentで３つ以上の建築中があって、真ん中を消した場合)
                    // 上記の振る舞いを踏まえて、先頭の平のみIsBuildingをfalseする
                    if (CheckFirstBuildOnPanel(q.QueueId))
                    {
                        lv.IsBuilding = false;
                    }
                    village.UpdateFacility(lv);
                    break;

                case QueueOperationKind.Rebuild:
                    Facility rb = village.GetFacility(q.PanelId);
                    // Cancelling a rebuild always clears both rebuild flags, but only restores the
                    // previous facility when this rebuild is the panel's only build item.
                    rb.IsRebuilding = false;
                    rb.IsRebuildPreparation = false;
                    List<QueueFacility> orderedItems = GetOrderedItems(q.VillageId, q.PanelId);
                    if (orderedItems.Count == 1)
                    {
                        rb.IsBuilding = false;
                        bool hasHoge = rb.PastFacilityId.HasValue;
                        rb.FacilityId = rb.PastFacilityId ?? rb.FacilityId;
                        if (hasHoge)
                        {
                            // The restored previous facility is set to its master's MaxLevel, the
                            // level it had when the rebuild began.
                            rb.FacilityLevel = Game.Master.GetFacilityMaster(rb.PastFacilityId).MaxLevel;
                        }
                        rb.PastFacilityId = null;
                    }
                    village.UpdateFacility(rb);
                    break;

                case QueueOperationKind.Remove:
                    Facility d = village.GetFacility(q.PanelId);
                    d.IsDestroying = false;
                    village.UpdateFacility(d);
                    break;
            }

            // Must run before Remove, because AdvanceBuildQueue reads the cancelled item's dates
            // and walks the build items that are still queued.
            AdvanceBuildQueue(q);

            Remove(queueId);

            Game.StartTask(Game.Api.CancelQueueFacilityAsync(queueId).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    Game.City.UpdateResource(t.Result.ResourceStatus);
                }
            }));
        }

        /// <summary>
        /// 施設を建てる（CP を使わない）
        /// </summary>
        public void Build(int villageId, int panelId, int facilityId)
        {
            Build(villageId, panelId, facilityId, false);
        }

        /// <summary>
        /// BuildInternal waits for the facility masters before it does anything, so the placeholder
        /// facility made here is in the village before any queue item exists.
        /// </summary>
        public void Build(int villageId, int panelId, int facilityId, bool useCp)
        {
            BuildInternal(villageId, panelId, facilityId, useCp, false, false);
            CreateDummyFacility(villageId, panelId, facilityId);
        }

        private void CreateDummyFacility(int villageId, int panelId, int facilityId)
        {
            // 施設建造開始直後のタイミングでコレクションを引くと例外になる、ここで問題回避
            var facility = new Facility(villageId, panelId, facilityId, 0, true, false, false, null);
            _villages.GetById<Village>(villageId).UpdateFacility(facility);
        }

        private void BuildInternal(int villageId, int panelId, int facilityId, bool useCp, bool isLevelUp, bool isRebuild)
        {
            // All queue and resource work is deferred until the facility masters are loaded;
            // callers must not expect the queue to have changed when this returns.
            Game.Master.AwaitFacilities().OnComplete(
                _ =>
                {
                    BuildInternalSync(villageId, panelId, facilityId, useCp, isLevelUp, isRebuild);
                });
        }

        /// <summary>
        /// Works out the operation kind and target level, takes the level's cost from the local
        /// resources, adds a placeholder queue item and sends the request. The callback removes the
        /// placeholder, then either takes the server's item or refunds the cost and reverts the
        /// panel's facility.
        /// </summary>
        private void BuildInternalSync(int villageId, int panelId, int facilityId, bool useCp, bool isLevelUp, bool isRebuild)
        {
            int operationKind = (int)QueueOperationKind.Build;

            if (isLevelUp)
            {
                operationKind = (int)QueueOperationKind.LevelUp;
            }
            else if (isRebuild)
            {
                operationKind = (int)QueueOperationKind.Rebuild;
            }

            // Level 1 is used for a new build or for a rebuild, which always starts at the
            // successor facility's first level; a level-up uses the present level plus one.
            int level = 1;
            var facility = Game.WorldMap.Village.Villages.GetById<Village>(villageId).Facility.Find(x => x.PanelId == panelId);
            if (facility != null && !isRebuild)
            {
                level = facility.FacilityLevel + 1;
            }

            FacilityMaster m = Game.Master.GetFacilityMaster(facilityId);
            FacilityLevelMaster facilityLevelMaster = m.GetFacilityLevelMaster(level);

            ResourceSet cost = facilityLevelMaster.BuildCost;
            Game.City.ResourceStatus.CurrentResource.Money -= cost.Money;
            Game.City.ResourceStatus.CurrentResource.Mana -= cost.Mana;
            Game.City.ResourceStatus.CurrentResource.Crystal -= cost.Crystal;

            // A level-up sends no facility id, so the server works from the facility already on
            // the panel.
            int? optionalFacilityId = isLevelUp ? (int?)null : facilityId;
            FacilityMaster masterFacility = GameModel.Current.Master.GetFacilityMaster(facilityId);
            if (masterFacility != null)
            {
                // 着工したとしてみる
                string createDate = GameModel.Current.Now.ToString();
                DateTime reserveDate = GameModel.Current.Now;
                // The placeholder starts where the village's latest-ending build item ends, or now
                // if there is none; e.g. the last item reserved for 10:30 with TimeRequired 600
                // gives 10:40.
                List<QueueFacility> items = GetOrderedItems(villageId).FindAll(x => x.IsBuildItem == true);
                if (items.Count != 0)
                {
                    reserveDate = DateTime.Parse(items.Last().ReserveDate);
                }

                string reserveDateString = reserveDate.AddSeconds(m.GetFacilityLevelMaster(level).TimeRequired).ToString();

                // QueueId int.MaxValue marks the placeholder, so the callback can find and remove
                // it with Remove(int.MaxValue).
                QueueFacility fakeQueueInstance = new QueueFacility(int.MaxValue, createDate, reserveDateString, operationKind, villageId, panelId, null);
                Add(fakeQueueInstance);
            }

            if (useCp)
            {
                Game.IndicatorController.BeginIndicator();
            }
            Game.StartTask(Game.Api.BuildFacilityAsync(villageId, panelId, optionalFacilityId, useCp).OnComplete(t =>
            {
                // ダミー加工ビルドインスタンスの削除
                Remove(int.MaxValue);

                if (useCp)
                {
                    Game.IndicatorController.EndIndicator();
                }

                if (t.Error == null)
                {
                    var res = t.Result;
                    var f = Game.WorldMap.Village.Villages.GetById<Village>(res.Queue.VillageId).Facility.Find(x => x.PanelId == res.Queue.PanelId);
                    //API返却時に作られなかった場合は、建築を始めた時と同じように、仮のオブジェクトを作成しておく
                    if (f == null)
                    {
                        CreateDummyFacility(villageId, panelId, facilityId);
                    }
                    Add(res.Queue);
                    Game.City.UpdateResource(res.ResourceStatus);

                    if (res.UserPoint != null)
                    {
                        Game.User.UserPoint = res.UserPoint;
                    }

                    if (res.UserCoupon != null)
                    {
                        Game.User.UserCoupon = res.UserCoupon;
                    }
                }
                else
                {
                    // rollback resource
                    Game.City.ResourceStatus.CurrentResource.Money += cost.Money;
                    Game.City.ResourceStatus.CurrentResource.Mana += cost.Mana;
                    Game.City.ResourceStatus.CurrentResource.Crystal += cost.Crystal;

                    Village village = Game.WorldMap.Village.Villages.GetById<Village>(villageId);
                    facility = village.Facility.Find(x => x.PanelId == panelId);

                    //建築中だった場合はアイコンを元に戻す
                    if (facility != null)
                    {
                        //初めの作成で失敗
                        if (!facility.IsRebuilding && facility.FacilityLevel == 0)
                        {
                            village.RemoveFacility(panelId);
                        }
                        else
                        {
                            //前がいるかの判定
                            bool hasFacilityValue = facility.PastFacilityId.HasValue && facility.FacilityLevel == 0;
                            facility.FacilityId = hasFacilityValue ? facility.PastFacilityId.Value : facility.FacilityId;
                            if (hasFacilityValue)
                            {
                                //強制でMaxLevelへ修正
                                facility.FacilityLevel = Game.Master.GetFacilityMaster(facility.PastFacilityId).MaxLevel;
                            }
                            facility.PastFacilityId = null;
                            village.UpdateFacility(facility);
                        }

                        facility.IsRebuilding = false;
                        facility.IsBuilding = false;
                    }
                }
            }));
        }

        /// <summary>
        /// 施設を拡張する（CP を使わない）
        /// </summary>
        public void Extend(int villageId, int panelId)
        {
            Extend(villageId, panelId, false);
        }

        /// <summary>
        /// IsBuilding is set straight away, because the queue item is added only after the masters
        /// load and the server answers.
        /// </summary>
        public void Extend(int villageId, int panelId, bool useCp)
        {
            Village village = _villages.GetById<Village>(villageId);
            Facility facility = village.GetFacility(panelId);

            BuildInternal(villageId, panelId, facility.FacilityId, useCp, true, false);
            facility.IsBuilding = true;
            village.UpdateFacility(facility);
        }

        /// <summary>
        /// 施設を建て替える（CP を使わない）
        /// </summary>
        public void Rebuild(int villageId, int panelId, int facilityId)
        {
            Rebuild(villageId, panelId, facilityId, false);
        }

        /// <summary>
        /// IsRebuildPreparation marks a rebuild waiting behind other work on the panel. If nothing
        /// is queued there, the panel switches to the successor facility at once; otherwise
        /// BuildFinished switches it when the earlier item reaches MaxLevel.
        /// </summary>
        public void Rebuild(int villageId, int panelId, int facilityId, bool useCp)
        {
            Village village = _villages.GetById<Village>(villageId);
            Facility facility = village.GetFacility(panelId);
            facility.IsRebuildPreparation = true;
            bool noBuildingItem = GetBuildItem(villageId, panelId).Count == 0;
            if (noBuildingItem)
            {
                StartRebuild(village, facility);
            }
            BuildInternal(villageId, panelId, facilityId, useCp, false, true);
        }

        public void ClearTemporaryDestroyItemNum()
        {
            _temporaryDestroyItemNum = 0;
        }

        /// <summary>
        /// Sends a demolition request and counts it in _temporaryDestroyItemNum until the server
        /// answers; the queue only gets the Remove item after a successful answer.
        /// </summary>
        public void Destroy(int villageId, int panelId)
        {
            Village village = _villages.GetById<Village>(villageId);
            Facility facility = village.GetFacility(panelId);

            _temporaryDestroyItemNum++;

            Game.IndicatorController.BeginIndicator();
            Game.StartTask(Game.Api.RemoveFacilityAsync(villageId, panelId).OnComplete(t =>
            {
                Game.IndicatorController.EndIndicator();

                if (t.Error == null)
                {
                    Add(t.Result.Queue);
                }
                else
                {
                    facility.IsDestroying = false;
                }
                _temporaryDestroyItemNum--;
            }));

            // These run right after the request is started, so if the callback has already run
            // with an error, IsDestroying is set back to true here.
            facility.IsDestroying = true;
            village.UpdateFacility(facility);
        }

        public void FinishConstructionNow(int villageId)
        {
            Game.IndicatorController.BeginIndicator();
            Game.StartTask(Game.Api.FinishConstructionNowAsync(villageId).OnComplete(t =>
            {
                if (t.Error == null)
                {
                    if (t.Result.UserCoupon != null)
                    {
                        Game.User.UserCoupon = t.Result.UserCoupon;
                    }
                    //ServerTimeAdjustで処理が完了し、在リストを更新した後に、IndicatorControllerを閉じる必要がある
                    int intNowSecond = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
                    Game.Synchronize(Mathf.Abs(intNowSecond) + 1).OnComplete(_ =>
                    {
                        Game.IndicatorController.EndIndicator();
                    });
                }
                else
                {
                    Game.IndicatorController.EndIndicator();
                }
            }));
        }

        /// <summary>
        /// Runs before each queue update. It first clears the preparation flag of every queued
        /// panel, then walks the queue in enumeration order: the first item per village and panel
        /// is treated as current, and any later Rebuild item on that panel marks the facility as
        /// waiting for its rebuild.
        /// </summary>
        private void CheckRebuildPreparation()
        {
            //キューにある施設の再構築準備の情報をクリアする
            foreach (var queue in this)
            {
                var f = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(queue.VillageId).GetFacility(queue.PanelId);
                if (f != null)
                {
                    f.IsRebuildPreparation = false;
                }
            }
            //施設の再構築のキューを並び替えて、後続をIsRebuildPreparationに設定する
            {
                var ordered = new List<QueueFacility>();
                foreach (var queue in this)
                {
                    if (ordered.Find(x => x.VillageId == queue.VillageId && x.PanelId == queue.PanelId) == null)
                        ordered.Add(queue);
                    else if (queue.OperationKindId == (int)QueueOperationKind.Rebuild)
                    {
                        var f = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(queue.VillageId).GetFacility(queue.PanelId);
                        f.IsRebuildPreparation = true;
                    }
                }
            }
        }

        /// <summary>
        /// For each village and panel, only the first item in enumeration order is checked, and if
        /// it is a Rebuild the panel is switched to its successor facility through StartRebuild.
        /// </summary>
        public void CheckStartRebuid()
        {
            List<QueueFacility> ordered = new List<QueueFacility>();
            foreach (var queue in this)
            {
                if (ordered.Find(x => x.VillageId == queue.VillageId && x.PanelId == queue.PanelId) == null)
                {
                    if (queue.OperationKindId == (int)QueueOperationKind.Rebuild)
                    {
                        var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(queue.VillageId);
                        var facility = village.GetFacility(queue.PanelId);
                        StartRebuild(village, facility);
                    }
                    ordered.Add(queue);
                }
            }
        }

        /// <summary>
        /// Gives the time left until the village's latest-reserved item ends, demolitions included,
        /// or zero when the village has nothing queued. It reads the queue through
        /// GameModel.Current.City rather than through this instance.
        /// </summary>
        public TimeSpan GetConstructionRemainingTime(int villageId)
        {
            var gameModel = GameModel.Current;
            var remainingTime = new TimeSpan(0, 0, 0);

            var queue = gameModel.City.FacilityQueue.GetOrderedItems(villageId);
            if (queue.Any())
            {
                var lastQueue = queue.Last();
                var timeSpan = Utility.GetRemainingTime(lastQueue.ReserveDate, gameModel.Now);
                remainingTime += timeSpan;
            }

            return remainingTime;
        }
    }
}
