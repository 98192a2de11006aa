/*
 * Shared map-screen model: subclasses supply the server calls (map fetches, territory and village
 * changes, bookmark tasks) while this base keeps the MapData built from a MapOutline, view flags,
 * the centre tile and the alliance bookmark list. Bookmarks live both in a list and in a
 * point-keyed dictionary, kept in step by the private setter and the add and remove methods.
 * Helpers classify a tile's relation to the player, build its rank text and compute resource
 * output with a bonus. GetMapCompleted and OnAllianceBookmarksUpdated are raised through protected
 * helpers that copy the delegate before calling it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Models.Users;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models {
	public abstract class MapModelBase : ModelBase {
		/// <summary>
		/// 村の種類の値 (SimpleVillage.VillageType, Solleren.TSS.Map.VillageType の番号)
		/// </summary>
		protected static class VillageType {
			/// <summary>
			/// Int copies of the enum values so they compare directly with
			/// SimpleVillage.VillageType.
			/// </summary>
			public const int VillageTypeCastle = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_CASTLE;
			public const int VillageTypeVillage = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_VILLAGE;
			public const int VillageTypeBattleVillage = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_FORT;
			public const int VillageTypeTerritory = (int)Solleren.TSS.Map.VillageType.CODE_VILLAGE_ATTRIBUTE_TERRITORY;
		}

		private event Action _OnAllianceBookmarksUpdated;

		/// <summary>
		/// Add and remove lock on this instance so concurrent subscription changes do not lose
		/// handlers.
		/// </summary>
		public event Action OnAllianceBookmarksUpdated {
			add {
				lock (this) {
					_OnAllianceBookmarksUpdated += value;
				}
			}
			remove {
				lock (this) {
					_OnAllianceBookmarksUpdated -= value;
				}
			}
		}

		public abstract string GetSceneName();

		public abstract Task GetMap(
			int centerX, int centerY, bool useIndicator);

		public abstract Task GetMap(
			int centerX, int centerY, int size, bool useIndicator);

		public abstract void ResetMap();

		public abstract bool IsLaboratoryExists(
			SortieModel sortieModel, IMapTile mapTile);
			
		public abstract bool IsDisplayLackFame(
			SortieModel sortieModel, IMapTile mapTile); 

		public abstract QueueOperationKind GetAttackKindID();

		public abstract QueueOperationKind GetReInforcementKindID();

        public abstract Task TerritoryToVillage(int villageId);

        public abstract Task VillageToTerritory(int villageId);

		public abstract Task LevelUpVillage(
			int villageId, int costFame);

		public abstract Task RemoveTerritory(int villageId);

		public abstract Task CancelQueue(int villageId);

        /// <summary>
        /// 合戦キュー中の蹂躙編成情報の一覧を得るためのパラメータのプロパティ。
        /// </summary>
        public abstract Dictionary<string, string> GetBattleQueueUnitManagerQuery();

        public abstract bool CanEditBookmark(BookmarkMap bookmark);

		protected abstract Task MakeSetAllianceBookmarkTask(
		    Point tilePos,
		    string bookmarkName);

		protected abstract Task MakeDeleteBookmarkTask(
            BookmarkMap bookmark);

		public abstract List<BookmarkMap> GetAllBookmark();
		public abstract int GetAllianceBookMarkCountMax();

		public struct TileProductResource {
			public float Money;
			public float Mana;
			public float Crystal;

			public TileProductResource(float money,float mana,float crystal)
			{
				Money = money;
				Mana = mana;
				Crystal = crystal;
			}
		};

		/// <summary>
		/// Tile span passed as size by GetMap(bool).
		/// </summary>
		public readonly int WholeViewSize = 17;

		protected int mapSize;
		protected MapData map;
		protected TerritoryQueue territoryQueue;

		private bool _isTileDetail = false;
		private bool _isTileFocus = false;
		private Point? _currentTilePoint = null;

		public MapModelBase(GameModel gameModel)
			: base(gameModel)
		{
			territoryQueue = new TerritoryQueue(gameModel, this);
			LastMapSyncTime = null;
			Village = new VillageModel(gameModel);
		    AllianceBookmarks = new List<BookmarkMap>();
		}

		public TerritoryQueue TerritoryQueue {
			get { return territoryQueue; }
		}
		public MapData MapData {
			get { return map; }
		}
		public bool IsTileDetail {
			get {
				return _isTileDetail;
			}
			// Turning detail on also requests a map update, and turning it off clears that
			// request.
			set {
				_isTileDetail = value;
				RequiresMapUpdate = value;
			}
		}
		public bool IsTileFocus {
			get {
				return _isTileFocus;
			}
			set {
				_isTileFocus = value;
			}
		}
		public bool IsSortieView {
			get;
			set;
		}
		public bool IsOutlineViewShow {
			get;
			set;
		}
		public bool RequiresMapUpdate {
			get;
			set;
		}
		/// <summary>
		/// 表示の中心になっているタイルの座標
		/// </summary>
		public Point CurrentTilePoint {
			// On first read defaults to the coordinates of GameModel.Current.WorldMap's current
			// village, then keeps that point until set.
			get {
				if (_currentTilePoint == null) {
					var village = GameModel.Current.WorldMap.Village.CurrentVillage;
					_currentTilePoint = new Point(village.VillageX, village.VillageY);
				}
				return _currentTilePoint.Value;
			}
			set {
				_currentTilePoint = value;
			}
		}
		public DateTime? LastMapSyncTime { get; protected set; }
		public VillageModel Village;
		public int DispatchCancellationLimitTime { get; set; }
		public SortieModel SortieModel { get; protected set; }
		private event Action<bool> _GetMapCompleted;

		public event Action<bool> GetMapCompleted {
			add {
				lock (this) {
					_GetMapCompleted += value;
				}
			}
			remove {
				lock (this) {
					_GetMapCompleted -= value;
				}
			}
		}

		/// <summary>
		/// Used as a set of bookmarked coordinates, with every value true; it must change together
		/// with allianceBookmarks.
		/// </summary>
		private Dictionary<Point,bool> allianceBookmarkPointSet = new Dictionary<Point,bool>();
		private List<BookmarkMap> allianceBookmarks = new List<BookmarkMap>();
	    public List<BookmarkMap> AllianceBookmarks
	    {
	        get
	        {
                return allianceBookmarks;
	        }

	        // Rebuilds the coordinate set from the new list, keeping one entry when several
	        // bookmarks share a point, then adopts the passed list as the backing list.
	        private set
	        {
                allianceBookmarkPointSet.Clear();
	            for (var i = 0; i < value.Count; i++)
	            {
	                var bookmark = value[i];
	                var point = new Point(bookmark.MapX, bookmark.MapY);
	                if (!allianceBookmarkPointSet.ContainsKey(point))
	                {
                        allianceBookmarkPointSet.Add(point, true);
	                }
	            }
                allianceBookmarks = value;
	        }
	    }


		/// <summary>
		/// Checks run in order: no Detail means empty territory; the player's own tile is split by
		/// village type into territory, village or fort, and castle; otherwise the alliance
		/// relation decides. An own tile of any other village type matches no later branch and ends
		/// as None.
		/// </summary>
		public static MapDetailRelationType GetMapDetailRelation(MapTileData tile)
		{
			MapDetailRelationType relationType = MapDetailRelationType.None;
			if (tile.Detail == null)
			{
				relationType = MapDetailRelationType.EmptyTerritory;
			}
			else if ((tile.Detail.RelationType.Value == (AllianceRelation.Myself)) && ((tile.Detail.SimpleVillage.VillageType == (VillageType.VillageTypeTerritory))))
			{
  				relationType = MapDetailRelationType.OwnTerritory;
			}
			else if ((tile.Detail.RelationType.Value == AllianceRelation.Myself) &&
				 (tile.Detail.SimpleVillage.VillageType == VillageType.VillageTypeVillage ||
				  tile.Detail.SimpleVillage.VillageType == VillageType.VillageTypeBattleVillage))
			{
				relationType = MapDetailRelationType.OwnVillage;
			}
			else if (tile.Detail.RelationType.Value == (AllianceRelation.Myself)
					 && tile.Detail.SimpleVillage.VillageType 
					 == (VillageType.VillageTypeCastle))
			{
				relationType = MapDetailRelationType.OwnCastle;
			}
			else if (
					 tile.Detail.RelationType.Value == (AllianceRelation.OtherAlliance)
				)
			{
				relationType = MapDetailRelationType.EnemyTerritory;
			}
			else if (			 
						tile.Detail.RelationType.Value == (AllianceRelation.FriendlyAlliance)
				)
			{
				relationType = MapDetailRelationType.FriendTerritory;
			}
			else if (
					 tile.Detail.RelationType.Value == (AllianceRelation.Alliance)
				)
			{
				relationType = MapDetailRelationType.AllianceTerritory;
			}
			else if (
					 tile.Detail.RelationType.Value == (AllianceRelation.Npc)
				)
			{
				relationType = MapDetailRelationType.NpcTerritory;
			}
			else if (
					 tile.Detail.RelationType.Value == (AllianceRelation.AntagonisticAlliance)
				)
			{
				relationType = MapDetailRelationType.AntagonizeTerritory;
			}
			else if (
					 tile.Detail.RelationType.Value == (AllianceRelation.Legion)
				)
			{
				relationType = MapDetailRelationType.LegionTerritory;
			}
			else
			{
				relationType = MapDetailRelationType.None;
			}
			return relationType;
		}

		/// <summary>
		/// Returns a label and a value. With Detail and a relation, NpcPower wins when set, else
		/// the tile power is shown unless the village is a castle; without Detail the power shows
		/// only when above zero. Every other case, castles included, gives the tile-rank label with
		/// "--".
		/// </summary>
		public List<string> GetTileRankString(MapTileData tile)
		{
			List<string> rankTextList = new List<string>();
			if (tile.Detail != null) {
				if (tile.Detail.RelationType != null) {
					if (tile.Detail.SimpleVillage.NpcPower != null) {
						rankTextList.Add (TermDefinition.Instance.NPCFortRank);
						rankTextList.Add (tile.Detail.SimpleVillage.NpcPower.ToString());
						return rankTextList;
					}
					if (tile.Detail.SimpleVillage.VillageType != VillageType.VillageTypeCastle) {
						rankTextList.Add(TermDefinition.Instance.TileRank);
						rankTextList.Add(tile.TilePower.ToString());
						return rankTextList;
					}
				}
			} else if (tile.TilePower > 0)
			{
				rankTextList.Add(TermDefinition.Instance.TileRank);
				rankTextList.Add(tile.TilePower.ToString());
				return rankTextList;
			}
			rankTextList.Add(TermDefinition.Instance.TileRank);
			rankTextList.Add("--");
			return rankTextList;
		}

		IEnumerator ParseTileInfoId (string mapTileInfo)
		{
			yield return null;
		}

		protected void GetMapComplete(bool isSuccess)
		{
			Action<bool> callback = _GetMapCompleted;
			if (callback != null) {
				callback (isSuccess);
			}
		}

		#region Methods of map product bonus manipulation

		/// <summary>
		/// Scales by a percentage bonus: product 200 with bonus 10 gives 200 * 110 / 100 = 220.
		/// </summary>
		public float GetResourceProduct(int product, float bonus)
		{
			return (float)(product * (100+bonus)) / 100;
		}

		/// <summary>
		/// Money and mana get the bonus and default to 0 when absent; crystal is converted to int
		/// without the bonus, also 0 when absent.
		/// </summary>
		public TileProductResource GetTileProductResource(
			MapTileMaster mapTile, float bonus)
		{
			float money = ( mapTile.HourMoney != null )?GetResourceProduct((int)mapTile.HourMoney, bonus):0;
			float mana = ( mapTile.HourMana != null )?GetResourceProduct((int)mapTile.HourMana, bonus):0;

			return new TileProductResource(
				money,
				mana,
				(mapTile.DayCrystal != null) ? (int)mapTile.DayCrystal : 0
			);
		}

		#endregion

		public virtual MapTypes GetMapType()
		{
			return MapTypes.None;
		}

		public int GetMapSize()
		{
			return mapSize;
		}

		/// <summary>
		/// mapSize is refreshed on every call, but MapData is built only while map is null, so
		/// Clear must run first to rebuild it for a new outline.
		/// </summary>
		public void Initialize(MapOutline mapOutline)
		{
			mapSize = mapOutline.MapSize;
			if (map == null)
			{
				map = new MapData(mapSize, mapOutline);
			}
		}

		public void Clear()
		{
			map = null;
		}
		
		/// <summary>
		/// Both villages must share an alliance; when it is the player's own alliance they must
		/// also share a user, otherwise the shared alliance is enough.
		/// </summary>
		public bool IsTapTilesSameAlliance(Point p1, Point p2)
		{
			var tile1 = map[p1.X, p1.Y];
			if (tile1.Detail == null) {
				return false;
			}
			var tile2 = map[p2.X, p2.Y];
			if (tile2.Detail == null) {
				return false;
			}

			ISimpleVillage village1 = map[p1.X, p1.Y].Detail.SimpleVillage;
			ISimpleVillage village2 = map[p2.X, p2.Y].Detail.SimpleVillage;
			bool result = false;
			if (village1 != null && village1.Alliance != null &&
				village2 != null && village2.Alliance != null && 
				village1.Alliance.AllianceId == village2.Alliance.AllianceId)
			{
				if (village2.Alliance.AllianceId == GameModel.Current.User.Alliance.AllianceId)
				{
					// 自部族は保護期間のタイルもタップ可
					if (village1.User.UserId == village2.User.UserId)
					{
						result = true;
					}
				}
				else
				{
					result = true;
				}
			}
			return result;
		}
		
		/// <summary>
		/// 保護期間終了後のタイルの色更新
		/// </summary>
		public void TileProtectDateFinish()
		{
			// Refetches without indicator when never synced or when the last sync is more than 5
			// seconds old, so calls within 5 seconds of a sync do nothing.
			DateTime? _lastMapSyncTime = LastMapSyncTime;
			if (_lastMapSyncTime == null)
			{
				GetMap(false);
			}
			else
			{
				if (LastMapSyncTime.Value.AddSeconds(5) < GameModel.Current.Now)
				{
					GetMap(false);
				}
			}
		}

		public Task GetMap(bool useIndicator)
		{
			// Centres on CurrentTilePoint with the WholeViewSize span.
			return GetMap((int) CurrentTilePoint.X, (int) CurrentTilePoint.Y, WholeViewSize, useIndicator);
		}

		protected void AllianceBookmarksUpdated()
		{
			Action callback = _OnAllianceBookmarksUpdated;
			if (callback != null)
			{
				callback();
			}
		}

		/// <summary>
		/// A null list is ignored; otherwise it replaces the current one and listeners are
		/// notified.
		/// </summary>
		public void SetAllianceBookmarks(List<BookmarkMap> bookmarks)
		{
			if (bookmarks != null)
			{
				AllianceBookmarks = bookmarks;
				AllianceBookmarksUpdated();
			}
		}

		public bool HasAllianceBookmark(Point p)
		{
			return allianceBookmarkPointSet.ContainsKey(p);
		}
		
		public bool HasAllianceBookmark(int x, int y)
		{
			return HasAllianceBookmark(new Point(x, y));
		}

		/// <summary>
		/// Membership is checked by coordinates, so a second bookmark at an already bookmarked
		/// point is ignored and no event fires.
		/// </summary>
		public void AddAllianceBookmark(BookmarkMap bookmark)
		{
			if (!HasAllianceBookmark(bookmark.MapX, bookmark.MapY))
			{
                allianceBookmarks.Add(bookmark);
				allianceBookmarkPointSet.Add(new Point(bookmark.MapX, bookmark.MapY), true);
				AllianceBookmarksUpdated();
			}
		}

		/// <summary>
		/// Found by coordinates; List.Remove then matches the entry by the bookmark's equality.
		/// </summary>
		public void RemoveAllianceBookmark(BookmarkMap bookmark)
		{
			if (HasAllianceBookmark(bookmark.MapX, bookmark.MapY))
			{
                allianceBookmarks.Remove(bookmark);
                allianceBookmarkPointSet.Remove(new Point(bookmark.MapX, bookmark.MapY));
				AllianceBookmarksUpdated();
			}
		}

		/// <summary>
		/// The end handler is attached before the indicator begins and the task starts, so each
		/// begin gets its end when the task completes.
		/// </summary>
		public Task SetAllianceBookmark(Point tilePos, string bookmarkName)
		{
			var task = MakeSetAllianceBookmarkTask(tilePos, bookmarkName);
			task.OnComplete(t => {
				GameModel.Current.IndicatorController.EndIndicator();
			});
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
			return task;
		}

		/// <summary>
		/// Same indicator pairing as SetAllianceBookmark around the subclass's delete task.
		/// </summary>
		public Task DeleteBookmark(BookmarkMap bookmark)
		{
			var task = MakeDeleteBookmarkTask(bookmark);
			task.OnComplete(t => {
				GameModel.Current.IndicatorController.EndIndicator();
			});
			GameModel.Current.IndicatorController.BeginIndicator();
			Game.StartTask(task);
			return task;
		}
		
	}
}
