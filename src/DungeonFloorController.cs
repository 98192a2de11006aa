/*
 * Switches what a floor click does between selecting a position and editing the route. The view is
 * given a lambda that reads OnFloorClicked at click time, so a mode change applies to the next
 * click.
 */
using System;
using Solleren.Extensions;
using Solleren.TSS.Models;
using UnityEngine;

internal class DungeonFloorController : MonoBehaviour {
	[SerializeField]
	DungeonFloorView floorView;

	DungeonFloorModel floorModel;
	Action<Point> OnFloorClicked;

	public void Initialize(DungeonFloorModel model, IAreaDungeonAction actionInterface) {
		floorModel = model;
		floorView.Initialize(floorModel, actionInterface, point => OnFloorClicked.TryInvoke(point));
	}

	public void ChangeToPositionSelection() {
		OnFloorClicked = SelectPosition;
		// Entering position selection also discards any route being edited.
		floorModel.ClearRoute();
	}

	public void ChangeToRouteSelection() {
		OnFloorClicked = SelectRoute;
	}

	void SelectPosition(Point pos) {
		floorModel.SelectPosition(pos.X, pos.Y);
	}

	void SelectRoute(Point pos) {
		floorModel.ModifyRoute(pos.X, pos.Y);
	}
}
