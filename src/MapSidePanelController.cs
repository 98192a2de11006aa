/*
 * Sets up the map side panels and their buttons and routes taps on them: a village list, a
 * coordinate entry panel with its minimap, a battle queue, a tile-label toggle and, in legion
 * worlds, a symbol-color toggle. Initialize must run first and in its order: mapController is
 * stored before any panel or button gets it, and mapMaxIndex is set before the position button can
 * be tapped. DismissPanels is the shared close path; it is handed to the child panels and also
 * runs whenever the web view opens.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using System;
using Solleren.TSS.Models;

[System.Serializable]
public class Panels
{
	public UIPanelBase panel;
}

public class MapSidePanelController : EventDrivenBehavior
{
	[SerializeField] private UIPanelManager uiPanelManager;
	[SerializeField] private UIBistateInteractivePanel villageListPanel;
	[SerializeField] private UIBistateInteractivePanel inputAxisPanel;
	[SerializeField] private UIBistateInteractivePanel battleQueuePanel;

	[SerializeField] private GameObject mapWholeView;
	[SerializeField] private GameObject sidePanelButtons;
	[SerializeField] private GameObject tileLabelButtonPrefab;
	[SerializeField] private GameObject positionButtonPrefab;
	[SerializeField] private GameObject symbolColorButtonPrefab;
	[SerializeField] private GameObject symbolColorGuideViewPrefab;

	private static readonly Vector3 tileLabelButtonPos = Constants.SideButtonPosition.MapTileLabelButtonPos;
	private static readonly Vector3 positionButtonPos = Constants.SideButtonPosition.MapPositionButtonPos;
	private static readonly Vector3 mapAttackButtonPos = Constants.SideButtonPosition.AttackButtonPos;
	private static readonly Vector3 symbolColorButtonPos = Constants.SideButtonPosition.SymbolColorButtonPos;

	private int mapMaxIndex;

	private MapSearchAxisPanel mapSearchAxisPanel;
	private BattleQueueView battleQueueView;
	private VillageListView villageListView;

	private GameObject tileLabelButton;
	private GameObject positionButton;
	private UIStateToggleBtn symbolColorButton;
	private MapControllerBase mapController;

	private SymbolColorGuideView symbolColorGuideView;

	public void Initialize(MapControllerBase mapController, MapModelBase mapModel)
	{
		this.mapController = mapController;

		GameModel.Current.WebViewController.Opened += DismissPanels;
		// Registers the unsubscription so the Opened handler is removed when this behavior's
		// disposables are released.
		base.AddDisposable(GameModel.Current.WebViewController, x => { x.Opened -= DismissPanels; });
	
		mapSearchAxisPanel = inputAxisPanel.GetComponent<MapSearchAxisPanel>();
		// The axis panel is initialized before its minimap, so the panel's pin listener is
		// attached before the minimap is set up.
		mapSearchAxisPanel.Initialize(mapController, DismissPanels);
		var miniMap = GameModel.Current.Master.SmallMasters;
		mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().Initialize(mapController, miniMap.Data.ImportantInstallationsMaster);

		battleQueueView = battleQueuePanel.GetComponent<BattleQueueView>();
		battleQueueView.Initialize(GameModel.Current.Card, mapController, mapModel, mapAttackButtonPos, OnAttackButton);	
			
		InitializeVillageListPanel();	

		// Mapのサイズから、上限値を算出するようにします。
		mapMaxIndex = (int)(mapController.GetMapSize() * 0.5f);

		CreateSideButtons();
	}

	private void InitializeVillageListPanel()
	{
		villageListView = villageListPanel.GetComponent<VillageListView>();
		villageListView.Initialize
			(mapController.MapModel, Constants.SideButtonPosition.VillageListPanelButtonPos, 
			OnAreaButton, DismissPanels, MoveToVillageAction, true); 
	}

	/// <summary>
	/// Moves the camera to a village by id and makes it current when it is a listed village. The
	/// current id is first reset to the home base, so a territory target leaves the home base
	/// current. An id in neither the village list nor the territory queue makes tempTerritory null,
	/// and reading its coordinates then throws.
	/// </summary>
	private void MoveToVillageAction(int villageId)
	{
		Solleren.TSS.Models.Point destPosition = new Solleren.TSS.Models.Point(0, 0);
		mapController.MapModel.Village.CurrentVillageId = mapController.MapModel.Village.HomeBaseVillageId;
		//Village with no defense is stocked as Territory
		var village = mapController.MapModel.Village.Villages.GetById(villageId);
		if (village != null)
        {
			destPosition = new Solleren.TSS.Models.Point((int)village.VillageX, (int)village.VillageY);
			mapController.MapModel.Village.CurrentVillageId = villageId;  
		}
		else
		{
			//Get Town from Territory
			Solleren.TSS.RPC.QueueTerritory tempTerritory = mapController.MapModel.TerritoryQueue.GetByVillageID(villageId);
			destPosition = new Solleren.TSS.Models.Point((int)tempTerritory.MapTileX, (int)tempTerritory.MapTileY);
		}

		mapController.MapModel.CurrentTilePoint = destPosition;
		mapController.SetCameraPosition(destPosition);

		MapWholeView mapWholeView = this.mapWholeView.GetComponent<MapWholeView>();
		mapWholeView.SetBlinkFrame(destPosition);
	}

	private void CreateSideButtons()
	{
		// Each button is created only while its field is still null, so a repeated call adds no
		// duplicates.
		if (tileLabelButton == null)
		{
			tileLabelButton = Instantiate(tileLabelButtonPrefab) as GameObject;
			tileLabelButton.transform.parent = sidePanelButtons.transform;
			tileLabelButton.transform.localPosition = tileLabelButtonPos;
			tileLabelButton.GetComponent<UIStateToggleBtn>().SetInputDelegate(mapController.OnTileLabelButton);
		}
		
		if (positionButton == null)
		{
			positionButton = Instantiate(positionButtonPrefab) as GameObject;
			positionButton.transform.parent = sidePanelButtons.transform;
			positionButton.transform.localPosition = positionButtonPos;
			positionButton.GetComponent<UIButton>().SetInputDelegate(OnPositionButton);
		}

		// The symbol-color button exists only in worlds that use legions;
		// SetSymbolColorButtonToggleState is reached only from this branch and from the button's
		// own handler.
		if (GameModel.Current.World.UsesLegion && symbolColorButton == null)
		{
			var buttonObj = Instantiate(symbolColorButtonPrefab) as GameObject;
			buttonObj.transform.parent = sidePanelButtons.transform;
			buttonObj.transform.localPosition = symbolColorButtonPos;
			symbolColorButton = buttonObj.GetComponent<UIStateToggleBtn>();
			symbolColorButton.SetInputDelegate(OnSymbolColorButton);

			var world = GameModel.Current.World;
			SetSymbolColorButtonToggleState(world.IsLegionSymbolColor);
		}
	}

	public void OnAreaButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			uiPanelManager.BringIn(villageListPanel);
			villageListView.ShowVillageList(mapController.MapModel.Village.CurrentVillageId);
		}
	}

	public void OnAttackButton(ref POINTER_INFO ptr)
	{   
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
            uiPanelManager.BringIn(battleQueuePanel);
			battleQueueView.UpdateBattleQueuePanel(DismissPanels);
		}
	}

	private void OnPositionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			uiPanelManager.BringIn(inputAxisPanel);

			MapWholeView mapWholeView = this.mapWholeView.GetComponent<MapWholeView>();
			Solleren.TSS.Models.Point center = mapWholeView.Coordinate.ConvertBack(Camera.main.transform.position.x, Camera.main.transform.position.y);
			// The camera position is converted back to a tile and given to both the entry fields
			// and the minimap, so the panel opens on the current view.
			mapSearchAxisPanel.SetAxisData(mapMaxIndex, center.X, center.Y);
			mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().SetCurrentPosition(center);
		}
	}

	public void OnSymbolColorButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}

		// The first tap ever only stores the flag and shows the guide, without toggling; later
		// taps toggle.
		if (PlayerPrefs.GetInt("IsSymbolColorGuideOpenedPrefKey") != 1)
		{
			PlayerPrefs.SetInt("IsSymbolColorGuideOpenedPrefKey", 1);
			PlayerPrefs.Save();
			OpenSymbolColorGuide();
			return;
		}

		var world = GameModel.Current.World;

		var isLegionSymbolColor = world.IsLegionSymbolColor;
		var newIsLegionSymbolColor = !world.IsLegionSymbolColor;
		// The button state is set from the value before the flip, and then the flipped value is
		// stored and the map redrawn; with true stored, the button gets "LegionMap" and the world
		// becomes false.
		SetSymbolColorButtonToggleState(isLegionSymbolColor);
		world.IsLegionSymbolColor = newIsLegionSymbolColor;
		var mapWholeView = this.mapWholeView.GetComponent<MapWholeView>();
		mapWholeView.UpdateMapWholeView();
	}

	private void SetSymbolColorButtonToggleState(bool isLegionSymbolColor)
	{
		// false maps to "NormalMap" and true to "LegionMap".
		string state = (!isLegionSymbolColor) ? "NormalMap" : "LegionMap";
		symbolColorButton.SetToggleState(state);
	}

	private void OpenSymbolColorGuide()
	{
		if (symbolColorGuideView == null)
		{
			// The guide view is created on the first open and reused after that.
			symbolColorGuideView = Utility.InstantiateGetComponent<SymbolColorGuideView>(gameObject, symbolColorGuideViewPrefab);
		}
		symbolColorGuideView.Open("symbolcolorguide", TermDefinition.Instance.CloseTutorialPanelConfirmationDialogText);
	}

	public void DismissPanels()
	{       
        // The three checks run before uiPanelManager.Dismiss, while CurrentPanel still tells
        // whether a panel is open.
        DismissPanelCheck(inputAxisPanel.gameObject);
		DismissPanelCheck(villageListView.gameObject);
        DismissPanelCheck(battleQueuePanel.gameObject);
        uiPanelManager.Dismiss();
	}

	private void DismissPanelCheck(GameObject obj)
	{
		// 開いているパネルが無い場合に再度開かないように、
		// 閉じる可能性があるパネルのGameObjectを、引数として受け取ります。
		if (uiPanelManager.CurrentPanel == null
			&& Utility.IsActive(obj))
		{
			Utility.SetActiveSelf(obj, false);
		}
	}
}
