/*
 * Holds the player's resource status and recalculates money, mana and fame against the game clock,
 * then raises ResourceUpdated for listeners. UpdateResource sets the status that the periodic
 * UpdateModel works on. Until a non-null status is set, recalculation and notification do nothing.
 * The village list time display choice is kept in PlayerPrefs. The facility queue is built lazily
 * and advanced by a second periodic task. Village queries read the current world map: facility
 * presence, the next creatable village index, and a pending village-to-territory queue entry.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityPreferences = UnityEngine.PlayerPrefs;

namespace Solleren.TSS.Models
{
    public class CityModel : ModelBase
    {
        public CityModel(GameModel game) : base(game) { }

        /// <summary>
        /// 村リソース情報の更新通知
        /// </summary>
        public event Action<ResourceStatus> ResourceUpdated;


        /// <summary>
        /// 時刻表現種別
        /// </summary>
        public Constants.TimeDisplayType TimeDisplayType
        {
            get
            {
                // If the key was never saved, the default is RemainingTime. A stored int is cast
                // to the enum as it is.
                if (UnityPreferences.HasKey("KeyVillageListViewDisplayTimeType"))
                {
                    int timeType = UnityPreferences.GetInt("KeyVillageListViewDisplayTimeType");
                    return (Constants.TimeDisplayType)timeType;
                }
                else
                {
                    return Constants.TimeDisplayType.RemainingTime;
                }
            }
            set
            {
                UnityPreferences.SetInt("KeyVillageListViewDisplayTimeType", (int)value);
                // Save flushes the preference right away rather than waiting for the application
                // to quit.
                UnityPreferences.Save();
            }
        }

        /// <summary>
        /// 村モデルを更新するための周期実行処理
        /// </summary>
        protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            // Only ordinary initialization registers work. Otherwise the iterator yields nothing
            // and neither resources nor the facility queue are updated periodically. Both tasks
            // use an interval of 30.
            if (((IGameModelInitializer)Game).IsOrdinary())
            {
                yield return updater.RegisterIntervalUpdate(30, UpdateModel);
                yield return updater.RegisterIntervalUpdate(30, () =>
                {
                    FacilityQueue.Update(Game.Now);
                });
            }
        }

        /// <summary>
        /// 施設キュー
        /// </summary>
        FacilityQueue _facilityQueue;
        public FacilityQueue FacilityQueue
        {
            get
            {
                // The queue is created on first access from the current village collection and the
                // same instance is reused afterwards.
                if (_facilityQueue == null)
                    _facilityQueue = new FacilityQueue(GameModel.Current.WorldMap.Village.Villages, GameModel.Current);
                return _facilityQueue;
            }
        }

        /// <summary>
        /// 指定した村に引数で指定した施設があるか。
        /// </summary>
        /// <param name="villageId">村ＩＤ</param>
        /// <param name="facilityId">施設ＩＤ</param>
        /// <returns><c>true</c>, 施設がある場合は、<c>false</c>を返す。</returns>
        public bool CheckHasFacirity(int villageId, int facilityId)
        {
            // 指定された村取得
            Village village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(villageId);
            // An unknown village id yields false rather than an exception.
            return village != null && village.Facility.Any(x => x.FacilityId == facilityId);
        }

        /// <summary>
        /// 新規作成可能な村の番号（存在しない場合はnull)
        /// </summary>
        public int? GetNextVillageIndex()
        {
            // The count combines villages whose VillageType is 2 with the player's queued
            // territory operations of kind 206. It is returned as the index while it is below the
            // master list length. With 3 master entries, 1 such village and 1 such queue entry
            // give 2. A count of 3 gives null.
            List<int> rankList = GameModel.Current.Master.RequireFameForVillageMaster;
            int count = 0;
            foreach(Village village in GameModel.Current.WorldMap.Village.Villages.GetList<Village>())
            {
                if(village.VillageType == 2)
                {
                    count++;
                }
            }
            foreach(QueueTerritory queueTerritory in GameModel.Current.WorldMap.TerritoryQueue.GetOwnTerritoryToVillageQueue())
            {
                if(queueTerritory.OperationKindId == 206)
                {
                    count++;
                }
            }
            if(count < rankList.Count)
            {
                return count;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// リソース状態
        /// </summary>
        public ResourceStatus ResourceStatus { get; private set; }

        /// <summary>
        /// リソースの情報を更新する
        /// </summary>
        public void UpdateResource(ResourceStatus resource)
        {
            // A null status is stored too, which disables later recalculation and notifications
            // until a non-null status arrives.
            this.ResourceStatus = resource;
            if (this.ResourceStatus != null)
            {
                this.ResourceStatus.Touch();
                this.UpdateModel();
            }
        }

        /// <summary>
        /// リソース情報再計算
        /// </summary>
        void UpdateModel()
        {
            if (this.ResourceStatus == null)
                return;

            var now = GameModel.Current.Now;
            
            // All three values are calculated against the same timestamp before listeners are
            // notified.
            this.ResourceStatus.CalculateMoney(now);
            this.ResourceStatus.CalculateMana(now);
            this.ResourceStatus.CalculateFame(now);
            this.RaiseUpdateResource();
        }

        /// <summary>
        /// リソース更新通知を発生させる
        /// </summary>
        public void RaiseUpdateResource()
        {
            // Copying the delegate to a local keeps the null check and the call consistent if a
            // handler unsubscribes in between.
            var handler = this.ResourceUpdated;
            if (handler != null && this.ResourceStatus != null)
            {
                handler(this.ResourceStatus);
            }
        }

        /// <summary>
        /// 現在進行中の「村を領地にする」を返す
        /// </summary>
        public QueueTerritory GetVillageToTerritoryQueue()
        {
            // Only the current village's queue entry is checked, and it is returned just for
            // operation kinds 205 or 209.
            QueueTerritory queueObj = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
            if (queueObj != null)
            {
                if (queueObj.OperationKindId == 205 || queueObj.OperationKindId == 209)
                {
                    return queueObj;
                }
            }
            return null;
        }

    }
}
