/*
 * Draws the visible part of a tile map from a pool of MapTileView objects. Tiles that come into
 * the shown range are queued as change requests. Update works through that queue within a
 * per-frame budget, giving each tile a view from the pool and painting it from the current
 * MapData. Tiles that leave the range or the viewport are cleared and pushed back onto the pool.
 * Initialize must run first: it loads the materials, builds the CoordinateTransformer that
 * IsVisible and SetCenter convert through, and sets the first viewport. Map events, display-mode
 * changes and center moves only enqueue work, and queued work is painted through ChangeTileAll.
 */
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UnityEngine;
using Range = Solleren.TSS.Models.Range;

    public class MapWholeView : MonoBehaviour {

        #region serialized

        /// <summary>
        /// Width-to-height ratio of the viewport. SetCameraSize multiplies the camera size by it to
        /// get the horizontal extent that IsVisible compares against.
        /// </summary>
        private const float AspectRatio = 3 / 2.0f; 

        [SerializeField]
        private GameObject mapTile;
        [SerializeField]
        private MapControllerBase mapController;
        public const float TileCenterX = 1.0f/2.0f;
        /// <summary>
        /// Fraction of the tile image size that Initialize uses as the half-height of the
        /// coordinate transform.
        /// </summary>
        public const float TileCenterY = 19/64.0f;
        [SerializeField]
        private GameObject miniMapObject;
        private MapData map;
        private MiniMapView miniMap;
        /// <summary>
        /// Looks up the MiniMapView component on first access and caches it, so miniMapObject must
        /// be assigned before the first read.
        /// </summary>
        public MiniMapView MiniMap {
            get {
                if (miniMap == null) {
                    miniMap = miniMapObject.GetComponent<MiniMapView>();
                }
                return miniMap;
            }
        }

        /// <summary>
        /// Viewport extents in view units, where x is y times AspectRatio. It is zero until
        /// SetCameraSize first runs.
        /// </summary>
        private Vector2 _viewport;
        /// <summary>
        /// Example: size 4 gives a viewport of (6, 4). The center does not change, so
        /// UpdateTileVisibility only clears tiles that a smaller viewport drops and queues tiles
        /// that a larger one reveals.
        /// </summary>
        public void SetCameraSize(float size) {
            var old = _viewport;
            _viewport.y = size;
            _viewport.x = size * AspectRatio;
            UpdateTileVisibility(Center, Center, old, _viewport);
        }

        public bool IsVisible(Point p) {
            return IsVisible(p, Center, _viewport);
        }

        /// <summary>
        /// A tile is visible when its offset from the center, converted to view units, lies within
        /// the viewport plus the controller's margins on both axes. Offsets at or below the center
        /// in view space use the footer margin instead of the ordinary Y margin, so the bottom edge
        /// gets its own allowance.
        /// </summary>
        public bool IsVisible(Point p, Point center, Vector2 viewport) {
            float marginX, marginY;
            var mapMargin = mapController.GetMapMargin();
            marginX = mapMargin.X;
            marginY = mapController.GetMapMargin().Y;

            var dx = p.X - center.X;
            var dy = p.Y - center.Y;

            var viewPos = Coordinate.Convert(dx, dy);
            if (viewPos.y <= 0) {
                marginY = mapController.GetFooterHeightMargin(viewport);
            }
            if (Mathf.Abs(viewPos.x) > viewport.x + marginX) {
                return false;
            }
            if (Mathf.Abs(viewPos.y) > viewport.y + marginY) {
                return false;
            }

            return true;
        }



        #endregion serialized

        /// <summary>
        /// Converts between tile offsets and view-space positions. Initialize builds it from the
        /// first tile's image size, so nothing that converts coordinates can run before Initialize.
        /// </summary>
        public CoordinateTransformer Coordinate { get; private set; }

        #region materials

        private Material mapTilesLoading;
        private Material mapTilesOwn;
        private Material mapTilesNatural;
        private Material mapTilesEnemy;
        private Material mapTilesAlliance;
        private Material mapTilesFriend;
        private Material mapTilesAntagonist;

        #endregion materials

        private Point _center;
        private TileDisplayMode _tileDisplayMode;


        /// <summary>
        /// Views currently assigned to a map position, keyed by the text that GetKey builds.
        /// </summary>
        private Dictionary<string, MapTileView> _validTiles = new Dictionary<string, MapTileView>();
        /// <summary>
        /// Pool of cleared views waiting for reuse. Find and InvalidateTile move views between this
        /// stack and _validTiles, so each view sits in exactly one of the two.
        /// </summary>
        private Stack<MapTileView> _invalidTiles = new Stack<MapTileView>();

        /// <summary>
        /// Every view gets the full set of materials and is parented to this object, so the
        /// materials must already be loaded. Initialize loads them before it creates the first
        /// view.
        /// </summary>
        private MapTileView NewTileView() {
            var tile = (GameObject)Instantiate(mapTile);
            var tv = tile.GetComponent<MapTileView>();

            tv.SetMaterial(
                mapTilesLoading,
                mapTilesNatural,
                mapTilesOwn,
                mapTilesEnemy,
                mapTilesAlliance,
                mapTilesFriend,
                mapTilesAntagonist);
            tv.transform.parent = transform;
            tv.Parent = this;

            return tv;
        }

        /// <summary>
        /// The first view is created only to measure imageSize and then stays in the pool for
        /// reuse. Half-width is imageSize/2 and half-height is imageSize*19/64, so an image size of
        /// 128 gives 64 and 38. Coordinate must exist before SetCameraSize, because the visibility
        /// test converts through it.
        /// </summary>
        public void Initialize(float cameraSize) {
            mapTilesLoading = Resources.Load("Map/Materials/MapTilesLoading") as Material;
            mapTilesNatural = Resources.Load("Map/Materials/MapTilesNatural") as Material;
            mapTilesOwn = Resources.Load("Map/Materials/MapTilesOwn") as Material;
            mapTilesEnemy = Resources.Load("Map/Materials/MapTilesEnemy") as Material;
            mapTilesAlliance = Resources.Load("Map/Materials/MapTilesAlliance") as Material;
            mapTilesFriend = Resources.Load("Map/Materials/MapTilesFriend") as Material;
            mapTilesAntagonist = Resources.Load("Map/Materials/MapTilesAntagonist") as Material;

            var firstTile = NewTileView();
            _invalidTiles.Push(firstTile);

            var imageSize = firstTile.imageSize;
            var widthHalf = imageSize * 0.5f;
            var heightHalf = imageSize * TileCenterY;

            Coordinate = new CoordinateTransformer(widthHalf, -heightHalf, widthHalf, heightHalf);
            SetCameraSize(cameraSize);
        }

        private void OnDestroy() {
            mapTilesLoading = null;
            mapTilesOwn = null;
            mapTilesNatural = null;
            mapTilesEnemy = null;
            mapTilesAlliance = null;
            mapTilesFriend = null;
            mapTilesAntagonist = null;
        }

        private void InvalidateInvisible() {
        }

        /// <summary>
        /// The key format must match the comma split and int.Parse in SetBlinkFrame, which recover
        /// points from the keys.
        /// </summary>
        private string GetKey(Point p) {
            return ((short)p.X) + "," + p.Y;
        }

        /// <summary>
        /// Clears the tile's view and returns it to the pool. Positions with no assigned view are
        /// ignored.
        /// </summary>
        private void InvalidateTile(Point p) {
            MapTileView tile;
            var key = GetKey(p);
            if (_validTiles.TryGetValue(key, out tile)) {
                tile.ClearTile();
                _invalidTiles.Push(tile);
                _validTiles.Remove(key);
            }
        }

        /// <summary>
        /// Returns null for positions outside ShownRange. Otherwise it returns the view already
        /// assigned, or assigns one from the pool, creating a new view only when the pool is empty.
        /// A newly assigned view is not painted here; the caller does that.
        /// </summary>
        private MapTileView Find(Point position) {
            if (!ShownRange.Contains(position)) {
                return null;
            }

            var key = GetKey(position);

            MapTileView v;
            if (_validTiles.TryGetValue(key, out v)) {
                return v;
            } else {
                // insert to table, allocate new view if needed
                if (_invalidTiles.Count == 0) {
                    v = NewTileView();
                } else {
                    v = _invalidTiles.Pop();
                }
                _validTiles.Add(key, v);
                return v;
            }
        }

        #region changes

        /// <summary>
        /// One queued repaint request: a tile position and the kind of change that caused it.
        /// </summary>
        struct ChangeInfo {
            readonly Point _pos;
            readonly ChangeType _t;
            public ChangeInfo(Point position, ChangeType type) {
                _pos = position;
                _t = type;
            }

            public Point Position {
                get {
                    return _pos;
                }
            }

            public ChangeType Type {
                get {
                    return _t;
                }
            }
        }

        /// <summary>
        /// The type is only compared for de-duplication. PerformChangeByOne repaints the whole tile
        /// whatever the type.
        /// </summary>
        enum ChangeType {
            All, Outline, Detail, Display, Color,
        }

        /// <summary>
        /// allow same position (a type changed twice)
        /// </summary>
        System.Collections.Generic.Queue<ChangeInfo> _changes = new System.Collections.Generic.Queue<ChangeInfo>();

        private void RequestChange(Point pos, ChangeType t) {
            RequestChange(new ChangeInfo(pos, t));
            
        }

        /// <summary>
        /// Drops the request when an entry with the same position and type is already waiting, so
        /// repeated events for one tile merge. The check scans the whole queue, so its cost grows
        /// with the backlog.
        /// </summary>
        private void RequestChange(ChangeInfo change) {
            foreach (ChangeInfo c in _changes) {
                if (c.Position == change.Position && c.Type == change.Type) {
                    return; // do nothing
                }
            }

            _changes.Enqueue(change);
        }

        /// <summary>
        /// Repaints the tile only if it is visible under the current center and viewport, because
        /// the view may have moved since the request was queued. Returns false only when the queue
        /// was empty.
        /// </summary>
        private bool PerformChangeByOne() {
            if (_changes.Count == 0) {
                return false;
            }

            var change = _changes.Dequeue();

            if (IsVisible(change.Position)) {
                // update using current state.
                ChangeTileAll(change.Position);
            }

            return true;
        }

        /// <summary>
        /// Stops after 500 tiles, when the queue empties, or once about 1/30 s has passed. The time
        /// check comes after each tile, so at least one waiting change is processed per frame.
        /// </summary>
        private void Update() {
            const int ChangeTileLimitPerFrame = 500;
            var startAt = DateTime.Now;
            for (int i = 0; i < ChangeTileLimitPerFrame; i++) {
                var cont = PerformChangeByOne();
                if (cont == false) {
                    break;
                }
                var elapsed = DateTime.Now - startAt;
                if (elapsed > TimeSpan.FromSeconds(1.0 / 30.0)) {
                    break;
                }
            }
        }

        #endregion changes

        #region TSS events handler

        /// <summary>
        /// A null argument leaves the current map and its handlers untouched. RemoveMap detaches
        /// the same three handlers and should run before another map is set.
        /// </summary>
        public void SetMapData(MapData mapData) {
            if (mapData == null) {
                return;
            }
            map = mapData;
            map.MapDetailLoaded += ChangeTileColor;
            map.MapDetailUpdated += ChangeTileDetail;
            map.MapOutlineUpdated += ChangeTileOutline;
        }

        public void RemoveMap() {
            if (map == null) {
                return;
            }
            map.MapDetailLoaded -= ChangeTileColor;
            map.MapDetailUpdated -= ChangeTileDetail;
            map.MapOutlineUpdated -= ChangeTileOutline;
            map = null;
        }

        #endregion TSS events handler

        #region Map Position

        /// <summary>
        /// Converts a view-space position back to a tile point. Assigning Center updates visibility
        /// only when the point actually changes.
        /// </summary>
        public void SetCenter(Vector2 centerInView) {
            Center = Coordinate.ConvertBack(centerInView);
        }

        /// <summary>
        /// The setter keeps the old center so OnCenterMoved can compare the old and new shown
        /// ranges.
        /// </summary>
        public Point Center {
            get { return _center; }
            set {
                if (_center != value) {
                    var old = _center;
                    _center = value;
                    OnCenterMoved(old, value);
                }
            }
        }

        /// <summary>
        /// A square window of WholeViewSize tiles per side. The minimum is the center minus half
        /// the width, and the maximum is the minimum plus the width minus one; both axes use the
        /// same size.
        /// </summary>
        Range GetShownRange(Point center) {
            var width = mapController.MapModel.WholeViewSize;
            var centerX = center.X;
            var minX = centerX - (width / 2);
            var maxX = minX + width - 1;
            var centerY = center.Y;
            var minY = centerY - (width / 2);
            var maxY = minY + width - 1;
            return new Range(minX, minY, maxX, maxY);
        }

        Range ShownRange {
            get {
                return GetShownRange(Center);
            }
        }

        /// <summary>
        /// A move keeps the viewport, so the old and new viewports passed on are the same.
        /// </summary>
        private void OnCenterMoved(Point oldCenter, Point newCenter) {
            UpdateTileVisibility(oldCenter, newCenter, _viewport, _viewport);
        }

        /// <summary>
        /// Works in two passes. Tiles in the old range that fall outside the new range or the new
        /// viewport are cleared and pooled. Tiles in the new range that were outside the old range
        /// or the old viewport are queued for a full repaint. Tiles visible in both states are left
        /// alone, and queued tiles are painted later from Update, which checks visibility again.
        /// </summary>
        private void UpdateTileVisibility(Point oldCenter, Point newCenter, Vector2 oldViewport, Vector2 newViewport) {
            var oldRange = GetShownRange(oldCenter);
            var newRange = GetShownRange(newCenter);
            {
                // check un-painted area (user just moved camera position)
                var range = oldRange;
                for (int i = range.MinX; i <= range.MaxX; i++) {
                    for (int j = range.MinY; j <= range.MaxY; j++) {
                        var p = new Point(i, j);
                        if (!newRange.Contains(p) || !IsVisible(p, newCenter, newViewport)) {
                            InvalidateTile(p);
                        }
                    }
                }
            }
            {
                var range = newRange;
                for (int i = range.MinX; i <= range.MaxX; i++) {
                    for (int j = range.MinY; j <= range.MaxY; j++) {
                        var p = new Point(i, j);
                        if (!oldRange.Contains(p) || !IsVisible(p, oldCenter, oldViewport)) {
                            RequestChange(p, ChangeType.All);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints one tile from the current map data and display mode, and does nothing without a
        /// map or outside ShownRange. Afterwards it shows the alliance destination marker for
        /// loaded tiles with an alliance bookmark. It shows the personal destination marker only on
        /// a WorldMapController with a personal bookmark, then refreshes the blink frame.
        /// </summary>
        void ChangeTileAll(Point p) {
            if (map == null) {
                return;
            }

            var mapSize = mapController.GetMapSize();
            var mapdata = map[p.X, p.Y];
            var v = Find(p);
            if (v == null) {
                return;
            }
            v.SetTile(mapController, p.X, p.Y, mapdata, _tileDisplayMode, mapSize);
            if (mapdata.IsLoaded && mapController.MapModel.HasAllianceBookmark(p)) {
                mapController.allianceDestinationView.SetVisibility(true, p);
            }
            var wmc = mapController as WorldMapController;
            if ((wmc != null) && mapdata.IsLoaded && GameModel.Current.WorldMap.PersonalBookmarks != null && GameModel.Current.WorldMap.HasPersonalBookmark(p)) {
                wmc.personalDestinationView.SetVisibility(true, p);
            }
            _SetBlinkFrame(v, p);
        }



        #endregion Map Position

        #region Handler



        /// <param name="range">All tiles in range are affected</param>
        public void ChangeTileColor(Range range) {
            // Only the part of the event range inside ShownRange is queued. Tiles outside it are
            // painted with current data when they scroll in, through UpdateTileVisibility.
            var validRange = Range.Intersection(ShownRange, range);
            for (int i = validRange.MinX; i <= validRange.MaxX; i++) {
                for (int j = validRange.MinY; j <= validRange.MaxY; j++) {
                    var p = new Point(i, j);
                    RequestChange(p, ChangeType.Color);
                }
            }
        }

        /// <summary>
        /// Switches one shown tile's loading look from whether its map data has loaded.
        /// </summary>
        private void ChangeTileColor(Point position) {
            var data = map[position.X, position.Y];
            var v = Find(position);
            if (v == null) {
                return;
            }
            v.SetLoadingTile(!data.IsLoaded);
        }

        /// <param name="range">All tiles in range are affected</param>
        public void ChangeTileOutline(Range range) {
            var valid = Range.Intersection(ShownRange, range);
            foreach (var p in valid.Points) {
                RequestChange(p, ChangeType.Outline);
            }
        }

        private void ChangeTileOutline(Point position) {
            var v = Find(position);
            if (v == null) {
                return;
            }
        }

        /// <summary>
        /// Queues only positions inside the shown range. Repeated positions in the array merge
        /// through RequestChange.
        /// </summary>
        public void ChangeTileDetail(Point[] positions) {
            Range range = ShownRange;
            foreach (var p in positions) {
                if (range.Contains(p)) {
                    RequestChange(p, ChangeType.Detail);
                }
            }
        }

        private void ChangeTileDetail(Point position) {
            var v = Find(position);
            if (v == null) {
                return;
            }
        }

        /// <summary>
        /// The mode is stored first because queued repaints read _tileDisplayMode when they run,
        /// not when they are queued.
        /// </summary>
        public void SetTileDisplayMode(TileDisplayMode mode) {
            _tileDisplayMode = mode;
            UpdateMapWholeView();
        }

        private void ChangeTileDisplay(Point position) {
            var v = Find(position);
            if (v == null) {
                return;
            }
        }

        /// <summary>
        /// Queues every tile in the shown range, visible or not. Invisible ones are skipped when
        /// they are dequeued.
        /// </summary>
        public void UpdateMapWholeView() {
            var range = ShownRange;
            for (int i = range.MinX; i <= range.MaxX; i++) {
                for (int j = range.MinY; j <= range.MaxY; j++) {
                    var p = new Point(i, j);
                    RequestChange(p, ChangeType.Display);
                }
            }
        }

        /// <summary>
        /// Last tapped position, checked by IsTapTile and passed to the same-alliance test.
        /// </summary>
        Point oldTapPoint = new Point(9999, 9999);

        bool IsTapTile(Point position) {
            return oldTapPoint == position;
        }

        public void SetBlinkFrame(Point position) {
            // set blink flame in all valid tile (reused tile might have stale state)

            oldTapPoint = position;
            // Every assigned view is refreshed, not only the tapped one, because tiles in the
            // tapped tile's alliance blink too.
            foreach (var view in _validTiles) {
                var xy = view.Key.Split(new char[] {','});
                // x,y
                int x = int.Parse(xy[0]);
                int y = int.Parse(xy[1]);
                _SetBlinkFrame(view.Value, new Point(x, y));
            }
            
        }

        /// <summary>
        /// Refreshes a single tile. If the tile is shown but has no view yet, Find assigns one from
        /// the pool.
        /// </summary>
        public void SetBlinkFrameTo(Point position) {
            MapTileView v = Find(position);
            if (v != null) {
                _SetBlinkFrame(v, position);
            }
        }
        
        /// <summary>
        /// A tile blinks when it is the tapped tile, shares an alliance with the tapped tile, or
        /// has an alliance bookmark or, on a WorldMapController, a personal bookmark. The tapped
        /// tile itself never counts as sameAlliance. Tiles without detail count as Npc, and the
        /// protection flag is set only when detail has a ProtectEndDate. map must be set, because
        /// detail is read without a null check.
        /// </summary>
        private void _SetBlinkFrame(MapTileView view, Point p) {
            var detail = map[p.X, p.Y];
            bool allianceBookmark = mapController.MapModel.HasAllianceBookmark(p);
            bool personalBookmark = false;
            var wmc = mapController as WorldMapController;
            if ((wmc != null) && GameModel.Current.WorldMap.PersonalBookmarks != null) {
                personalBookmark = GameModel.Current.WorldMap.HasPersonalBookmark(p);
            }
            bool sameAlliance = !IsTapTile(p) && mapController.MapModel.IsTapTilesSameAlliance(oldTapPoint, p);
            var blink = IsTapTile(p) || sameAlliance || allianceBookmark || personalBookmark;
            AllianceRelation relation =  detail.Detail == null ? AllianceRelation.Npc:  detail.Detail.RelationType.Value;
            bool inTheConquestPermissionTime = detail.Detail != null && detail.Detail.ProtectEndDate != null;

            view.SetBlinkFrame(blink, sameAlliance, relation, inTheConquestPermissionTime, allianceBookmark);
        }

        #endregion Handler



    }
