/*
 * Models the normal world map. The map is built on first use from the master outline, and tile
 * details around a center are loaded into it from the map API. Territory actions go through
 * AddTerritoryQueue, which shows the indicator and records the returned queue entry. Those entries
 * are advanced by time every 30 in the interval update and replaced when a map load returns them.
 * Alliance bookmarks come from the base class, while personal bookmarks are kept here and exist
 * only after InitializeBookmarks or SetPersonalBookmark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// 通常の地図のモデル（陣容戦の地図 WarMapModel の兄弟）。
	/// 地図の概略はマスタから, タイルの詳細と領地の行動は通常の地図の API から得る。個人のブックマークも持つ。
	/// </summary>
	public class WorldMapModel : MapModelBase
	{
		public WorldMapModel(GameModel gameModel)
			: base(gameModel)
		{
			SortieModel = new WorldMapSortieModel();
		}

		/// <summary>個人のブックマーク（まだ問い合わせていなければ null）</summary>
		public List<BookmarkMap> PersonalBookmarks { get; private set; }

		protected override IEnumerable<IDisposable> RegisterIntervalUpdate(IUpdater updater)
		{
			// 領地の行動の完了を時刻で進める
			yield return updater.RegisterIntervalUpdate(30, () =>
			{
				territoryQueue.Update(Game.Now);
			});
		}

		public override MapTypes GetMapType()
		{
			return MapTypes.WorldMap;
		}

		public override string GetSceneName()
		{
			return "Map";
		}

		/// <summary>地図が無ければマスタの概略から作る</summary>
		private void EnsureMap()
		{
			// Uses the map only if it is still null, so a map that already exists is never rebuilt
			// here.
			if (map == null)
				Initialize(Game.Master.GetWorldMapOutline());
		}

		public override void ResetMap()
		{
			if (map != null)
				map.ResetMapData();
		}

		public override Task GetMap(int centerX, int centerY, bool useIndicator)
		{
			// Uses a size of 1.
			return GetMap(centerX, centerY, 1, useIndicator);
		}

		/// <summary>
		/// 中心の周り size マスのタイルの詳細を問い合わせて地図に入れる
		/// </summary>
		public override Task GetMap(int centerX, int centerY, int size, bool useIndicator)
		{
			// Runs before the request so map exists when the response arrives.
			EnsureMap();
			if (useIndicator)
				Game.IndicatorController.BeginIndicator();
			var task = Game.Api.GetMapAsync(centerX, centerY, size).OnComplete(t =>
			{
				if (useIndicator)
					Game.IndicatorController.EndIndicator();
				var success = false;
				// An error or a null MapTile leaves success false. GetMapComplete still runs in
				// both cases.
				if (t.Error == null && t.Result.MapTile != null)
				{
					map.LoadMapTile(t.Result.MapTile.ConvertAll(x => (IMapTile)x), centerX, centerY, size);
					map.SetLoadedFlag(centerX, centerY, size);
					// The territory queue is replaced only when the response includes one.
					if (t.Result.QueueTerritory != null)
						territoryQueue.ReplaceRange(t.Result.QueueTerritory);
					LastMapSyncTime = Game.Now;
					success = true;
				}
				GetMapComplete(success);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>タイルの資源の産出（ボーナス無し）</summary>
		public TileProductResource GetTileProductResource(MapTileData tile)
		{
			var tiles = Game.Master.MapTiles.Data;
			MapTileMaster master = null;
			if (tiles != null)
			{
				// Without a detail, the tile is matched by outline ID. With a detail, it is
				// matched by panel pattern. No match, or no tile master data, gives all zeros.
				master = tile.Detail == null
					? tiles.Find(x => x.MapTileInfoId == tile.OutlineID)
					: tiles.Find(x => x.PanelPatternId == tile.Detail.PanelPatternId);
			}
			return master == null ? new TileProductResource(0, 0, 0) : GetTileProductResource(master, 0f);
		}

		/// <summary>通常の地図では研究所の有無で出撃を制限しない</summary>
		public override bool IsLaboratoryExists(SortieModel sortieModel, IMapTile mapTile)
		{
			return true;
		}

		/// <summary>通常の地図では名声の不足を表示する</summary>
		public override bool IsDisplayLackFame(SortieModel sortieModel, IMapTile mapTile)
		{
			return true;
		}

		public override QueueOperationKind GetAttackKindID()
		{
			return QueueOperationKind.Attack;
		}

		public override QueueOperationKind GetReInforcementKindID()
		{
			return QueueOperationKind.ReInforcement;
		}

		/// <summary>
		/// Adds the selected queue entry only on success and when it is not null. The same task is
		/// returned so callers can chain more handlers.
		/// </summary>
		private Task AddTerritoryQueue<T>(Task<T> task, Func<T, QueueTerritory> queue)
		{
			Game.IndicatorController.BeginIndicator();
			task.OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error == null && queue(t.Result) != null)
					TerritoryQueue.Add(queue(t.Result));
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>領地を拠点にする</summary>
		public override Task TerritoryToVillage(int villageId)
		{
			return AddTerritoryQueue(Game.Api.TerritoryToVillageAsync(villageId), r => r.Queue);
		}

		/// <summary>拠点から領地を広げる</summary>
		public override Task VillageToTerritory(int villageId)
		{
			return AddTerritoryQueue(Game.Api.VillageToTerritoryAsync(villageId), r => r.Queue);
		}

		/// <summary>領地を強化する（強化に使った名声を減らす）</summary>
		public override Task LevelUpVillage(int villageId, int costFame)
		{
			return AddTerritoryQueue(Game.Api.LevelUpTerritoryAsync(villageId), r => r.Queue).OnComplete(t =>
			{
				// Fame is deducted only on success.
				if (t.Error == null)
					Game.City.ResourceStatus.AddFame(-costFame);
			});
		}

		/// <summary>領地を放棄する</summary>
		public override Task RemoveTerritory(int villageId)
		{
			return AddTerritoryQueue(Game.Api.RemoveTerritoryAsync(villageId), r => r.Queue);
		}

		/// <summary>領地の行動を取り消す（資源が戻る）</summary>
		public override Task CancelQueue(int villageId)
		{
			Game.IndicatorController.BeginIndicator();
			var task = Game.Api.CancelQueueTerritoryAsync(villageId).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error != null)
					return;
				// On success, removes the local queue entry for that village if one exists, and
				// updates resources when the server returns them.
				var queue = TerritoryQueue.GetByVillageID(villageId);
				if (queue != null)
					TerritoryQueue.Remove(queue.QueueId);
				if (t.Result.ResourceStatus != null)
					Game.City.UpdateResource(t.Result.ResourceStatus);
			});
			Game.StartTask(task);
			return task;
		}

		/// <summary>出発・増援ボタン（通常の地図）</summary>
		public override Dictionary<string, string> GetBattleQueueUnitManagerQuery()
		{
			var query = new Dictionary<string, string>();
			// Both flags are "0", so the query names neither a war nor a strife.
			query.Add("war_flg", "0");
			query.Add("strife_flg", "0");
			return query;
		}

		/// <summary>同盟のブックマークは役職者だけが編集できる</summary>
		public override bool CanEditBookmark(BookmarkMap bookmark)
		{
			// Null and non-alliance bookmarks are always editable. Alliance bookmarks also need
			// CanAllianceBookmark.
			return bookmark == null || !AllianceBookmarks.Contains(bookmark) || Game.User.CanAllianceBookmark();
		}

		protected override Task MakeSetAllianceBookmarkTask(Point tilePos, string bookmarkName)
		{
			return Game.Api.SetAllianceBookmarkMapAsync(tilePos.X, tilePos.Y, bookmarkName, null).OnComplete(t =>
			{
				if (t.Error == null)
					AddAllianceBookmark(t.Result.BookmarkMap);
			});
		}

		protected override Task MakeDeleteBookmarkTask(BookmarkMap bookmark)
		{
			// Membership in PersonalBookmarks decides which API is used. Anything else is deleted
			// as an alliance bookmark.
			if (PersonalBookmarks != null && PersonalBookmarks.Contains(bookmark))
			{
				return Game.Api.DeleteBookmarkMapAsync(bookmark.BookmarkMapId).OnComplete(t =>
				{
					if (t.Error == null)
					{
						PersonalBookmarks.Remove(bookmark);
						// Personal changes also call AllianceBookmarksUpdated, so the combined
						// list gets refreshed.
						AllianceBookmarksUpdated();
					}
				});
			}
			return Game.Api.DeleteAllianceBookmarkMapAsync(bookmark.BookmarkMapId).OnComplete(t =>
			{
				if (t.Error == null)
					RemoveAllianceBookmark(bookmark);
			});
		}

		/// <summary>同盟と個人のブックマーク</summary>
		public override List<BookmarkMap> GetAllBookmark()
		{
			// Alliance bookmarks come first, then personal ones.
			var list = new List<BookmarkMap>(AllianceBookmarks);
			if (PersonalBookmarks != null)
				list.AddRange(PersonalBookmarks);
			return list;
		}

		public override int GetAllianceBookMarkCountMax()
		{
			var small = Game.Master.SmallMasters.Data;
			// 0 while small master data is not loaded.
			return small == null ? 0 : small.AllianceBookmarkCountMax;
		}

		#region 個人のブックマーク

		/// <summary>個人のブックマークを問い合わせ, 受け取ったら callback を呼ぶ</summary>
		public Task<GetBookmarkMapResponse> InitializeBookmarks(Action callback)
		{
			var task = Game.Api.GetBookmarkMapAsync(null).OnComplete(t =>
			{
				if (t.Error != null)
					return;
				// A null list becomes empty, so PersonalBookmarks is non-null after success. On
				// error it stays as it was and the callback is not called.
				PersonalBookmarks = t.Result.BookmarkMap ?? new List<BookmarkMap>();
				if (callback != null)
					callback();
			});
			Game.StartTask(task);
			return task;
		}

		public bool HasPersonalBookmark(Point p)
		{
			// False until personal bookmarks are loaded.
			return PersonalBookmarks != null && PersonalBookmarks.Any(x => x.MapX == p.X && x.MapY == p.Y);
		}

		/// <summary>個人のブックマークを付ける</summary>
		public Task<SetBookmarkMapResponse> SetPersonalBookmark(Point tilePos, string bookmarkName)
		{
			Game.IndicatorController.BeginIndicator();
			var task = Game.Api.SetBookmarkMapAsync(tilePos.X, tilePos.Y, bookmarkName, null).OnComplete(t =>
			{
				Game.IndicatorController.EndIndicator();
				if (t.Error != null)
					return;
				// The list is created if this runs before InitializeBookmarks.
				if (PersonalBookmarks == null)
					PersonalBookmarks = new List<BookmarkMap>();
				PersonalBookmarks.Add(t.Result.BookmarkMap);
				AllianceBookmarksUpdated();
			});
			Game.StartTask(task);
			return task;
		}

		#endregion
	}
}
