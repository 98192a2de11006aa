using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Range = Solleren.TSS.Models.Range;

/// <summary>
/// A floor of tiles seen through a draggable camera: only the tiles within the camera's view are
/// kept, created when they come into view and destroyed when they leave it. Subclasses place the
/// tiles and tell which exist and which are visible.
/// </summary>
/// <typeparam name="T">The tile view.</typeparam>
internal abstract class DraggableTilesView<T> : EventDrivenBehavior where T : Component
{
	[SerializeField]
	protected CommonDraggableCamera tilesCamera;

	[SerializeField]
	protected Transform tilesParent;

	/// <summary>
	/// The camera's view in the tiles' local units, updated by UpdateTiles.
	/// </summary>
	protected Vector2 viewSize;

	/// <summary>
	/// The tiles now alive.
	/// </summary>
	protected List<T> enabledTiles = new List<T>();

	private Range tilesRange;
	private Action<T> onTileDestroyed;
	private bool initialized;
	private Vector3 lastCameraLocalPos;

	protected void Awake()
	{
		AddDisposable(() => DestroyEnabledTiles());
	}

	/// <summary>
	/// Sets the range of tile coordinates that can exist and what to do with a tile before it is
	/// destroyed.
	/// </summary>
	protected void Initialize(Range range, Action<T> onTileDestroyed)
	{
		tilesRange = range;
		this.onTileDestroyed = onTileDestroyed;
		initialized = true;
	}

	protected virtual void LateUpdate()
	{
		if (!initialized)
		{
			return;
		}
		// Dragging moves the camera; the tiles follow it the frame it moved.
		var pos = tilesCamera.transform.localPosition;
		if (pos != lastCameraLocalPos)
		{
			UpdateTiles();
		}
	}

	/// <summary>
	/// Destroys the tiles that left the camera's view and creates those that came into it.
	/// </summary>
	protected void UpdateTiles()
	{
		if (!initialized)
		{
			return;
		}
		var cam = tilesCamera.GetComponent<Camera>();
		var camPos = tilesCamera.transform.localPosition;
		lastCameraLocalPos = camPos;
		viewSize = GetCameraLocalSize(cam);
		var localArea = new Rect(camPos.x - viewSize.x / 2, camPos.y - viewSize.y / 2, viewSize.x, viewSize.y);

		var leaving = enabledTiles.FindAll(tile => !IsVisible(tile, localArea));
		foreach (var tile in leaving)
		{
			enabledTiles.Remove(tile);
			DestroyTile(tile);
		}

		var visibleRange = Range.Intersection(GetVisibleRange(localArea), tilesRange);
		foreach (var p in visibleRange.Points)
		{
			if (!ExistsTile(p) || FindTile(p) != null)
			{
				continue;
			}
			var tile = AllocateTile();
			if (tile == null)
			{
				continue;
			}
			var t = tile.transform;
			t.parent = tilesParent;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			InitializeTile(tile, p.X, p.Y);
			enabledTiles.Add(tile);
		}
	}

	/// <summary>
	/// Destroys every live tile; UpdateTiles creates the visible ones again.
	/// </summary>
	protected void DestroyEnabledTiles()
	{
		foreach (var tile in enabledTiles)
		{
			DestroyTile(tile);
		}
		enabledTiles.Clear();
	}

	private void DestroyTile(T tile)
	{
		if (tile == null)
		{
			return;
		}
		if (onTileDestroyed != null)
		{
			onTileDestroyed(tile);
		}
		tile.transform.parent = null;
		Destroy(tile.gameObject);
	}

	/// <summary>
	/// Size of the camera's view in the local units of the tiles' parent.
	/// </summary>
	protected Vector2 GetCameraLocalSize(Camera cam)
	{
		var scale = tilesParent != null ? tilesParent.lossyScale : Vector3.one;
		var height = cam.orthographicSize * 2 / (scale.y == 0 ? 1 : scale.y);
		var width = cam.orthographicSize * 2 * cam.aspect / (scale.x == 0 ? 1 : scale.x);
		return new Vector2(width, height);
	}

	protected abstract T AllocateTile();

	protected abstract void InitializeTile(T tile, int x, int y);

	protected abstract bool ExistsTile(Point tilePoint);

	protected abstract T FindTile(Point tilePoint);

	protected abstract Range GetVisibleRange(Rect localArea);

	protected abstract bool IsVisible(T tile, Rect localArea);
}
