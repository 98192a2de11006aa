using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Map;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

/// <summary>
/// Detail window of a map tile: the tile information, the pending territory queue and the action
/// buttons that fit the tile's relation to the player; the buttons are disabled while a queue runs.
/// </summary>
public class MapTileDetailView : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private MapTileInformationView informationView;
	[SerializeField]
	private QueueTerritoryView queueTerritoryView;
	[SerializeField]
	private List<MapTileDetailButton> detailButtons = new List<MapTileDetailButton>();

	/// <summary>
	/// Raised with null when the window closes, so a tutorial guide shown over it is hidden.
	/// </summary>
	public event Action<Tutorial, Vector3> TroopDispatchTutorialChanged;

	private MapControllerBase mapController;
	private MapDetailViewState viewState = MapDetailViewState.None;

	public void SetMapController(MapControllerBase mapController)
	{
		this.mapController = mapController;
		informationView.SetMapController(mapController);
	}

	public void Begin()
	{
		foreach (var button in detailButtons)
		{
			button.Initialize();
		}
		background.CloseButton.SetInputDelegate(OnCloseButton);
	}

	/// <summary>
	/// Shows the tile; the buttons follow the tile's relation (the view states are numbered as the
	/// relation types).
	/// </summary>
	public void Display(Cache<List<MapTileMaster>> mapTiles, Point pos, MapTileData tileData, bool isBaseCaptureRegistered)
	{
		informationView.Display(mapTiles, pos, tileData);
		viewState = (MapDetailViewState)(int)MapModelBase.GetMapDetailRelation(tileData);
		CheckButtonsDisable(null);
		var controller = GetComponentInParent<TileOutlineAndDetailController>();
		if (queueTerritoryView != null && controller != null)
		{
			queueTerritoryView.Begin(this, mapController, controller);
		}
	}

	/// <summary>
	/// With a running queue only the buttons enabled always stay; without one each button shows for
	/// the tile's state.
	/// </summary>
	public void CheckButtonsDisable(QueueTerritory queue)
	{
		foreach (var button in detailButtons)
		{
			if (queue != null && !button.IsEnableAlways)
			{
				button.Display(MapDetailViewState.None);
			}
			else
			{
				button.Display(viewState);
			}
		}
	}

	private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		GetComponent<UIPanel>().Dismiss();
		if (TroopDispatchTutorialChanged != null)
		{
			TroopDispatchTutorialChanged(null, Vector3.zero);
		}
	}
}
