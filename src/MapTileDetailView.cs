using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Map;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

/// <summary>
/// Detail window of a map tile: the tile information, the pending territory queue and the action
/// buttons that fit the tile's state; the buttons are disabled while a queue runs. An own territory
/// is made a village, levelled up or abandoned here, each after a confirmation, and the map is
/// fetched again once the server has taken the request.
/// </summary>
public class MapTileDetailView : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;
	[SerializeField]
	private MapTileInformationView informationView;
	[SerializeField]
	private QueueTerritoryView queueTerritoryView;
	/// <summary>
	/// Every button of the window, each shown for the states it lists (the three below among them).
	/// </summary>
	[SerializeField]
	private List<MapTileDetailButton> detailButtons = new List<MapTileDetailButton>();
	[SerializeField]
	private MapTileDetailButton territoryToVillageButton;
	[SerializeField]
	private MapTileDetailButton levelUpButton;
	[SerializeField]
	private MapTileDetailButton removeTerritoryButton;
	/// <summary>
	/// On an NPC castle or fort: registers it as a base capture target, or opens its information once
	/// it is registered.
	/// </summary>
	[SerializeField]
	private MapTileDetailButton baseCaptureButton;

	/// <summary>
	/// Raised with null when the window closes, so a tutorial guide shown over it is hidden.
	/// </summary>
	public event Action<Tutorial, Vector3> TroopDispatchTutorialChanged;

	private MapControllerBase mapController;
	private TileOutlineAndDetailController controller;
	private MapDetailViewState viewState = MapDetailViewState.None;
	private Point tilePos;
	private bool isBaseCaptureRegistered;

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
		territoryToVillageButton.Button.Text = TermDefinition.Instance.TerritoryToVillage;
		territoryToVillageButton.Button.SetInputDelegate(OnTerritoryToVillageButton);
		levelUpButton.Button.Text = TermDefinition.Instance.LevelUp;
		levelUpButton.Button.SetInputDelegate(OnLevelUpButton);
		removeTerritoryButton.Button.Text = TermDefinition.Instance.Destruction;
		removeTerritoryButton.Button.SetInputDelegate(OnRemoveTerritoryButton);
		baseCaptureButton.Initialize();
		baseCaptureButton.Button.SetInputDelegate(OnBaseCaptureButton);
	}

	/// <summary>
	/// Shows the tile; the buttons follow the state that the controller reads from the tile. A base
	/// capture target shows its information button once registered, and before that the register
	/// button where the server allows it.
	/// </summary>
	public void Display(Cache<List<MapTileMaster>> mapTiles, Point pos, MapTileData tileData, bool isBaseCaptureRegistered)
	{
		informationView.Display(mapTiles, pos, tileData);
		controller = GetComponentInParent<TileOutlineAndDetailController>();
		viewState = controller.GetMapDetailViewState();
		CheckButtonsDisable(null);
		tilePos = pos;
		this.isBaseCaptureRegistered = isBaseCaptureRegistered;
		var village = controller.ViewModel.Village;
		var canRegister = village != null && village.BaseCaptureRegisterButtonFlg == true;
		baseCaptureButton.Button.Text = isBaseCaptureRegistered
			? TermDefinition.Instance.BaseCaptureInformationButtonLabel
			: TermDefinition.Instance.BaseCaptureRegistButtonLabel;
		baseCaptureButton.Button.Hide(!GameModel.Current.BaseCaptureModel.CheckIfBaseCaptureTarget(tileData) || !(isBaseCaptureRegistered || canRegister));
		queueTerritoryView.Begin(this, mapController, controller);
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

	private void OnTerritoryToVillageButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			Confirm(TermDefinition.Instance.TerritoryToVillageConfirmation, mapController.MapModel.TerritoryToVillage);
		}
	}

	/// <summary>
	/// The level up costs the fame that the next territory level requires.
	/// </summary>
	private void OnLevelUpButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			var level = controller.ViewModel.Village.VillageLevel.GetValueOrDefault();
			var costFame = GameModel.Current.Master.GetTerritoryLevelMaster(level + 1).FameRequired;
			Confirm(string.Format(TermDefinition.Instance.LevelUpConfirmation, costFame),
				villageId => mapController.MapModel.LevelUpVillage(villageId, costFame));
		}
	}

	private void OnRemoveTerritoryButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			Confirm(TermDefinition.Instance.DestructionConfirmation, mapController.MapModel.RemoveTerritory);
		}
	}

	/// <summary>
	/// Asks before the request on the shown tile's village; once the server has answered, the dialog
	/// closes and the map around the current tile is fetched again.
	/// </summary>
	private void Confirm(string message, Func<int, Task> request)
	{
		var villageId = controller.ViewModel.Village.VillageId;
		GameModel.Current.ShowDialog(
			message,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
			{
				request(villageId).OnComplete(t =>
				{
					GameModel.Current.CloseDialog();
					mapController.MapModel.GetMap(false);
				});
			}, null),
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => GameModel.Current.CloseDialog(), null));
	}

	/// <summary>
	/// A registered target opens its information over the map; otherwise the tile is registered after a
	/// confirmation, the finished message (or the server's reason for refusing) is shown and the
	/// window shows the registration.
	/// </summary>
	private void OnBaseCaptureButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		var mapPos = new Position(tilePos.X, tilePos.Y);
		if (isBaseCaptureRegistered)
		{
			((WorldMapController)mapController).BaseCaptureView.OpenTargetDetailDirect(mapPos);
			return;
		}
		GameModel.Current.ShowDialog(
			TermDefinition.Instance.BaseCaptureRegistrationDialogMessage,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, s =>
			{
				GameModel.Current.BaseCaptureModel.RegisterBaseCapture(mapPos).OnComplete(t =>
				{
					GameModel.Current.CloseDialog();
					if (t.Error != null)
					{
						return;
					}
					GameModel.Current.ShowOkDialog(string.IsNullOrEmpty(t.Result.RegisterErrorMessage)
						? TermDefinition.Instance.BaseCaptureRegistrationFinishedDialogMessage
						: t.Result.RegisterErrorMessage);
					controller.Reload();
				});
			}, null),
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, s => GameModel.Current.CloseDialog(), null));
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
