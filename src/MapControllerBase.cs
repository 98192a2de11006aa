using System;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

/// <summary>
/// Common part of the world map and war map controllers: keeps the map model, card model and
/// villages, follows the camera with the tile view, fetches the tiles around the centre at an
/// interval, and moves the camera to a tile.
/// </summary>
public abstract class MapControllerBase : EventDrivenBehavior
{
	/// <summary>
	/// Frames between two checks of whether the tiles around the centre must be fetched.
	/// </summary>
	private const int MapRequestInterval = 30;

	/// <summary>
	/// Screen pixels a press may move before its release and still count as a tap on a tile (a longer
	/// move is a drag).
	/// </summary>
	private const float TapMoveLimit = 10f;

	[SerializeField]
	protected MapWholeView map;

	[SerializeField]
	public AllianceDestinationView allianceDestinationView;

	/// <summary>
	/// Orthographic size of the map camera given to the tile view.
	/// </summary>
	[SerializeField]
	protected float cameraSize = 120f;

	/// <summary>
	/// Runs RequestMap every MapRequestInterval frames; ResetJustBeforeInterval makes the next frame
	/// fetch at once.
	/// </summary>
	protected internal IntervalUpdater _apiCaller;

	/// <summary>
	/// The display mode chosen with the tile label button, applied again by InvokeCacheDisplayMode.
	/// </summary>
	private TileDisplayMode cachedDisplayMode = TileDisplayMode.SHOW_VILLAGE_NAME;

	/// <summary>
	/// Centre of the last fetch; null until the first one.
	/// </summary>
	private Point? lastRequestedCenter;

	/// <summary>
	/// Screen point where the finger went down on the map; null while none is down.
	/// </summary>
	private Vector3? pressPosition;

	/// <summary>
	/// Camera position when the finger went down; a drag moves the camera from there.
	/// </summary>
	private Vector3 pressCameraPosition;

	public MapModelBase MapModel { get; private set; }

	public CardModelBase CardModel { get; private set; }

	public VillageSet Villages { get; private set; }

	public MapWholeView WholeView
	{
		get { return map; }
	}

	public CoordinateTransformer Coordinate
	{
		get { return map.Coordinate; }
	}

	protected virtual void Initialize(MapModelBase model, CardModelBase cardModel, VillageSet villages)
	{
		MapModel = model;
		CardModel = cardModel;
		Villages = villages;

		map.Initialize(cameraSize);
		_apiCaller = new IntervalUpdater(RequestMap, MapRequestInterval);
		SetCameraPosition(model.CurrentTilePoint);
		// A link to a tile of the map (open_map) asked for that tile to be marked.
		if (model.IsTileFocus)
		{
			model.IsTileFocus = false;
			map.SetBlinkFrame(model.CurrentTilePoint);
		}
		// The first fetch is made at once: the world map model builds its map data on it.
		RequestMap();
		map.SetMapData(model.MapData);
		AddDisposable(() => map.RemoveMap());

		model.GetMapCompleted += OnGetMapCompleted;
		AddDisposable(model, x => x.GetMapCompleted -= OnGetMapCompleted);

		if (allianceDestinationView != null)
		{
			allianceDestinationView.Initialize(this);
			model.OnAllianceBookmarksUpdated += UpdateAllianceDestination;
			AddDisposable(model, x => x.OnAllianceBookmarksUpdated -= UpdateAllianceDestination);
			UpdateAllianceDestination();
		}

		RegisterMapController();

		map.SetTileDisplayMode(cachedDisplayMode);
	}

	/// <summary>
	/// Hands this controller to the side panel of the scene, which sets up the village list, the
	/// coordinate search and the mini map with it.
	/// </summary>
	protected virtual void RegisterMapController()
	{
		var sidePanel = FindObjectOfType<MapSidePanelController>();
		if (sidePanel != null)
		{
			sidePanel.Initialize(this, MapModel);
		}
		var warMapController = this as WarMapController;
		var warSidePanel = FindObjectOfType<WarSidePanelController>();
		if (warMapController != null && warSidePanel != null)
		{
			warSidePanel.Initialize(warMapController);
		}
	}

	/// <summary>
	/// The world map and war map controllers hide this with a Start of their own, which initializes
	/// the map with their models.
	/// </summary>
	protected void Start()
	{
	}

	protected virtual void Update()
	{
		if (MapModel == null)
		{
			return;
		}
		// The tile view follows the camera, which the player may have dragged.
		var cam = Camera.main;
		if (cam != null)
		{
			CheckTileTap(cam);
			map.SetCenter(cam.transform.position);
		}
		_apiCaller.Run();
	}

	/// <summary>
	/// A press released close to where it went down is a tap on the tile under it (while the tiles
	/// are shown): the tile blinks and its outline opens beside the tapped point. A press moved further
	/// drags the map: the camera moves against the finger, the tile view follows it, and the tile at
	/// the centre where the finger lifts becomes the current tile, around which the tiles are fetched.
	/// </summary>
	private void CheckTileTap(Camera cam)
	{
		// A press on a control (a panel's button, the mini map's pin), or while the tiles are hidden (the chat
		// is open), is the UI's, not the map's.
		if (Input.GetMouseButtonDown(0) && !UIManager.instance.DidAnyPointerHitUI() && map.gameObject.activeInHierarchy)
		{
			pressPosition = Input.mousePosition;
			pressCameraPosition = cam.transform.position;
		}
		if (!pressPosition.HasValue)
		{
			return;
		}
		var screenPoint = Input.mousePosition;
		var moved = (screenPoint - pressPosition.Value).magnitude;
		var isDrag = moved > TapMoveLimit;
		if (isDrag && map.gameObject.activeInHierarchy)
		{
			var fingerMove = cam.ScreenToWorldPoint(screenPoint) - cam.ScreenToWorldPoint(pressPosition.Value);
			cam.transform.position = pressCameraPosition - new Vector3(fingerMove.x, fingerMove.y, 0f);
		}
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		pressPosition = null;
		if (!map.gameObject.activeInHierarchy)
		{
			return;
		}
		if (isDrag)
		{
			MapModel.CurrentTilePoint = Coordinate.ConvertBack(cam.transform.position.x, cam.transform.position.y);
			return;
		}
		var worldPoint = cam.ScreenToWorldPoint(screenPoint);
		var tilePoint = Coordinate.ConvertBack(worldPoint.x, worldPoint.y);
		map.SetBlinkFrame(tilePoint);
		OpenTileOutlineView(cam.ScreenToViewportPoint(screenPoint), tilePoint);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		MapModel = null;
		CardModel = null;
		Villages = null;
	}

	/// <summary>
	/// Fetches the tiles around the centre when it moved since the last fetch or the model asks for
	/// an update.
	/// </summary>
	private void RequestMap()
	{
		var center = map.Center;
		if (lastRequestedCenter.HasValue && lastRequestedCenter.Value == center && !MapModel.RequiresMapUpdate)
		{
			return;
		}
		lastRequestedCenter = center;
		MapModel.RequiresMapUpdate = false;
		MapModel.GetMap(center.X, center.Y, MapModel.WholeViewSize, false);
	}

	private void OnGetMapCompleted(bool isSuccess)
	{
		GetMapCompleted(isSuccess, lastRequestedCenter ?? MapModel.CurrentTilePoint);
		// A tile's outline was asked for (WorldMapController.ShowMap, from another scene or within the map): open it once the tiles are in.
		if (isSuccess && MapModel.IsOutlineViewShow)
		{
			MapModel.IsOutlineViewShow = false;
			map.SetBlinkFrame(MapModel.CurrentTilePoint);
			OpenTileOutlineView(Vector3.zero, MapModel.CurrentTilePoint);
		}
	}

	/// <summary>
	/// Called when a fetch of the tiles around p ends.
	/// </summary>
	protected virtual void GetMapCompleted(bool isSuccess, Point p)
	{
	}

	private void UpdateAllianceDestination()
	{
		allianceDestinationView.ShowAllowDestination(MapModel.AllianceBookmarks);
	}

	public int GetMapSize()
	{
		return MapModel.GetMapSize();
	}

	/// <summary>
	/// Puts the camera, and so the tile view's centre, on the tile p.
	/// </summary>
	public void SetCameraPosition(Point p)
	{
		var pos = Coordinate.Convert(p);
		var cam = Camera.main;
		if (cam != null)
		{
			var z = cam.transform.position.z;
			cam.transform.position = new Vector3(pos.x, pos.y, z);
		}
		map.Center = p;
	}

	/// <summary>
	/// Makes p the current tile, moves the camera there and fetches its surroundings at once.
	/// </summary>
	public void MoveToPosition(Point p)
	{
		MapModel.CurrentTilePoint = p;
		SetCameraPosition(p);
		map.SetBlinkFrame(p);
		_apiCaller.ResetJustBeforeInterval();
	}

	/// <summary>
	/// Moves to the tile and fetches the tiles around it; its outline view opens once they are in.
	/// </summary>
	public void ShowOutlineView(Point pos)
	{
		SetCameraPosition(pos);
		map.SetBlinkFrame(pos);
		MapModel.IsOutlineViewShow = true;
		MapModel.RequiresMapUpdate = true;
	}

	public void DeleteBookmark(BookmarkMap bookmark)
	{
		MapModel.DeleteBookmark(bookmark).OnComplete(t =>
		{
			if (t.Error == null && map != null)
			{
				map.UpdateMapWholeView();
			}
		});
	}

	/// <summary>
	/// The tile label button: each tap shows the next kind of label on the tiles.
	/// </summary>
	public void OnTileLabelButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		var modes = (TileDisplayMode[])Enum.GetValues(typeof(TileDisplayMode));
		var next = (Array.IndexOf(modes, cachedDisplayMode) + 1) % modes.Length;
		cachedDisplayMode = modes[next];
		InvokeCacheDisplayMode();
	}

	/// <summary>
	/// Applies the display mode last chosen with the tile label button again.
	/// </summary>
	public void InvokeCacheDisplayMode()
	{
		map.SetTileDisplayMode(cachedDisplayMode);
	}

	protected abstract void OpenTileOutlineView(Vector3 viewportPoint, Point tilePoint);

	public abstract void OpenTileDetailView(Point pos);

	public abstract void RefreshTileDetailView();

	public abstract Point GetMapMargin();

	public abstract float GetFooterHeightMargin(Vector2 viewport);
}
