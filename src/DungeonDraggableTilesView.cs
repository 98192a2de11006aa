/*
 * Draws a dungeon floor as a diamond-shaped grid of draggable area tiles and keeps it in step with
 * a DungeonFloorModel, filling the base class's hooks for allocating, initializing, finding and
 * culling tiles. Initialize subscribes to the model's events, builds PointToLocal from the tile
 * size, sizes the scroll area and background from the floor diagonals, scales the camera, and then
 * places the selection marker and centres the camera on it. PointToLocal and floorDiagonals must
 * be set before any position, clamp or scale calculation, so that order matters. Afterwards, model
 * events drive partial refreshes: route edits reinitialize only the affected enabled tiles, area
 * updates rebuild every enabled tile, and scale changes resize the camera and the content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Rx.Extensions;
using UnityEngine;
using Range = Solleren.TSS.Models.Range;
using Position = Solleren.TSS.RPC.Position;

internal class DungeonDraggableTilesView : DraggableTilesView<DungeonAreaTileView> {
	private const int TileDepthOffset = +1;
	private const int TileBackgroundItemDepthOffset = 10;
	/// <summary>
	/// Depth step between neighbouring diagonals (x - y). Background items sit 10 below a tile's
	/// foreground depth and the marker 5 below, so all three fit inside one step of 20.
	/// </summary>
	private const int TileForegroundItemDepthMargin = 20;
	private const int AreaSelectionMarkerDepthOffset = +15;

	private const float TileWidthRatio = (1f / 1);
	/// <summary>
	/// The tile footprint uses the prefab's full width but only 28.5/48 of its height, so tiles
	/// overlap vertically in the diamond layout.
	/// </summary>
	private const float TileHeightRatio = (28.5f / 48);

	[SerializeField]
	private UIWidget tilePrefab;
	[SerializeField]
	private BoxCollider scrollArea;
	[SerializeField]
	private UITexture background;
	[SerializeField]
	private DungeonMarkerDiamond areaSelectionMarker;
	[SerializeField]
	private AreaItemPooler itemPool;

	private DungeonFloorModel _model;
	/// <summary>
	/// Handlers are attached only when a different model is assigned, so assigning the same
	/// instance again does not subscribe twice; each subscription is paired with a disposable that
	/// removes it.
	/// </summary>
	private DungeonFloorModel Model {
		get {
			return _model;
		}
		set {
			if (_model != value) {
				value.PositionSelected														+= OnAreaSelected;
				AddDisposable(value, x => x.PositionSelected 								-= OnAreaSelected);
				value.RouteModifying														+= OnRouteModifying;
				AddDisposable(value, x => x.RouteModifying 									-= OnRouteModifying);
				value.RouteModified															+= OnRouteModified;
				AddDisposable(value, x => x.RouteModified 									-= OnRouteModified);
				value.FloorScaled															+= OnFloorScaled;
				AddDisposable(value, x => x.FloorScaled 									-= OnFloorScaled);
				value.AreasUpdated															+= OnAreasUpdated;
				AddDisposable(value, x => x.AreasUpdated 									-= OnAreasUpdated);
			}
			_model = value;
		}
	}
	private IAreaDungeonAction actionInterface;

	private float TileWidth {
		get {
			return tilePrefab.width * TileWidthRatio;
		}
	}

	private float TileHeight {
		get {
			return tilePrefab.height * TileHeightRatio;
		}
	}

	private Vector2 TileSize {
		get {
			return new Vector2(TileWidth, TileHeight);
		}
	}

	/// <summary>
	/// Shifts the footprint centre down inside the prefab rect: a 48-high prefab gives TileHeight
	/// 28.5, a difference of -19.5 and an offset of (0, -9.75). IsVisible adds this offset and
	/// GetTilePoint removes it, so culling and hit testing agree.
	/// </summary>
	private Vector2 TileCenterOffset {
		get {
			var heightDiffByRatio = TileHeight - tilePrefab.height;
			var offsetY = heightDiffByRatio / 2;
			return new Vector2(0, offsetY);
		}
	}

	private Utility.Tuple<Vector2, Vector2> floorDiagonals;

	private Action<Point> onFloorClicked;

	Position[] prevRoute;

	/// <summary>
	/// Built from half the tile width and height, so adjacent grid points are half a tile apart on
	/// each axis. The result serves both placement (Convert) and hit testing (ConvertBack).
	/// </summary>
	private CoordinateTransformer CreateTransformer(float tileWidth, float tileHeight) {
		var halfWidth = tileWidth / 2;
		var halfHeight = tileHeight / 2;
		return new CoordinateTransformer(halfWidth, -halfHeight, halfWidth, halfHeight);
	}

	/// <summary>
	/// Stays null until Initialize runs, and every tile position conversion goes through it.
	/// </summary>
	CoordinateTransformer PointToLocal;

	private void Awake() {
		base.Awake();
		tilesCamera.Moved					+= OnCameraMoved;
		AddDisposable(tilesCamera, 			x => x.Moved -= OnCameraMoved);
		var floorClickListener = UIEventListener.Get(tilesParent.gameObject);
		floorClickListener.onClick			+= OnFloorClicked;
		AddDisposable(floorClickListener, 	x => x.onClick -= OnFloorClicked);
	}

	/// <summary>
	/// Writes back the clamped position, so the camera can never be dragged outside the floor.
	/// </summary>
	private void OnCameraMoved(Vector3 delta) {
		var cameraTransform = tilesCamera.transform;
		cameraTransform.localPosition = GetRevisedCameraLocalPos(cameraTransform.localPosition, delta);
	}

	private Vector3 GetRevisedCameraLocalPos(Vector3 currentCameraPos, Vector3 delta) {
		// The camera moves opposite to the drag delta, and the result is clamped to the
		// parallelogram spanned by floorDiagonals. AdjustContentsSize must therefore have run
		// first. The z value is kept unchanged.
		var nextCameraPos = currentCameraPos - delta;
		var revisedCameraPos = Utility.ConstraintsToParallelogramMap(floorDiagonals.First, floorDiagonals.Second,
			nextCameraPos, currentCameraPos);
		return new Vector3(revisedCameraPos.x, revisedCameraPos.y, currentCameraPos.z);
	}

	public void Initialize(DungeonFloorModel model, IAreaDungeonAction actionInterface,
		Action<Point> onFloorClicked) {
		Model = model;
		this.actionInterface = actionInterface;
		this.onFloorClicked = onFloorClicked;

		// Must precede the base Initialize and AdjustContentsSize, because both place tiles or
		// measure the floor through PointToLocal.
		PointToLocal = CreateTransformer(TileWidth, TileHeight);

		// The destroy callback returns each tile's pooled item when the base class destroys the
		// tile.
		Initialize(model.AreasRange, OnAreaTileDestroyed);
		AdjustContentsSize(model.AreasRange);
		ScaleCameraSize(model.NormalizedFloorScale);
		var initSelectedPos = model.SelectedPosition;
		var initSelectedX = initSelectedPos.X;
		var initSelectedY = initSelectedPos.Y;
		var markerDepth = GetMarkerDepth(initSelectedX, initSelectedY);
		areaSelectionMarker.Initialize(markerDepth);
		// Placed without a tween, and ForceSetCameraToArea then centres the view on the same tile.
		UpdateSelectedAreaImmediate(initSelectedX, initSelectedY);
		ForceSetCameraToArea(initSelectedX, initSelectedY);
	}

	private void OnAreaTileDestroyed(DungeonAreaTileView tile) {
		tile.DeallocatePooledItem();
	}

	private void AdjustContentsSize(Range areasRange) {
		floorDiagonals = GetFloorDiagonals(areasRange.MinX, areasRange.MaxX, areasRange.MinY, areasRange.MaxY);
		var floorSize = GetFloorSize(floorDiagonals);
		// Floor extent plus viewSize, so each edge of the floor can still be scrolled to the
		// middle of the view.
		scrollArea.size = GetScrollAreaSize(floorSize);
		// Use background texture as the container of scroll area.
		var scrollAreaSize = (Vector2)scrollArea.size;
		var scrollAreaHalfSize = scrollAreaSize / 2;
		background.SetRect(-scrollAreaHalfSize.x, -scrollAreaHalfSize.y, scrollAreaSize.x, scrollAreaSize.y);
		var backgroundTex = background.mainTexture;
		// The texture repeats at its own pixel size, starting from the rect's left and bottom
		// edges. For example, a scroll width of 1000 with a 256-wide texture gives a u minimum of
		// (-500 % 256) / 256 = -244 / 256 ≈ -0.953 (C# % keeps the sign) and a u span of 1000 /
		// 256 ≈ 3.906.
		var uvRectMinX = ((-scrollAreaHalfSize.x) % backgroundTex.width) / backgroundTex.width;
		var uvRectMinY = ((-scrollAreaHalfSize.y) % backgroundTex.height) / backgroundTex.height;
		background.uvRect = new Rect(uvRectMinX, uvRectMinY,
			scrollAreaSize.x / backgroundTex.width, scrollAreaSize.y / backgroundTex.height);
	}

	/// <summary>
	/// Returns the two corner-to-corner vectors, (min,min) to (max,max) and (min,max) to (max,min),
	/// measured between tile positions rather than outer tile edges.
	/// </summary>
	private Utility.Tuple<Vector2, Vector2> GetFloorDiagonals(int minX, int maxX, int minY, int maxY) {
		var firstDiagonalStart = (Vector2)GetTileLocalPosition(minX, minY);
		var firstDiagonalEnd = (Vector2)GetTileLocalPosition(maxX, maxY);
		var firstDiagonal = firstDiagonalStart - firstDiagonalEnd;
		var secondDiagonalStart = (Vector2)GetTileLocalPosition(minX, maxY);
		var secondDiagonalEnd = (Vector2)GetTileLocalPosition(maxX, minY);
		var secondDiagonal = secondDiagonalStart - secondDiagonalEnd;
		return Utility.MakeTuple(firstDiagonal, secondDiagonal);
	}

	/// <summary>
	/// The bounding width and height are the largest absolute x and y components across the two
	/// diagonals.
	/// </summary>
	private Vector2 GetFloorSize(Utility.Tuple<Vector2, Vector2> diagonals) {
		Vector2 first;
		Vector2 second;
		Utility.UnpackTo(diagonals, out first, out second);
		var firstAxisSize = first.Abs();
		var secondAxisSize = second.Abs();
		var floorWidth = Math.Max(firstAxisSize.x, secondAxisSize.x);
		var floorHeight = Math.Max(firstAxisSize.y, secondAxisSize.y);
		var floorSize2D = new Vector2(floorWidth, floorHeight);
		return floorSize2D;
	}

	private Vector3 GetScrollAreaSize(Vector2 floorSize) {
		return floorSize + viewSize;
	}

	/// <summary>
	/// The marker sits 5 below its tile's foreground items and 5 above the background items.
	/// </summary>
	private int GetMarkerDepth(int x, int y) {
		var areaDepth = GetTileForegroundItemDepth(x, y);
		var markerDepthOffset = 5;
		return areaDepth - markerDepthOffset;
	}

	/// <summary>
	/// UpdateTiles runs right after the jump, so tiles around the new position are enabled
	/// immediately instead of waiting for a drag.
	/// </summary>
	private void ForceSetCameraToArea(int x, int y) {
		SetCameraToArea(x, y);
		tilesCamera.Restart();
		UpdateTiles();
	}

	private void SetCameraToArea(int x, int y) {
		tilesCamera.transform.localPosition = GetTileLocalPosition(x, y);
	}

	private void OnFloorClicked(GameObject obj) {
		// The last NGUI hit position is converted into tile-grid local space. The resulting point
		// may lie outside the floor; it is passed to the callback regardless.
		var touchPosition = tilesParent.transform.InverseTransformPoint(UICamera.lastWorldPosition);
		var clickedTileIndex = GetTilePoint(touchPosition);
		if (onFloorClicked != null)
			onFloorClicked(clickedTileIndex);
	}

	private void OnAreaSelected(Position selectedCoord) {
		UpdateSelectedArea(selectedCoord.X, selectedCoord.Y);
	}

	private void UpdateSelectedArea(int x, int y) {
		EaseMarkerToArea(x, y);
		SetupMarkerStyles(x, y);
	}

	private void UpdateSelectedAreaImmediate(int x, int y) {
		SetMarkerToArea(x, y);
		SetupMarkerStyles(x, y);
	}

	/// <summary>
	/// Depth is recomputed because it depends on the selected tile's diagonal. The style is Enabled
	/// only where Model.IsHuntable holds.
	/// </summary>
	private void SetupMarkerStyles(int x, int y) {
		areaSelectionMarker.CurrentStyle = GetMerkerStyle(x, y);
		var markerDepth = GetMarkerDepth(x, y);
		areaSelectionMarker.AdjustDepth(markerDepth);
	}

	private DungeonMarkerDiamond.Style GetMerkerStyle(int x, int y) {
		return Model.IsHuntable(x, y) ? DungeonMarkerDiamond.Style.Enabled : DungeonMarkerDiamond.Style.Disabled;
	}

	private void EaseMarkerToArea(int x, int y) {
		var moveAnimation = areaSelectionMarker.GetComponent<TweenPosition>();
		var markerTransform = areaSelectionMarker.transform;
		// The tween starts from wherever the marker currently is, so a new selection during a
		// running ease continues smoothly. ResetToBeginning restarts the tween with the new from
		// and to values.
		moveAnimation.from = markerTransform.localPosition;
		var toPosition = GetAreaPosition(x, y);
		var toLocalPosition = markerTransform.parent.InverseTransformPoint(toPosition);
		moveAnimation.to = toLocalPosition;
		moveAnimation.ResetToBeginning();
		moveAnimation.PlayForward();
	}

	private void SetMarkerToArea(int x, int y) {
		// Stopping the tween keeps a running ease from overwriting the position set directly
		// below.
		areaSelectionMarker.GetComponent<TweenPosition>().enabled = false;
		var markerTransform = areaSelectionMarker.transform;
		markerTransform.position = GetAreaPosition(x, y);
	}

	private Vector3 GetAreaPosition(int x, int y) {
		var localPosition = GetTileLocalPosition(x, y);
		return tilesParent.transform.TransformPoint(localPosition.x, localPosition.y, 0);
	}

	private void OnRouteModifying(IEnumerable<Position> route) {
		// Copied into an array so OnRouteModified can still see the route as it was before the
		// edit.
		prevRoute = route.ToArray();
	}

	private void OnRouteModified(IEnumerable<Position> route) {
		// Tiles on the new route and on the old route both need restyling, because tiles dropped
		// from the route must lose their Routed state. Duplicates are removed, and the join keeps
		// only tiles currently enabled; other tiles get their style when they are next
		// initialized.
		var modifiedCoords = route.Select(p => new Point(p.X, p.Y)).Concat(prevRoute.Select(p => new Point(p.X, p.Y))).Distinct();
		var modifiedTiles = modifiedCoords.InnerJoin(enabledTiles, p => p, t => t.Coord, (_, t) => t);
		foreach (var tile in modifiedTiles) {
			UpdateTile(tile);
		}
	}

	private void OnFloorScaled(float normalizedScale) {
		ScaleCameraSize(normalizedScale);
	}

	private void ScaleCameraSize(float normalizedScale) {
		var cam = tilesCamera.GetComponent<Camera>();
		// The content is resized after the camera because the scroll area depends on the view
		// size.
		cam.orthographicSize = GetScaledCameraOrthographicSize(cam, normalizedScale);
		UpdateTiles();
		AdjustContentsSize(Model.AreasRange);
	}

	/// <summary>
	/// Maps normalizedScale 1 to size 1 and 0 to the floor/screen height ratio, with that ratio
	/// never below 1.5. For example, a floor 900 high on a 600-high view at size 1 gives max(1.5,
	/// 1.5) = 1.5, and normalizedScale 0.5 then gives 1 + 0.5 × 0.5 = 1.25.
	/// </summary>
	private float GetScaledCameraOrthographicSize(Camera cam, float normalizedScale) {
		var floorHeight = GetFloorSize(floorDiagonals).y;
		var screenHeight = GetCameraLocalSize(cam).y;
		var halfScreenHeight = screenHeight / cam.orthographicSize;
		var expectedSizeMaxRate = Math.Max(floorHeight / halfScreenHeight, 1.5f);
		var expectedSizeChange = expectedSizeMaxRate - 1;
		var normalizedOffset = 1 - normalizedScale;
		return 1 + (expectedSizeChange * normalizedOffset);
	}

	private void OnAreasUpdated(IEnumerable<DungeonArea> _) {
		// Any area may have changed, so all enabled tiles are rebuilt. The marker style is
		// refreshed because the selected area's huntable state may differ.
		DestroyEnabledTiles();
		UpdateTiles();
		var selectedPos = Model.SelectedPosition;
		SetupMarkerStyles(selectedPos.X, selectedPos.Y);
	}

	protected override DungeonAreaTileView AllocateTile() {
		var newTile = NGUITools.AddChild(null, tilePrefab.cachedGameObject)
			.Try(child => child.GetComponent<DungeonAreaTileView>());
		return newTile;
	}

	protected override void InitializeTile(DungeonAreaTileView tile, int x, int y) {
		tile.transform.localPosition = GetTileLocalPosition(x, y);
		var areaData = Model.AreaOf(x, y);
		var areaStyle = GetTileStyleOption(areaData, x, y);
		var baseDepth = GetTileBaseDepth();
		var foregroundItemDepth = GetTileForegroundItemDepth(x, y);
		var backgroundItemDepth = GetTileBackgroundItemDepth(foregroundItemDepth);
		// All depths are derived from the coordinate, so reinitializing a tile also restores its
		// draw order.
		tile.Initialize(areaData, actionInterface, itemPool, areaStyle, baseDepth, backgroundItemDepth, foregroundItemDepth);
	}

	private DungeonAreaTileView.StyleOption GetTileStyleOption(DungeonArea areaData, int x, int y) {
		var areaOutline = Model.GetOutline(areaData.OutlineId);
		var isGoalArea = Model.IsGoalArea(x, y);
		var isHuntingArea = Model.IsHunting(areaData.AreaId);
		var isRouteTail = Model.RouteTail.Any(p => p.X == x && p.Y == y);
		return new DungeonAreaTileView.StyleOption {
			tileImageId = areaOutline.TileImageId,
				isGoalArea = isGoalArea,
				status = GetTileHuntState(isHuntingArea, isRouteTail)
		};
	}

	private DungeonAreaTileView.StyleOption.HuntState GetTileHuntState(bool isHuntingArea, bool isRouteTail) {
		// A hunting area shows Hunting even when it is also on the route tail.
		if (isHuntingArea) {
			return DungeonAreaTileView.StyleOption.HuntState.Hunting;
		} else if (isRouteTail) {
			return DungeonAreaTileView.StyleOption.HuntState.Routed;
		} else {
			return DungeonAreaTileView.StyleOption.HuntState.None;
		}
	}

	private void UpdateTile(DungeonAreaTileView tile) {
		// Releases the current pooled item first, so reinitializing does not leave a second item
		// allocated.
		tile.DeallocatePooledItem();
		InitializeTile(tile, tile.Coord.X, tile.Coord.Y);
	}

	private Vector3 GetTileLocalPosition(int x, int y) {
		return PointToLocal.Convert(x, y);
	}

	private int GetTileBaseDepth() {
		var areaDepthOffset = TileDepthOffset;
		return background.depth + areaDepthOffset;
	}

	private int GetTileForegroundItemDepth(int x, int y) {
		// Higher x - y draws on top. Subtracting MinX - MaxY makes the lowest diagonal 0: with
		// MinX 0 and MaxY 5, tile (0,5) gets base + 20 and tile (3,1) gets base + (2 + 5 + 1) × 20
		// = base + 160.
		var val = x - y;
		var areasRange = Model.AreasRange;
		var dirMargin = areasRange.MinX - areasRange.MaxY;
		var calibratedVal = val - dirMargin;
		var addedMargin = (calibratedVal + 1) * TileForegroundItemDepthMargin;
		return GetTileBaseDepth() + addedMargin;
	}

	private int GetTileBackgroundItemDepth(int foregroundDepth) {
		var offset = -TileBackgroundItemDepthOffset;
		return foregroundDepth + offset;
	}

	protected override bool ExistsTile(Point tilePoint) {
		// A null area marks a hole in the floor, where no tile is created.
		return Model.AreaOf(tilePoint.X, tilePoint.Y) != null;
	}

	protected override DungeonAreaTileView FindTile(Point tilePoint) {
		return enabledTiles.Find(tile => tile.Coord == tilePoint);
	}

	/// <summary>
	/// The grid is rotated relative to the screen, so all four corners of the widened rect are
	/// mapped back to grid points and their bounding range is taken.
	/// </summary>
	protected override Range GetVisibleRange(Rect localArea) {
		var marginExtended = ExtendMargin(localArea);
		var tlPos = marginExtended.min;
		var brPos = marginExtended.max;
		var trPos = new Vector2(marginExtended.xMin, marginExtended.yMax);
		var blPos = new Vector2(marginExtended.xMax, marginExtended.yMin);
		Point[] tilePoints = {
			GetTilePoint(tlPos), GetTilePoint(brPos), GetTilePoint(trPos), GetTilePoint(blPos)
		};
		return GetCircumscribedRange(tilePoints);
	}

	private Rect ExtendMargin(Rect area) {
		// Widens the rect by half a tile on each side, so tiles whose centre lies just outside it
		// still count. Rect is a struct, so the caller's value is unchanged.
		var tileWidth = TileWidth;
		var tileHeight = TileHeight;
		var halfTileWidth = tileWidth / 2;
		var halfTileHeight = tileHeight / 2;
		area.xMin -= halfTileWidth;
		area.xMax += halfTileWidth;
		area.yMin -= halfTileHeight;
		area.yMax += halfTileHeight;
		return area;
	}

	private Range GetCircumscribedRange(IEnumerable<Point> points) {
		var minX = points.Min(p => p.X);
		var maxX = points.Max(p => p.X);
		var minY = points.Min(p => p.Y);
		var maxY = points.Max(p => p.Y);
		return new Range(minX, minY, maxX, maxY);
	}

	protected override bool IsVisible(DungeonAreaTileView tile, Rect localArea) {
		var bounds = ExtendMargin(localArea);
		var tileSize = TileSize;
		var tileCenter = (Vector2)tile.transform.localPosition + TileCenterOffset;
		var tileTopLeft = tileCenter - (tileSize / 2);
		var tileRect = new Rect(tileTopLeft.x, tileTopLeft.y, tileSize.x, tileSize.y);
		return bounds.Overlaps(tileRect);
	}

	/// <summary>
	/// Inverse of GetTileLocalPosition applied to the footprint centre; the offset is removed
	/// before converting back.
	/// </summary>
	private Point GetTilePoint(Vector2 pos) {
		return PointToLocal.ConvertBack(pos - TileCenterOffset);
	}
}
