/*
 * Holds the client state of the battle map during a war or a strife and sends each server call to
 * the war or the strife API, chosen by GameModel.Current.War.IsStrife at the time of the call.
 * GetMap can start a loading indicator and then hands off to GetWarMap or GetStrifeMap. Their
 * completion handlers load tiles into the inherited map, store the score list and sync time, and
 * report through GetMapComplete. The tile queries read the inherited MapData grid by tile X and Y.
 * Territory and tactics actions update the shared TerritoryQueue and TacticsPoint from server
 * responses. Tile points and bookmark limits come from the war or strife settings master, chosen
 * by the same flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Map;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// 戦場マップモデル
    /// </summary>
    public class WarMapModel : MapModelBase
    {
        /// <summary>
        /// 戦法ポイント
        /// </summary>
        public int TacticsPoint { get; set; }

        /// <summary>
        /// 戦法情報
        /// </summary>
        public List<WarTactics> AvailableTactics { get; private set; }

        /// <summary>
        /// 効果中の戦法ID
        /// </summary>
        public List<int?> EffectualTactics { get; private set; }

        /// <summary>
        /// 同盟得点リスト
        /// </summary>
        public List<AllianceWarScore> AllianceWarScoreList { get; private set; }

        /// <summary>
        /// ユーザーの到着時間
        /// </summary>
        public DateTime UserArrivalTime { get; private set; }

        /// <summary>
        /// Installs the war-specific sortie model and empty tactics lists. AllianceWarScoreList is
        /// not set here, so it stays null until the first successful map load assigns it.
        /// </summary>
        public WarMapModel(GameModel gameModel)
            : base(gameModel)
        {

            SortieModel = new WarMapSortieModel();
            AvailableTactics = new List<WarTactics>();
            EffectualTactics = new List<int?>();
        }

        /// <summary>
        /// 定期更新情報を取得
        /// </summary>
        /// <param name="updater"></param>
        /// <returns></returns>
        protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
        {
            // The periodic territory-queue refresh (interval argument 30) is registered only while
            // the game is in a war or strife. Otherwise the iterator yields nothing and no update
            // is registered.
            if (Game.IsWar() || Game.IsStrife())
            {
                yield return updater.RegisterIntervalUpdate(30, () =>
                {
                    territoryQueue.Update(Game.Now);
                });
            }
        }

        /// <summary>
        /// マップの種類を取得
        /// </summary>
        /// <returns></returns>
        public override MapTypes GetMapType()
        {
            return MapTypes.WarMap;
        }
        /// <summary>
        /// マップのリセット
        /// </summary>
        public override void ResetMap()
        {
            map.ResetMapData();
        }

        /// <summary>
        /// マップ情報を取得
        /// </summary>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        public override Task GetMap(int centerX, int centerY, bool useIndicator)
        {
            // This overload always asks for a size of 1 around the given centre.
            return GetMap(centerX, centerY, 1, useIndicator);
        }

        /// <summary>
        /// マップ情報を取得
        /// </summary>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        public override Task GetMap(int centerX, int centerY, int size, bool useIndicator)
        {
            // The indicator begun here is ended in the completion handler of GetWarMap or
            // GetStrifeMap. They receive the same useIndicator flag, so begin and end stay paired.
            if (useIndicator) 
            {
                GameModel.Current.IndicatorController.BeginIndicator();
            }

            Task task = null;

            // The mode is read at call time. Both branches return a task that has already been
            // started.
            if (GameModel.Current.War.IsStrife) 
            {
                task = GetStrifeMap(centerX, centerY, size, useIndicator);
            } 
            else 
            {
                task = GetWarMap(centerX, centerY, size, useIndicator);
            }

            return task;
        }

        /// <summary>
        /// Asks the war API for the map at the given centre and size. The completion handler ends
        /// the indicator before checking the result, so the indicator also closes when the request
        /// fails.
        /// </summary>
        private Task GetWarMap(int centerX, int centerY, int size, bool useIndicator)
        {

            var task = Game.Api.GetWarMapAsync(centerX, centerY, size)
            .OnComplete((t) =>
            {
                var success = false;
                // Indicator終了
                if (useIndicator)
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                }

                // A transport error and a response without a tile list both count as failure. In
                // that case the map, the score list and LastMapSyncTime keep their old values and
                // GetMapComplete gets false.
                if (t.Error == null && t.Result.MapTile != null)
                {
                    // ConvertAll builds a new list typed as IMapTile, so the same map loader
                    // accepts the tile types of both the war and the strife responses.
                    var mapTileList = t.Result.MapTile.ConvertAll(x => (IMapTile)x);
                    map.LoadMapTile(mapTileList, centerX, centerY, size);
                    // The area is marked as loaded only after its tiles have been stored, using
                    // the same centre and size as the request.
                    map.SetLoadedFlag(centerX, centerY, size);

                    AllianceWarScoreList = t.Result.AllianceWarScoreList;
                    LastMapSyncTime = GameModel.Current.Now;
                    success = true;
                }
                else
                {
                    success = false;
                }

                // GetMapComplete runs on both paths, so listeners are told about failures as well
                // as successes.
                GetMapComplete(success);
            });
            // The task is started here, before it is returned to the caller.
            Game.StartTask(task);
            return task;
        }



        /// <summary>
        /// Works like GetWarMap but calls the strife API. It also converts team scores so that
        /// AllianceWarScoreList has the same element type in both modes.
        /// </summary>
        private Task GetStrifeMap(int centerX, int centerY, int size, bool useIndicator)
        {
            
            var task = Game.Api.GetStrifeMapAsync(centerX, centerY, size)
                                    .OnComplete((t) =>
                {
                    var success = false;

                    // Indicator終了
                    if (useIndicator)
                    {
                        GameModel.Current.IndicatorController.EndIndicator();
                    }

                    if (t.Error == null && t.Result.MapTile != null)
                    {
                        var mapTileList = t.Result.MapTile.ConvertAll(x => (IMapTile)x);
                        map.LoadMapTile(mapTileList, centerX, centerY, size);
                        map.SetLoadedFlag(centerX, centerY, size);

                        List<TeamStrifeScore> TeamStrifeScoreList = t.Result.TeamStrifeScoreList;
                        // Each strife score becomes an AllianceWarScore, with the team id in place
                        // of the alliance id. For example, team 7 with score 120 becomes
                        // AllianceWarScore(7, 120).
                        List<AllianceWarScore> resultList = new List<AllianceWarScore>();

                        // TeamStrifeScoreの情報はAllianceWarScoreに格納
                        foreach (TeamStrifeScore teamStrifeScore in TeamStrifeScoreList)
                        {
                            resultList.Add(new AllianceWarScore(teamStrifeScore.TeamId, teamStrifeScore.TeamScore));
                        }
                        
                        // The list is replaced rather than merged, so scores from an earlier load
                        // are dropped.
                        AllianceWarScoreList = resultList;
                        LastMapSyncTime = GameModel.Current.Now;
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }

                    GetMapComplete(success);
                });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// シーンの名称を取得
        /// </summary>
        /// <returns></returns>
        public override string GetSceneName()
        {
            return "WarMap";
        }

		/// <summary>
		/// 支配領域の名前を取得する
		/// </summary>
		public string GetTerritoryName(Point tilePos)
		{
            // A tile with detail gives its village name with the coordinates on a second line. For
            // example, village "Keep" at (12, 34) gives "Keep\n(12,34)". Without detail, the
            // empty-tile term takes the place of the name.
            string name = string.Empty;
			MapTileData mapTile = MapData[tilePos.X, tilePos.Y];

			if (mapTile.Detail != null) 
			{
				name = mapTile.Detail.SimpleVillage.VillageName;
				name += "\n(" + tilePos.X + "," + tilePos.Y + ")";
			} 
			else 
			{
				name = TermDefinition.Instance.EmptyTile + "\n(" + tilePos.X + "," + tilePos.Y + ")";
			}
			return name;
		}

        /// <summary>
        /// 支配領域のオーナー名を取得する
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public string GetTileOwnerName(Point tilePos)
        {
            // A tile without detail is reported under the NPC term. The alliance-name lookup below
            // does the same.
            string name = string.Empty;
            MapTileData mapTile = MapData[tilePos.X, tilePos.Y];

            if (mapTile.Detail != null)
            {
                name = mapTile.Detail.SimpleVillage.User.UserName;
            }
            else
            {
                name = TermDefinition.Instance.NPC;
            }
            return name;
        }

        /// <summary>
        /// 支配領域の同盟名を取得する
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public string GetTileAllianceName(Point tilePos)
        {
            string name = string.Empty;
            MapTileData mapTile = MapData[tilePos.X, tilePos.Y];

            if (mapTile.Detail != null)
            {
                name = mapTile.Detail.SimpleVillage.Alliance.AllianceName;
            }
            else
            {
                name = TermDefinition.Instance.NPC;
            }
            return name;
        }

        /// <summary>
        /// 大聖堂、寺院かどうか。
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public bool IsImportantTile(Point tilePos)
        {
			// Only the cathedral and temple tile types count as important. Tile detail is not
			// needed for this check.
			MapTileData mapTile = MapData[tilePos.X, tilePos.Y];

			if (mapTile.TileType == MapTileData.Type.Cathedral ||
				mapTile.TileType == MapTileData.Type.Temple)
			{
                return true;
            }
			return false;
        }

        /// <summary>
        /// 自分の同盟かどうか
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public bool IsSelfAllianceTile(Point tilePos)
        {
            // A tile without detail never counts as belonging to the own side.
            MapTileData mapTile = MapData[tilePos.X, tilePos.Y];

            if (mapTile.Detail == null)
            {
                return false;
            }

            // Ownership is decided by comparing the tile's alliance id with War.WarGroupId.
            if (mapTile.Detail.SimpleVillage.Alliance.AllianceId == GameModel.Current.War.WarGroupId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 自分が指揮官（党首、副党首、軍師）かどうか
        /// </summary>
        /// <returns></returns>
        public bool IsCommander()
        {
            // The Leader, SubLeader and Strategist posts return true. Any other post returns
            // false.
            AlliancePost post = GameModel.Current.User.AlliancePostType;
            switch (post)
            {
                case AlliancePost.Leader:
                case AlliancePost.SubLeader:
                case AlliancePost.Strategist:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ゲームシステム即時による陣取りができるタイルか
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public bool IsVillageTile(Point tilePos)
        {
            // The checks run in order. A tile without detail returns false, and so does a tile
            // whose relation is Npc. After that, village types 0 and 2 return true and every other
            // type returns false.
            MapTileData mapTile = MapData[tilePos.X, tilePos.Y];
			if (mapTile.Detail == null)
			{
				return false;
			}

			//城が賊軍系じゃないかチェック
			if (mapTile.Detail.RelationType.Value == AllianceRelation.Npc)
			{
				return false;
			}

			int villageType = mapTile.Detail.SimpleVillage.VillageType;
			if (villageType == 2 ||
				villageType == 0)
			{
				return true;
			}
            return false;
        }

        /// <summary>
        /// 空白マップタイルか
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public bool IsNeutralTile(Point tilePos)
        {
			if (MapData[tilePos.X, tilePos.Y].TileType == MapTileData.Type.Neutral)
			{
				return true;
			}
			return false;
        }

        /// <summary>
        /// タイルの対象にしている制圧行動を返す captial用
        /// </summary>
        /// <param name="tilePos"></param>
        /// <returns></returns>
        public QueueTerritory GetTileQueueTerritoryToVillage(TerritoryQueue territoryQueue, Point tilePos)
        {
            // Looks for the territory-to-village queue entry at the tile's coordinates. It returns
            // null when there is none, and SingleOrDefault throws if two entries share the same
            // coordinates.
            List<QueueTerritory> list = territoryQueue.GetAllTerritoryToVillageQueue();
            QueueTerritory queueTerritory = list.SingleOrDefault(x => x.MapTileX == tilePos.X && x.MapTileY == tilePos.Y);
            return queueTerritory;
        }

		/// <summary>
		/// タイルの対象にしている拡張行動を返す
		/// </summary>
		/// <param name="tilePos"></param>
		/// <returns></returns>
		public QueueTerritory GetTileQueueVillageToTerritory(TerritoryQueue territoryQueue, Point tilePos, MapTileData mapTileData)
		{
            // The same coordinate lookup, run against the village-to-territory queue.
            List<QueueTerritory> list = territoryQueue.GetVillageToTerritoryQueue();
			QueueTerritory queueTerritory = list.SingleOrDefault(x => x.MapTileX == tilePos.X && x.MapTileY == tilePos.Y);
			return queueTerritory;
		}

		/// <summary>
		/// 制覇した拠点サイズを取得する
		/// </summary>
		/// <returns></returns>
		public int GetBuildVillageNum(TerritoryQueue territoryQueue)
		{
            List<QueueTerritory> queueTerritoryList = territoryQueue.GetAllTerritoryToVillageQueue();

			// Pending conversions are counted as if they were already built. For example, 3
			// villages plus 2 queued territory-to-village entries give 5.
			var villageNum = Village.Villages.Count() + queueTerritoryList.Count;
			return villageNum;
		}

		/// <summary>
		/// 指定されたタイルの仕掛けたときに得る軍資金を取得する
		/// </summary>
		/// <param name="tilePos"></param>
		/// <returns></returns>
		public int GetTilePoint(Point tilePos)
		{
			var mapTileData = MapData[tilePos.X, tilePos.Y];
			// The as cast gives null when the detail is not a WarMapTile. That case falls through
			// to the master-data value, the same as when no server value is present.
			var tileDetail = mapTileData.Detail as WarMapTile;
			//戦場マップデータ読み込み済みの場合
			if (tileDetail != null 
				&& tileDetail.TilePoint != null)
			{
				return tileDetail.TilePoint.Value;
			}
			else
			{
				//そうでない場合はマスターデータ値で表示
				WarTilePointMaster master = GetTilePointMaster(mapTileData);
				// The fallback returns -1 when no master row matches the tile's power.
				return master == null ? -1 : master.TilePoint;
			}
		}

		/// <summary>
		/// 指定されたタイルの仕掛けたときに得る軍資金を取得する
		/// </summary>
		/// <param name="mapTileData"></param>
		/// <returns></returns>
		private WarTilePointMaster GetTilePointMaster(MapTileData mapTileData)
		{
            List<WarTilePointMaster> masterList = GetTilePointMasterList();

            // The tile's TilePower is matched against the row's TileRank. The result is null when
            // no row matches, and SingleOrDefault throws if two rows share a rank.
            WarTilePointMaster master = masterList.SingleOrDefault(
                    x => x.TileRank == mapTileData.TilePower);

			return master;
		}
        
        private List<WarTilePointMaster> GetTilePointMasterList()
        {
            // Strife games read the strife settings master and all other games read the war
            // settings master, following the same flag used elsewhere in this class.
            if (GameModel.Current.War.IsStrife)
            {
                return GameModel.Current.Master.SmallMasters.Data.StrifeSettingMaster.TilePointMaster;
            }
            else 
            {
                return GameModel.Current.Master.SmallMasters.Data.WarSettingMaster.TilePointMaster;
            }
        }

		/// <summary>
		/// マップタイルマスターの取得
		/// </summary>
		/// <param name="tilePos"></param>
		/// <returns></returns>
		public MapTileMaster GetMapTileMaster(Point tilePos)
		{
            MapTileData mapTileData = MapData[tilePos.X, tilePos.Y];

			MapTileMaster master = null;
            
            // A tile without detail is matched by its outline id, and a tile with detail by its
            // panel pattern id. List.Find returns null when nothing matches.
            if(mapTileData.Detail == null)
            {
                master = GameModel.Current.Master.MapTiles.Data.Find(t =>
                    t.MapTileInfoId == mapTileData.OutlineID);
            }
            else
            {
                master = GameModel.Current.Master.MapTiles.Data.Find(t =>
                    t.PanelPatternId == mapTileData.Detail.PanelPatternId);
            }

			return master;
		}

		/// <summary>
		/// 戦場戦法情報の更新
		/// </summary>
		/// <param name="tacticsPoint"></param>
		/// <param name="availableTactics"></param>
		/// <param name="effectualTactics"></param>
		public void UpdateTactics(int tacticsPoint, List<WarTactics> availableTactics, List<int?> effectualTactics)
		{
			// All three values are replaced together. A null list becomes an empty one, so readers
			// can iterate AvailableTactics and EffectualTactics without null checks.
			TacticsPoint = tacticsPoint;
			AvailableTactics = availableTactics ?? new List<WarTactics>();
			EffectualTactics = effectualTactics ?? new List<int?>(); 
		}

		/// <summary>
		/// 戦系使用
		/// </summary>
		/// <param name="tacticsId"></param>
		public void UseWarTactics(int tacticsId)
		{
            // The indicator begun here is ended by SetLatestTactics on success and below on failure.
            GameModel.Current.IndicatorController.BeginIndicator();
            // The strife and war branches differ only in the API they call. On success, the use
            // time from the response is passed to SetLatestTactics together with true.
            if (GameModel.Current.War.IsStrife)
            {
                Game.StartTask(
                    Game.Api.UseStrifeTacticsAsync(tacticsId)
                    .OnComplete((t) =>
                    {
                        if (t.Error == null)
                        {
                            GameModel.Current.War.SetLatestTactics(tacticsId, t.Result.UseTime, true);
                        }
                        else
                        {
                            GameModel.Current.IndicatorController.EndIndicator();
                        }
                    })
                    );
            }
            else
            {
                Game.StartTask(
                    Game.Api.UseWarTacticsAsync(tacticsId)
                    .OnComplete((t) =>
                    {
                        if (t.Error == null)
                        {
                            GameModel.Current.War.SetLatestTactics(tacticsId, t.Result.UseTime, true);
                        }
                        else
                        {
                            GameModel.Current.IndicatorController.EndIndicator();
                        }
                    })
                    );
            }
		}

        /// <summary>
        ///  研究所が存在するかどうか。　常には存在するものとする。
        /// </summary>
        /// <param name="sortieModel"></param>
        /// <param name="mapTile"></param>
        /// <returns></returns>
        public override bool IsLaboratoryExists(SortieModel sortieModel, IMapTile mapTile)
        {
            return true;
        }

        /// <summary>
        /// 魔素の不足を表示するかどうか。戦場マップでは表示しない。
        /// </summary>
        /// <param name="sortieModel"></param>
        /// <param name="mapTile"></param>
        /// <returns></returns>
        public override bool IsDisplayLackFame(SortieModel sortieModel, IMapTile mapTile)
        {
            return false;
        }

        public override QueueOperationKind GetAttackKindID()
        {
            return QueueOperationKind.WarAttack;
        }

        public override QueueOperationKind GetReInforcementKindID()
        {
            return QueueOperationKind.WarReInforcement;
        }

        /// <summary>
        /// Uses the war API in both modes. The indicator is ended before the error check, so it
        /// always closes. On success, the returned queue entry is added to TerritoryQueue and
        /// TacticsPoint is overwritten with the server's value.
        /// </summary>
        public override Task TerritoryToVillage(int villageId)
        {
            GameModel.Current.IndicatorController.BeginIndicator();
            Task task = Game.Api.WarTerritoryToVillageAsync(villageId)
                .OnComplete((t) =>
                {
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (t.Error == null)
                    {
                        QueueTerritory queue = t.Result.Queue;
                        this.TerritoryQueue.Add(queue);
                        TacticsPoint = t.Result.TacticsPoint;
                    }
                });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// 陣容戦の地図では領地を強化できない（API が無い）ので、何もせずに完了する
        /// </summary>
        public override Task LevelUpVillage(int villageId, int costFame)
        {
            return Task.Empty();
        }

        /// <summary>
        /// 陣容戦の地図では領地を放棄できない（API が無い）ので、何もせずに完了する
        /// </summary>
        public override Task RemoveTerritory(int villageId)
        {
            return Task.Empty();
        }

        /// <summary>
        /// 実働開始の要求
        /// </summary>
        public override Task VillageToTerritory(int villageId)
        {
            // Unlike TerritoryToVillage, this shows no indicator and leaves TacticsPoint
            // unchanged. It only adds the returned queue entry.
            Task task = Game.Api.WarVillageToTerritoryAsync(villageId)
            .OnComplete((t) =>
            {
                if (t.Error == null)
                {
                    QueueTerritory queue = t.Result.Queue;
                    this.TerritoryQueue.Add(queue);
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// 実働のキャンセル。
        /// </summary>
        /// <param name="villageId"></param>
        /// <returns></returns>
        public override Task CancelQueue(int villageId)
        {
            // Only after the server confirms is the local entry found by village id and removed by
            // its queue id. TacticsPoint is then refreshed from the response.
            Task task = Game.Api.CancelWarQueueTerritoryAsync(villageId)
            .OnComplete((t) =>
            {
                if (t.Error == null)
                {
                    int queueId = this.TerritoryQueue.Where(x => x.VillageId == villageId).Select(x => x.QueueId).First();
                    this.TerritoryQueue.Remove(queueId);
                    TacticsPoint = t.Result.TacticsPoint;
                }
            });
            Game.StartTask(task);
            return task;
        }

        /// <summary>
        /// 出発、増援ボタン
        /// </summary>
        /// <returns></returns>
        public override Dictionary<string, string> GetBattleQueueUnitManagerQuery()
        {
            // Exactly one of the two flags is "1", depending on whether the current game is a
            // strife.
            var query = new Dictionary<string, string>();
            if (GameModel.Current.War.IsStrife)
            {
                query.Add("war_flg", "0");
                query.Add("strife_flg", "1");
            }
            else
            {
                query.Add("war_flg", "1");
                query.Add("strife_flg", "0");
            }
            return query;
        }

        public override bool CanEditBookmark(BookmarkMap bookmark)
        {
            return true;
        }

        protected override Task MakeSetAllianceBookmarkTask(Point tilePos, string bookmarkName)
        {
            // Returns the task without starting it, since there is no StartTask call here. The
            // bookmark is added locally only after the server reports success.
            if (GameModel.Current.War.IsStrife)
            {
                return Game.Api.SetStrifeTeamBookmarkMapAsync((int)tilePos.X, (int)tilePos.Y, bookmarkName, null)
                    .OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            AddAllianceBookmark(t.Result.BookmarkMap);
                        }
                    });
            }

            return Game.Api.SetWarAllianceBookmarkMapAsync((int)tilePos.X, (int)tilePos.Y, bookmarkName, null)
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        AddAllianceBookmark(t.Result.BookmarkMap);
                    }
                });
        }

        protected override Task MakeDeleteBookmarkTask(BookmarkMap bookmark)
        {
            // Returns an unstarted task, like the set method above. The local bookmark is removed
            // only after a successful server delete.
            if (GameModel.Current.War.IsStrife) 
            {
                return Game.Api.DeleteStrifeTeamBookmarkMapAsync(bookmark.BookmarkMapId)
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        RemoveAllianceBookmark(bookmark);
                    }
                });
            }

            return Game.Api.DeleteWarAllianceBookmarkMapAsync(bookmark.BookmarkMapId)
                .OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        RemoveAllianceBookmark(bookmark);
                    }
                });
        }

        public override List<BookmarkMap> GetAllBookmark()
        {
            // This map lists only alliance bookmarks.
            return AllianceBookmarks;
        }

        public override int GetAllianceBookMarkCountMax()
        {
            // The limit comes from the strife or the war settings master, chosen by the current
            // mode.
            if (GameModel.Current.War.IsStrife)
            {
                return GameModel.Current.Master.SmallMasters.Data.StrifeSettingMaster.AllianceBookmarkCountMax;
            }

            return GameModel.Current.Master.SmallMasters.Data.WarSettingMaster.AllianceBookmarkCountMax;
        }

        /// <summary>
        /// ユーザーの移動到着日時を更新
        /// </summary>
        public void UpdateUserArrivalTime()
        {
            // Stores the game clock at the moment of the call.
            UserArrivalTime = GameModel.Current.Now;
        }


        /// <summary>
        /// Permanent is an alias of Permanence with the same value 0, so the two names compare
        /// equal.
        /// </summary>
        public enum WarTacticsType
        {
            /// <summary>永続型</summary>
            Permanence = 0,
            Permanent = Permanence,

            /// <summary>即時型</summary>
            Immediately = 1,
        }
    }
}
