/*
 * Models a map centred on the origin as a grid of 128 by 128 panels of 16-bit outline words.
 * MapOutline turns a world coordinate into a panel index plus an offset, reads tiles through that
 * panel and starts its load on request, raising Loaded with the panel's Range afterwards. Each
 * panel keeps its array after a successful load and forgets a failed task so the load can be
 * retried; MapOutlineTile splits one word into type, element and power.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using UnityEngine;

namespace Solleren.TSS.Models {
	/// <summary>
	/// Inclusive rectangle of tile coordinates; when a Min exceeds its Max the range yields no
	/// points and contains nothing.
	/// </summary>
	public struct Range {
		private readonly int _minX, _minY, _maxX, _maxY;

		public Range(int minX, int minY, int maxX, int maxY)
		{
			_minX = minX;
			_minY = minY;
			_maxX = maxX;
			_maxY = maxY;
		}

		public int MinX {
			get {
				return _minX;
			}
		}

		public int MinY {
			get {
				return _minY;
			}
		}

		public int MaxX {
			get {
				return _maxX;
			}
		}

		public int MaxY {
			get {
				return _maxY;
			}
		}

		/// <summary>
		/// Walks x outer and y inner with both bounds included, so a 3 by 2 range yields 6 points.
		/// </summary>
		public IEnumerable<Point> Points {
			get {
				for (int x = MinX; x <= MaxX; x++) {
					for (int y = MinY; y <= MaxY; y++) {
						yield return new Point(x, y);
					}
				}
			}
		}

		public bool Contains(Point p)
		{
			return MinX <= p.X && p.X <= MaxX && MinY <= p.Y && p.Y <= MaxY;
		}

		/// <summary>
		/// Disjoint inputs give Min greater than Max, which acts as an empty range; (0,0)-(10,10)
		/// with (5,-3)-(20,4) gives (5,0)-(10,4).
		/// </summary>
		public static Range Intersection(Range a, Range b)
		{
			return new Range(
				Math.Max(a.MinX, b.MinX),
				Math.Max(a.MinY, b.MinY),
				Math.Min(a.MaxX, b.MaxX),
				Math.Min(a.MaxY, b.MaxY)
			);
		}

		public IList<Point> PointsExcept(Range a)
		{
			var result = new List<Point>();
			foreach (var p in Points) {
				if (!a.Contains(p)) {
					result.Add(p);
				}
			}
			return result;
		}

		public int ClipX(int x)
		{
			if (x < MinX) {
				return MinX;
			}
			else if (x > MaxX) {
				return MaxX;
			}
			else {
				return x;
			}
		}

		public int ClipY(int y)
		{
			if (y < MinY) {
				return MinY;
			}
			else if (y > MaxY) {
				return MaxY;
			}
			else {
				return y;
			}
		}

		public override string ToString()
		{
			return String.Format("[Range: MinX={0}, MinY={1}, MaxX={2}, MaxY={3}, Points={4}]", MinX, MinY, MaxX, MaxY, Points);
		}
	}

	public struct Point {
		public static readonly Point Invalid = new Point(Int16.MinValue, Int16.MinValue);

		private readonly short _x, _y;

		/// <summary>
		/// Narrows with a cast, so coordinates must fit in 16 bits; the difference operator builds
		/// its result through this constructor too.
		/// </summary>
		public Point(int x, int y)
			: this((short)x, (short)y)
		{
		}

		public Point(short x, short y)
		{
			_x = x;
			_y = y;
		}

		public short X {
			get {
				return _x;
			}
		}

		public short Y {
			get {
				return _y;
			}
		}

		public float Magnitude {
			get {
				return Mathf.Sqrt(_x * _x + _y * _y);
			}
		}

		public override bool Equals(object obj)
		{
			return obj is Point && this == (Point)obj;
		}

		/// <summary>
		/// X fills the high 16 bits and Y the low 16; masking Y stops a negative Y from
		/// sign-extending over X, so X=1, Y=-1 gives 0x0001FFFF.
		/// </summary>
		public override int GetHashCode()
		{
			return (X << 16) | (Y & 0xffff);
		}

		public override string ToString()
		{
			return String.Format("[Point: X={0}, Y={1}, Magnitude={2}]", X, Y, Magnitude);
		}

		public static bool operator ==(Point p, Point q)
		{
			return p.X == q.X && p.Y == q.Y;
		}

		public static bool operator !=(Point p, Point q)
		{
			return p.X != q.X || p.Y != q.Y;
		}

		public static Point operator -(Point p, Point q)
		{
			return new Point(p.X - q.X, p.Y - q.Y);
		}
	}

	/*
	 * タイル地形情報(16ビット)
	 * 
	 *  15                           0
	 * +------------+---------+--------+
	 * | TileTypeId | TileElem|TilePower
	 * +------------+---------+--------+
	 * |\-----8-----/\---4---/\---4---/|
	 */
	public struct MapOutlineTile {
		/// <summary>
		/// NotLoaded carries the default word 0 and OutOfRange all ones; Id tells them apart.
		/// </summary>
		public static MapOutlineTile NotLoaded = new MapOutlineTile();
		public static MapOutlineTile OutOfRange = new MapOutlineTile(0xffff);

		private readonly ushort _data;

		public MapOutlineTile(ushort data)
		{
			_data = data;
		}

		public MapTileType TileType {
			get {
				// Follows the bit diagram: 0x1234 gives type 0x12, element 3 and power 4, so power
				// ranges 0 to 15.
				return (MapTileType)((_data & 0xff00) >> 8);
			}
		}

		public MapTileElement TileElement {
			get {
				return (MapTileElement)((_data & 0x00f0) >> 4);
			}
		}

		public int TilePower {
			get {
				return (_data & 0x000f);
			}
		}

		public int Id {
			get {
				return (_data & 0xffff);
			}
		}
	}

	/**
	 * Fetch 128 x 128 blocks of map outline data at once.
	 */
	public class MapOutlinePanel {
		public enum LoadingState {
			NotLoaded,
			Loading,
			Completed,
		}

		/// <summary>The panel's state (State) as the map data reads it: Empty is not loaded yet.</summary>
		public static class PanelState {
			public const LoadingState Empty = LoadingState.NotLoaded;
		}

		/// <summary>
		/// A panel spans 2^7 = 128 tiles per side, and BlockSize, 16384, is the word count the
		/// indexer reads from.
		/// </summary>
		public const int Log2N = 7;
		public const int N = 1 << Log2N; // 128
		public const int BlockSize = N * N;

		class LoadingInfo {
			public Func<Task<ushort[]>> Loader;
			public Task<ushort[]> Task;
		}

		private ushort[] _outlines;
		private LoadingInfo _loaderInfo;

		public MapOutlinePanel(Func<Task<ushort[]>> loader)
		{
			_loaderInfo = new LoadingInfo { Loader = loader };
			_outlines = null;
		}

		/// <summary>
		/// Derived only from _loaderInfo: null after a successful load, no task while idle, a task
		/// while in flight.
		/// </summary>
		public LoadingState State {
			get {
				if (_loaderInfo == null) {
					return LoadingState.Completed;
				}
				if (_loaderInfo.Task == null) {
					return LoadingState.NotLoaded;
				}
				return LoadingState.Loading;
			}
		}

		/// <summary>
		/// Returns a finished task once loaded and the in-flight task while one exists, so
		/// concurrent callers share one loader call.
		/// </summary>
		public Task LoadAsync()
		{
			if (IsLoaded) {
				return Task.Return(0);
			}

			// 処理の結果がまだ使われていなければその結果を使い回す．
			if (_loaderInfo.Task != null) {
				return _loaderInfo.Task;
			}

			var task = _loaderInfo.Loader();
			_loaderInfo.Task = task;
			// A failure clears only the task and keeps the loader for a retry; success stores the
			// array and releases the loader info.
			task.OnComplete(data => {
				if (data.Error != null) {
					_loaderInfo.Task = null;
					return;
				}

				_outlines = data.Result;
				_loaderInfo = null;
			});
			return task;
		}

		/// <summary>
		/// Panels are centred on multiples of 128, so x is shifted by 64 first: -64..63 give index
		/// 0 and offsets 0..127, 64 gives index 1, and -65 gives index -1 with offset 127 because
		/// the shift rounds toward negative infinity.
		/// </summary>
		public static int GetIndex(int x)
		{
			return ((x + 64) >> 7);
		}

		public static int GetOffset(int x)
		{
			return (x + 64) & 127;
		}

		public static Range GetPanelRangeFromIndex(int ix, int iy)
		{
			var x0 = ix * MapOutlinePanel.N;
			var y0 = iy * MapOutlinePanel.N;
			return new Range(x0 - 64, y0 - 64, x0 + 64 - 1, y0 + 64 - 1);
		}

		public static Range GetPanelRangeFromPosition(int x, int y)
		{
			var ix = GetIndex(x);
			var iy = GetIndex(y);
			return GetPanelRangeFromIndex(ix, iy);
		}

		public MapOutlineTile this[int x, int y] {
			get {
				if (_outlines == null) {
					return MapOutlineTile.NotLoaded;
				}
				// Row-major with y as the row: offset (3,2) reads word 3 + 128 * 2 = 259.
				var data = _outlines[x + MapOutlinePanel.N * y];
				return new MapOutlineTile(data);
			}
		}

		public bool IsLoaded {
			get {
				return _outlines != null;
			}
		}
	}

	public class MapOutline {
		int _mapSize;
		MapOutlinePanel[,] _panels;

		private event Action<Range> _Loaded;

		public event Action<Range> Loaded {
			add {
				lock (this) {
					_Loaded += value;
				}
			}
			remove {
				lock (this) {
					_Loaded -= value;
				}
			}
		}

		/// <summary>
		/// Shifts indices so the most negative lands at array index 0; mapSize 600 gives
		/// 600/128/2+1 = 3, so indices -3..3 and PanelWidth 7.
		/// </summary>
		private int IndexOffset {
			get {
				return _mapSize / MapOutlinePanel.N / 2 + 1;
			}
		}

		private int PanelWidth {
			get {
				return IndexOffset * 2 + 1;
			}
		}

		public int MapSize {
			get {
				return _mapSize;
			}
		}

		public MapOutlineTile this[int x, int y] {
			get {
				// Coordinates beyond plus or minus MapSize/2 return OutOfRange without touching a
				// panel; a tile in an unloaded panel reads as NotLoaded.
				var halfMapSize = MapSize / 2;
				if (x > halfMapSize || x < -halfMapSize || y > halfMapSize || y < -halfMapSize) {
					return MapOutlineTile.OutOfRange;
				}
				var ix = MapOutlinePanel.GetIndex(x);
				var iy = MapOutlinePanel.GetIndex(y);
				var panel = GetPanelByIndex(ix, iy);

				var offX = MapOutlinePanel.GetOffset(x);
				var offY = MapOutlinePanel.GetOffset(y);
				return panel[offX, offY];
			}
		}

		public MapOutlinePanel GetPanel(int x, int y)
		{
			var ix = MapOutlinePanel.GetIndex(x);
			var iy = MapOutlinePanel.GetIndex(y);
			return GetPanelByIndex(ix, iy);
		}

		private MapOutlinePanel GetPanelByIndex(int ix, int iy)
		{
			var idx_raw = ix + IndexOffset;
			var idy_raw = iy + IndexOffset;
			return _panels[idx_raw, idy_raw];
		}

		public MapOutline(int mapSize, Func<int, int, Task<ushort[]>> loader)
		{
			_mapSize = mapSize;
			var width = PanelWidth;
			_panels = new MapOutlinePanel[width, width];
			for (var ix_raw = 0; ix_raw < width; ix_raw++) {
				for (var iy_raw = 0; iy_raw < width; iy_raw++) {
					// ix and iy are declared inside the loop body, so each lambda captures its own
					// pair and each panel's loader receives that panel's index.
					int ix = ix_raw - IndexOffset;
					int iy = iy_raw - IndexOffset;
					_panels[ix_raw, iy_raw] = new MapOutlinePanel(() => loader(ix, iy));
				}
			}
		}

		private void RaiseLoaded(Range range)
		{
			var callback = _Loaded;
			if (callback != null) {
				callback(range);
			}
		}
		
		public Task LoadAsync(int x, int y)
		{
			var ix = MapOutlinePanel.GetIndex(x);
			var iy = MapOutlinePanel.GetIndex(y);
			return LoadPanelAsync(ix, iy);
		}

		private Task LoadPanelAsync(int ix, int iy)
		{
			var panel = GetPanelByIndex(ix, iy);

			var task = panel.LoadAsync();
			// Raised whenever the task completes, including a failed one, since the callback does
			// not check for an error.
			task.OnComplete(t => {
				var range = MapOutlinePanel.GetPanelRangeFromIndex(ix, iy);
				RaiseLoaded(range);
			});

			return task;
		}
	}
}
