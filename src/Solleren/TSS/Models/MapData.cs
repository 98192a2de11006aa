/*
 * Caches map detail tiles and per-tile loaded flags for a square map whose coordinates are centred
 * on zero, so with Size 100 valid coordinates run -50..49. Tile data arrives through LoadMapTile,
 * which replaces a square region of the cache and raises MapDetailUpdated. SetLoadedFlag then
 * marks a clamped region as loaded and raises MapDetailLoaded. The indexer combines the cached
 * detail, the outline id from MapOutline and the loaded flag. It also asks the outline to load
 * missing panels and raises MapOutlineUpdated when that load succeeds.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Solleren.TSS.Models
{
    public class MapData
    {
        /// <summary>
        /// キャッシュの最大値
        /// </summary>
        private const int MapTileCacheMaxSize = 1000;
        private const short LoadedFlagBit = unchecked((short)0x8000);
        private const short LoadedFlagMask = 0x0FFF;

        /// <summary>
        /// Keyed by tile coordinates; it is cleared as a whole once it grows past
        /// MapTileCacheMaxSize.
        /// </summary>
        private MapTileDictionary _tiles;
        private readonly int _size;
        private MapOutline _outline;
        /// <summary>
        /// One bit per tile, laid out row by row after each coordinate is shifted by Size/2.
        /// </summary>
        private BitArray _loadedFlags;

        public MapData(int size, MapOutline outline)
        {
            this._size = size;
            this._outline = outline;
            this._tiles = new MapTileDictionary(1024);
            // The flags take Size*Size bits, for example 10000 bits for Size 100; the dictionary's
            // starting capacity does not depend on the map size.
            this._loadedFlags = new BitArray(this._size * this._size);
        }

        /// <summary>
        /// Raised from the indexer, with that panel's range, when an outline panel load completes
        /// without error.
        /// </summary>
        public event Action<Range> MapOutlineUpdated;
        /// <summary>
        /// Raised with the positions of every tile in a LoadMapTile batch, or with the single
        /// position of a removed tile.
        /// </summary>
        public event Action<Point[]> MapDetailUpdated;
        /// <summary>
        /// Raised by the public SetLoadedFlag with the clamped range it marked.
        /// </summary>
        public event Action<Range> MapDetailLoaded;

        public int Size { get { return _size; } }

        private void ResetLoadedFlag()
        {
            _loadedFlags.SetAll(false);
        }

        private void SetLoadedFlag(Range range, bool isLoaded)
        {
            int sizeHalf = Size / 2;
            for (int i = range.MinX + sizeHalf; i <= range.MaxX + sizeHalf; i++)
            {
                for (int j = range.MinY + sizeHalf; j <= range.MaxY + sizeHalf; j++)
                {
                    // Row-major index: with Size 100, tile (-50, -49) maps to i 0, j 1 and bit
                    // 100. The range must already lie inside the map, or BitArray throws
                    // ArgumentOutOfRangeException.
                    _loadedFlags[i + this.Size * j] = isLoaded;
                }
            }
        }

        private bool GetLoadedFlag(int x, int y)
        {
            int sizeHalf = Size / 2;
            int i = (x + sizeHalf), j = (y + sizeHalf);
            // There is no bounds check here; the indexer checks coordinates before calling this.
            return _loadedFlags[i + this.Size * j];
        }

        public void ResetMapData()
        {
            // Both caches are replaced without raising any event.
            _tiles = new MapTileDictionary(1024);
            _loadedFlags = new BitArray(this._size * this._size);
        }

        public MapTileData this[int x, int y]
        {
            get
            {
                int sizeHalf = Size / 2;
                int i = (x + sizeHalf), j = (y + sizeHalf);
                // Outside the map a placeholder with OutlineID -1 is returned and no outline load
                // is started.
                if (i < 0 || i >= Size || j < 0 || j >= Size)
                {
                    return new MapTileData() { OutlineID = -1 };
                }

                var outlinePanel = _outline.GetPanel(x, y);
                if (outlinePanel.State == MapOutlinePanel.PanelState.Empty)
                {
                    // The load is asynchronous, so this call still returns the outline value held
                    // now; MapOutlineUpdated tells listeners to read the tile again.
                    var task = _outline.LoadAsync(x, y);
                    var r = MapOutlinePanel.GetPanelRangeFromPosition(x, y);
                    task.OnComplete(t =>
                    {
                        if (t.Error == null)
                        {
                            RaiseOutlineUpdated(r);
                        }
                    });
                }

                var o = _outline[x, y];
                // Detail is null when no tile is cached at this position.
                var d = _tiles[x, y];
                var isLoaded = GetLoadedFlag(x, y);
                return new MapTileData
                {
                    OutlineID = o.Id,
                    Detail = d,
                    IsLoaded = isLoaded,
                    MapTileX = x,
                    MapTileY = y
                };
            }
        }

        public IMapTile GetByVillageId(int villageId)
        {
            return _tiles.GetByVillageId(villageId);
        }

        public void RemoveMapTile(int villageId)
        {
            // The tile's own coordinates decide which entry is removed; the loaded flag for that
            // position stays set.
            var t = _tiles.GetByVillageId(villageId);

            if (t != null)
            {
                _tiles.Remove(t.MapTileX, t.MapTileY);
                RaiseMapUpdated(new Point(t.MapTileX, t.MapTileY));
            }
        }

        private void RaiseOutlineUpdated(Range range)
        {
            // Copying the delegate to a local before the null check stops a handler that
            // unsubscribes in between from causing a null call; the other raise methods do the
            // same.
            var outlineUpdated = this.MapOutlineUpdated;
            if (outlineUpdated != null)
            {
                outlineUpdated(range);
            }
        }

        private void RaiseMapUpdated(params Point[] points)
        {
            var mapUpdated = this.MapDetailUpdated;
            if (mapUpdated != null)
            {
                mapUpdated(points);
            }
        }

        private void RaiseMapLoaded(Range range)
        {
            var mapLoaded = this.MapDetailLoaded;
            if (mapLoaded != null)
            {
                mapLoaded(range);
            }
        }

        /// <summary>
        /// マップ情報を読み込みます。
        /// </summary>
        /// <param name="tiles">読み込むマップ情報</param>
        public void LoadMapTile(IList<IMapTile> tiles,
            int centerX, int centerY, int size)
        {
            // Once more than 1000 tiles are cached, the whole cache and all loaded flags are
            // dropped before the new batch is stored, so areas loaded earlier report IsLoaded
            // false until they are flagged again.
            if (this._tiles.Count > MapData.MapTileCacheMaxSize)
            {
                this._tiles.Clear();
                this.ResetLoadedFlag();
            }

            this._tiles.Reload(tiles, centerX, centerY, size);

            // Points come only from the received tiles; positions that Reload cleared without a
            // replacement are not reported.
            var ps = new Point[tiles.Count];
            for (int i = 0; i < tiles.Count; i++)
            {
                var t = tiles[i];
                ps[i] = new Point(t.MapTileX, t.MapTileY);
            }
            RaiseMapUpdated(ps);
        }

        /// <summary>
        /// Clamps the square around the center to the map. With map size 100, center 48 and size
        /// 10, X runs 43..49. The clamped range is both flagged and passed to MapDetailLoaded.
        /// </summary>
        public void SetLoadedFlag(int centerX, int centerY, int size)
        {
            int sizeHalf = Size / 2;
            int startX = Math.Max(centerX - size / 2, -sizeHalf),
                endX = Math.Min(centerX + size / 2, Size - 1 - sizeHalf),
                startY = Math.Max(centerY - size / 2, -sizeHalf),
                endY = Math.Min(centerY + size / 2, Size - 1 - sizeHalf);
            var r = new Range(startX, startY, endX, endY);
            SetLoadedFlag(r, true);
            RaiseMapLoaded(r);
        }

        private struct MapTileDictionary
        {
            private const int KeySeedValue = 1024;

            private Dictionary<int, IMapTile> _tiles;
            private Dictionary<int, IMapTile> Tiles { get { return _tiles; } }

            public MapTileDictionary(int size)
            {
                _tiles = new Dictionary<int, IMapTile>(size);
            }

            private static int MakeKey(int x, int y)
            {
                // Shifting by KeySeedValue makes small negative coordinates non-negative, e.g. x
                // -5 becomes 1019, before the two values are combined.
                int xp = x + KeySeedValue, yp = y + KeySeedValue;
                return xp * 65521 + yp;
            }

            public void Add(IMapTile tile)
            {
                var key = MakeKey(tile.MapTileX, tile.MapTileY);
                // Assigning through the indexer overwrites any tile already stored under the same
                // key.
                this.Tiles[key] = tile;
            }

            /// <summary>
            /// 指定した位置を中心に、指定したサイズ分を取得して更新する
            /// </summary>
            public void Reload(IEnumerable<IMapTile> tiles, int centerX, int centerY, int size)
            {
                int sizeHalf = size / 2;
                int startX = centerX - sizeHalf, startY = centerY - sizeHalf;

                // Clears the half-open square [center-size/2, center-size/2+size) before adding, so
                // tiles missing from the new data drop out. With size 10 and center 0, -5..4 is
                // cleared.
                for (int i = startY; i < startY + size; i++)
                {
                    for (int j = startX; j < startX + size; j++)
                    {
                        Remove(j, i);
                    }
                }
                // A null tile collection still clears the square.
                if (tiles != null)
                {
                    foreach (var item in tiles)
                    {
                        Add(item);
                    }
                }
            }

            public IMapTile this[int x, int y]
            {
                get
                {
                    var key = MapTileDictionary.MakeKey(x, y);
                    IMapTile result;
                    if (Tiles.TryGetValue(key, out result))
                    {
                        return result;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            /// <summary>
            /// Linear scan over every cached tile; tiles without a SimpleVillage are skipped, and
            /// null is returned when none match.
            /// </summary>
            public IMapTile GetByVillageId(int villageId)
            {
                foreach (var item in Tiles.Values)
                {
                    if (item.SimpleVillage != null)
                    {
                        if (item.SimpleVillage.VillageId == villageId)
                        {
                            return item;
                        }
                    }
                }
                return null;
            }

            public void Remove(int x, int y)
            {
                var key = MapTileDictionary.MakeKey(x, y);
                // Removing a key that is not present does nothing.
                _tiles.Remove(key);
            }

            public void Clear()
            {
                _tiles.Clear();
            }

            public int Count { get { return this._tiles.Count; } }
        }

        public delegate void MapDetailLoadedHandler(int minX, int minY, int maxX, int maxY);
    }
}
