/*
 * Models one floor of an area dungeon: its areas, the selected area, a planned route of adjacent
 * huntable areas, and a display scale, raising events so views can redraw. Route edits raise
 * RouteModifying before the list changes and RouteModified afterwards. The constructor subscribes
 * to the dungeon's SearchInformationChanged, and each time it fires the areas are fetched again
 * from the server, replacing the list and raising AreasUpdated. Dispose must be called to drop
 * that subscription and all handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// エリアダンジョンの1つの階（エリア, 選択中のエリア, 探索ルート, 表示倍率）
	/// </summary>
	public class DungeonFloorModel : IDisposable
	{
		private readonly GameModel _game;
		private readonly DungeonFloor _floor;
		private List<DungeonArea> _areas;
		private readonly List<Position> _route;
		private float _normalizedFloorScale;

		public DungeonFloorModel(GameModel game, AreaDungeonModel dungeon, DungeonFloor floor, List<DungeonArea> areas, Position[] modifiedRoute)
		{
			_game = game;
			Dungeon = dungeon;
			_floor = floor;
			_areas = areas ?? new List<DungeonArea>();
			// The route is copied into a list this object owns, so editing it never touches the
			// caller's array.
			_route = modifiedRoute == null ? new List<Position>() : modifiedRoute.ToList();
			// The initial selection falls back in order: last visited position, then start area,
			// then first area, and finally (0,0) on an empty floor.
			SelectedPosition = floor.LastPosition ?? floor.StartArea ?? (_areas.Count > 0 ? _areas[0].Position : new Position(0, 0));
			Dungeon.SearchInformationChanged += OnSearchInformationChanged;
		}

		#region イベント

		public event Action<Position> PositionSelected;
		public event Action<IEnumerable<Position>> RouteModifying;
		public event Action<IEnumerable<Position>> RouteModified;
		public event Action<float> FloorScaled;
		public event Action<IEnumerable<DungeonArea>> AreasUpdated;

		#endregion

		#region プロパティ

		public AreaDungeonModel Dungeon { get; private set; }
		public int FloorNumber { get { return _floor.FloorNumber; } }
		public string FloorName { get { return _floor.Name; } }
		public int HuntTime { get { return _floor.HuntTime; } }
		public int SkillAffectedHuntTime { get { return _floor.SkillAffectedHuntTime; } }
		public List<int> areaCountListNecessaryToReward
		{
			// Null entries are dropped and a null source gives an empty list. A new list is built
			// on every read.
			get { return _floor.AreaCountListNecessaryToReward == null ? new List<int>() : _floor.AreaCountListNecessaryToReward.Where(n => n.HasValue).Select(n => n.Value).ToList(); }
		}

		/// <summary>この階のエリア</summary>
		public List<DungeonArea> EnableAreas { get { return _areas; } }

		/// <summary>エリアのある座標の範囲（両端を含む）</summary>
		public Range AreasRange
		{
			get
			{
				// With no areas the range covers the whole floor grid. SizeX 5 and SizeY 3 give
				// corners (0,0) and (4,2). A zero size is clamped to 0 rather than -1.
				if (_areas.Count == 0)
					return new Range(0, 0, Math.Max(0, _floor.SizeX - 1), Math.Max(0, _floor.SizeY - 1));
				return new Range(_areas.Min(a => a.Position.X), _areas.Min(a => a.Position.Y),
					_areas.Max(a => a.Position.X), _areas.Max(a => a.Position.Y));
			}
		}

		public Position SelectedPosition { get; private set; }

		/// <summary>探索するエリアの順（ルート設定）</summary>
		public IEnumerable<Position> Route { get { return _route; } }

		/// <summary>ルートとして選ばれたエリア</summary>
		public IEnumerable<Position> RouteTail { get { return _route; } }

		public float NormalizedFloorScale
		{
			get { return _normalizedFloorScale; }
			set
			{
				// FloorScaled fires on every set, even when the value is unchanged.
				_normalizedFloorScale = value;
				if (FloorScaled != null)
					FloorScaled(value);
			}
		}

		#endregion

		public DungeonArea AreaOf(int x, int y)
		{
			return _areas.FirstOrDefault(a => a.Position.X == x && a.Position.Y == y);
		}

		public DungeonAreaOutline GetOutline(int outlineId)
		{
			return _floor.AreaOutlines == null ? null : _floor.AreaOutlines.FirstOrDefault(o => o.OutlineId == outlineId);
		}

		public DungeonAreaLockState GetLockState(int x, int y)
		{
			var area = AreaOf(x, y);
			// A coordinate with no area counts as Locked, so IsHuntable is false there.
			return area == null ? DungeonAreaLockState.Locked : area.LockStatus;
		}

		/// <summary>解放されたエリアに挑める</summary>
		public bool IsHuntable(int x, int y)
		{
			return GetLockState(x, y) != DungeonAreaLockState.Locked;
		}

		public bool IsGoalArea(int x, int y)
		{
			return _floor.GoalArea != null && _floor.GoalArea.X == x && _floor.GoalArea.Y == y;
		}

		/// <summary>このエリアを探索中か</summary>
		public bool IsHunting(int areaId)
		{
			var queue = Dungeon.DungeonQueue;
			// With no active queue, nothing on this floor is being hunted. Otherwise both the
			// floor and the area must match.
			return queue != null && queue.FloorNumber == FloorNumber && queue.AreaId == areaId;
		}

		public int GetHuntedAreasCount()
		{
			return _areas.Count(a => a.LockStatus == DungeonAreaLockState.Hunted);
		}

		public string GetAreaText(int x, int y)
		{
			var area = AreaOf(x, y);
			return area == null ? string.Empty : area.AreaId.ToString();
		}

		public string GetText(DungeonAreaLockState lockState)
		{
			switch (lockState)
			{
				case DungeonAreaLockState.Unlocked:
					return TermDefinition.Instance.Huntable;
				case DungeonAreaLockState.Hunted:
					return TermDefinition.Instance.Hunted;
				// Locked and any other state fall through to the not-huntable text.
				default:
					return TermDefinition.Instance.NotHuntable;
			}
		}

		public string GetRewardText(int x, int y)
		{
			var area = AreaOf(x, y);
			var outline = area == null ? null : GetOutline(area.OutlineId);
			return outline == null ? string.Empty : outline.RewardName;
		}

		public void SelectPosition(int x, int y)
		{
			// Clicks on empty cells are ignored and raise no event.
			if (AreaOf(x, y) == null)
				return;
			SelectedPosition = new Position(x, y);
			if (PositionSelected != null)
				PositionSelected(SelectedPosition);
		}

		/// <summary>
		/// ルートにあるエリアを選ぶとそこから後ろを外し, ルートの末尾（空なら選択中のエリア）に隣り合う挑めるエリアを選ぶと末尾に加える
		/// </summary>
		public void ModifyRoute(int x, int y)
		{
			// The lock check comes before any event, so taps on locked or empty cells raise
			// nothing.
			if (!IsHuntable(x, y))
				return;
			if (RouteModifying != null)
				RouteModifying(_route);
			// Take the route (1,1),(1,2),(2,2). Tapping (1,2) finds index 1 and removes (1,2) and
			// (2,2). Tapping (3,2) adds it, since it is one step from (2,2). Tapping (3,3) is two
			// steps away, so nothing is added, but both events still fire.
			var index = _route.FindIndex(p => p.X == x && p.Y == y);
			if (index >= 0)
			{
				_route.RemoveRange(index, _route.Count - index);
			}
			else
			{
				var last = _route.Count > 0 ? _route[_route.Count - 1] : SelectedPosition;
				if (Math.Abs(last.X - x) + Math.Abs(last.Y - y) == 1)
					_route.Add(new Position(x, y));
			}
			if (RouteModified != null)
				RouteModified(_route);
		}

		public void ClearRoute()
		{
			if (RouteModifying != null)
				RouteModifying(_route);
			_route.Clear();
			if (RouteModified != null)
				RouteModified(_route);
		}

		/// <summary>探索状態が変わったらエリアを読み直す</summary>
		void OnSearchInformationChanged(QueueDungeon queue, string searchEndDate)
		{
			// On an error or a null area list, the previous areas are kept and AreasUpdated is not
			// raised.
			var task = _game.Api.GetDungeonAreasAsync(Dungeon.DungeonId, FloorNumber).OnComplete(t =>
			{
				if (t.Error != null || t.Result.Areas == null)
					return;
				_areas = t.Result.Areas;
				if (AreasUpdated != null)
					AreasUpdated(_areas);
			});
			_game.StartTask(task);
		}

		public void Dispose()
		{
			// Unsubscribing stops the dungeon from holding a reference to this model and
			// triggering reloads after disposal.
			Dungeon.SearchInformationChanged -= OnSearchInformationChanged;
			PositionSelected = null;
			RouteModifying = null;
			RouteModified = null;
			FloorScaled = null;
			AreasUpdated = null;
		}
	}
}
