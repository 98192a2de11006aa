/*
 * Runs the city scene in Unity. It spawns walking background characters on a physics-tick timer
 * and wires model, camera and web-view events to panel refreshes. It also turns taps on facility
 * slots and buttons into outline, detail, construction, queue, village-list and battle panels. A
 * tap stores SelectedPanelId, and MasterFacilityId for a facility from the construction list. A
 * confirm method then opens a dialog whose accept path hands an action-type string to
 * CommonDialogLeftButtonClicked, which reads those two fields to call the facility queue or world
 * map model. StartUp has to finish before the handlers run, because it assigns cameraController
 * and ConstructionMenuView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Utilities;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Views;
using EZGUI;
using UniRx;
using UnityEngine;
using Solleren.TSS.Constant.Enum;

public class CityController : GameEventDrivenBehavior
{
	/// <summary>
	/// OnFacilityDetailButton compares these names against the tapped object's transform name to
	/// pick its branch, so renaming those scene objects makes it send null data to the detail view.
	/// </summary>
	public const string UI_NAME_FACILITY_CONSTRUCTION_BUTTON = "ConstructionButton";
	public const string UI_NAME_FACILITY_DETAIL_BUTTON = "FacilityDetailButton";

	[SerializeField]
	GameObject guiCamera;

	[SerializeField]
	UIPanelManager panelManager;

	[SerializeField]
	UIBistateInteractivePanel facilityOutlinePanel;

	[SerializeField]
	UIBistateInteractivePanel facilityDetailPanel;

	[SerializeField]
	UIBistateInteractivePanel constructionPanel;

	[SerializeField]
	UIBistateInteractivePanel facilityQueuePanel;

	[SerializeField]
	UIBistateInteractivePanel villageListPanel;

	[SerializeField]
	UIBistateInteractivePanel battleQueuePanel;

	[SerializeField]
	GameObject characterRoot;

	[SerializeField]
	GameObject villagePanel;

	/// <summary>
	/// The facility last tapped in OnFacilityButton. It is null until the first tap, which is why
	/// DismissPanels checks it before clearing the selection highlight.
	/// </summary>
	FacilityView facilityView;

	CameraController cameraController;

	/// <summary>
	/// Characters spawned by CreateNewPasserBy. Dead ones are pruned before the population cap is
	/// checked, and ClearPassers disposes all of them when the village changes.
	/// </summary>
	List<IAnimationObject> passers = new List<IAnimationObject>();

	int? selectedQueueId = null;

	#region Passer-By

	/// <summary>
	/// Countdown in FixedUpdate ticks. It starts at 0, so the first tick already tries to spawn.
	/// </summary>
	int _nextCreation;

	/// <summary>
	/// One generator shared by the character choice, path, speed and spawn interval.
	/// </summary>
	System.Random _rnd = new System.Random();

	public void CreateNewPasserBy()
	{
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		if (village == null) return;
		// The cap is population divided by 25 with integer division, limited to 20. Population 300
		// gives 12, 600 gives 24 and then 20, and anything under 25 gives 0, so nobody spawns.
		var maxPasserCount = Math.Min(20, village.Population / 25);
		// Pruning before the count lets characters that have finished free their slots.
		passers.RemoveAll(e => !e.IsAlive);
		if (passers.Count >= maxPasserCount) return;
		// Next(0, 7) yields 0 to 6, one per switch case below, so the 0.05–0.25 default range is
		// never left in place.
		var characterId = _rnd.Next(0, 7);
		AnimationObject chara = new AnimationObject("City/Prefabs/Character", characterId);
		// The route depends on the village's ExtensionFlg.
		var path = CityPasserByAnimation.GetPath(_rnd, village.ExtensionFlg);
		chara.gameObject.SetParent(characterRoot, true);
		double minSpeed = 0.05;
		double maxSpeed = 0.25;
		switch (characterId)
		{
			case 0:
				minSpeed = 0.12;
				maxSpeed = 0.2;
				break;
			case 1:
				minSpeed = 0.18;
				maxSpeed = 0.25;
				break;
			case 2:
				minSpeed = 0.15;
				maxSpeed = 0.18;
				break;
			case 3:
				minSpeed = 0.1;
				maxSpeed = 0.12;
				break;
			case 4:
				minSpeed = 0.12;
				maxSpeed = 0.15;
				break;
			case 5:
				minSpeed = 0.08;
				maxSpeed = 0.1;
				break;
			case 6:
				minSpeed = 0.12;
				maxSpeed = 0.15;
				break;
		}
		// A uniform pick in [min, max). For id 3 with a random value of 0.5 this is 0.1 + 0.5 ×
		// 0.02 = 0.11.
		var speed = _rnd.NextDouble() * (maxSpeed - minSpeed) + minSpeed;
		passers.Add(chara);
		StartCoroutine(PathAnimator.CreateCoroutine(chara, speed, path.ToArray()));
	}

	public void UpdatePasserBy()
	{
		// A spawn attempt happens every 200–399 ticks, since the upper bound of Next is exclusive.
		// The timer resets even when the attempt spawns nothing because of the cap.
		if (_nextCreation <= 0) {
			CreateNewPasserBy ();
			_nextCreation = _rnd.Next (200, 400);
		}
		_nextCreation--;
	}

	/// <summary>
	/// Disposes every character and then empties the list. OnFadeOutComplete calls this before
	/// switching village so walkers from the old village do not remain.
	/// </summary>
	public void ClearPassers()
	{
		foreach (var passer in passers)
			passer.Dispose();
		passers.Clear();
	}

	#endregion

	/// <summary>
	/// Spawning runs on the fixed timestep, so its pace follows physics steps, not rendered frames.
	/// </summary>
	void FixedUpdate()
	{
		UpdatePasserBy ();
	}

	/// <summary>
	/// Set when a construction-list detail button is tapped. Later read by ConfirmBuildFacility,
	/// ConfirmChargeBuildFacility and the build cases in CommonDialogLeftButtonClicked.
	/// </summary>
	public int MasterFacilityId { get; private set; }
    public ConstructionMenuView ConstructionMenuView { get; private set; }
    /// <summary>
    /// Slot of the facility being acted on, set by OnFacilityButton and
    /// ShowDialogBackFromVillageDeck. ConfirmDestroyFacility treats slot 1 as the village itself.
    /// </summary>
    public int SelectedPanelId { get; private set; }

	/// <summary>
	/// Raised at the end of every DismissPanels call.
	/// </summary>
	public event Action OnCityControllerDismiss;
    /// <summary>
    /// Receives the current quest tutorial, or null from HideTutorial.
    /// </summary>
    public event Action<Tutorial> OnCheckTutorialQuest;

	public Vector3 FacilityOutlinePanelPOS {
		get {
			return facilityOutlinePanel.transform.position;
		}
	}
	#region EventDrivenBehaviour Implementation

	/// <summary>
	/// The model argument is ignored. Both subscribe and unsubscribe always go through
	/// GameModel.Current, so they must see the same model instance to pair up.
	/// </summary>
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		var cityModel = GameModel.Current.City;
		cityModel.FacilityQueue.Updated += OnFacilityQueueUpdated;
		GameModel.Current.WorldMap.Village.CurrentVillegeChanged += OnCurrentVillegeChanged;
	}
	
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		var cityModel = GameModel.Current.City;
		cityModel.FacilityQueue.Updated -= OnFacilityQueueUpdated;
		GameModel.Current.WorldMap.Village.CurrentVillegeChanged -= OnCurrentVillegeChanged;
	}

	#endregion

	#region Unity Launch Cycle

	void Start()
	{
		// The screen is adjusted before the startup coroutine builds any UI.
		GameModel.Current.SceneChanger.AdjustScreen();
		StartCoroutine (StartUp());
	}

	/// <summary>
	/// Each event subscription below is paired with a delegate that removes the same handler. The
	/// construction menu is built and then deactivated, so later SetConstructionData calls work
	/// while it is hidden. The scene is reported ready only after the material wait finishes.
	/// </summary>
	IEnumerator StartUp()
	{
		panelManager = panelManager.GetComponent<UIPanelManager>();
		cameraController = Camera.main.GetComponent<CameraController>();
		
		villagePanel.GetComponent<VillagePanelView>().Initialize(this);

		SetGame(GameModel.Current);
		GameModel.Current.Synchronized += OnSynchronized;
		AddDisposable(GameModel.Current, delegate (GameModel x)
		{
			x.Synchronized -= OnSynchronized;
		});
		GameModel.Current.WebViewController.Opened += DismissPanels;
		AddDisposable(GameModel.Current.WebViewController, delegate (IWebViewController x)
		{
			x.Opened -= DismissPanels;
		});
		
		cameraController.CameraStateChanged += OnCameraStateChanged;
		AddDisposable(cameraController, delegate (CameraController x)
		{
			x.CameraStateChanged -= OnCameraStateChanged;
		});
		
		DismissPanels ();
	
		// Forcefully container to pre create when game end initialize
		ConstructionMenuView = constructionPanel.GetComponent<ConstructionMenuView>();
		// Startup gets this controller, SetConstructionData fills the list, and the menu is then
		// hidden until ShowConstructionWindow brings it in.
		ConstructionMenuView.Startup(this);
		ConstructionMenuView.SetConstructionData();
		Utility.SetActive(ConstructionMenuView.gameObject, false);

		CheckTutorialQuest (TutorialViewModel.GetCurrentQuestTutorial (TutorialName.LocationIndicator));
		// Runs once per scene start, so a village unlock is checked only when the city loads.
		CheckFameForNewVillage ();

		InitializeVillageListPanel ();

		battleQueuePanel.GetComponent<BattleQueueView>().Initialize (GameModel.Current.Card, null, GameModel.Current.WorldMap, Constants.SideButtonPosition.AttackButtonPos, OnAttackButton);

		yield return GameSystemManager.Instance.MaterialManager.WaitForMaterialCreation (this);

		ShowDialogBackFromVillageDeck ();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	/// <summary>
	/// Outside the tutorial, coming back from the "VillageDeck" scene reopens the outline for the
	/// first facility in list order that is not a material and is a home facility. The zero vector
	/// puts the viewport x at or below 0.5 for a GUI camera whose view starts at the left screen
	/// edge, so the panel takes the +105 position.
	/// </summary>
	void ShowDialogBackFromVillageDeck(){
		if (!GameModel.Current.User.IsTutorial && GameModel.Current.SceneChanger.UnstackedPrevSceneName == "VillageDeck") {
			Village village = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage);
			for (int i = 0; i < village.Facility.Count; i++) {
				var master = GameModel.Current.Master.GetFacilityMaster (village.Facility [i].FacilityId);
				if (master != null && !master.IsMaterial && FacilityViewModel.IsHomeFacility (village.Facility [i].FacilityId)) {
					SelectedPanelId = village.Facility [i].PanelId;
					var empty_position = new UnityEngine.Vector3 (0, 0, 0);
					ShowFacilityOutlineWindow (empty_position);
					break;
				}
			}				
		}
	}

	/// <summary>
	/// Choosing a village fades the screen to black, and only after the fade-out does
	/// OnFadeOutComplete switch the village.
	/// </summary>
	void InitializeVillageListPanel()
	{
		var villageListView = villageListPanel.GetComponent<VillageListView>();
		villageListView.Initialize(GameModel.Current.WorldMap, Constants.SideButtonPosition.VillageListPanelButtonPos, OnAreaButton,
			DismissPanels, villageId => {
				var fader = GameModel.Current.Fader;
				fader.FadeOut(FadeController.ScreenType.BlackScreen, null, () => {
					StartCoroutine(OnFadeOutComplete(fader, villageId));
				});
			}, false);
	}

	/// <summary>
	/// Walkers are cleared before the village id changes. The fade-in waits for material creation,
	/// so the new village is not shown half-built.
	/// </summary>
	IEnumerator OnFadeOutComplete(IFader fader, int villageId)
	{
		ClearPassers();
		GameModel.Current.WorldMap.Village.CurrentVillageId = villageId;
		yield return GameSystemManager.Instance.MaterialManager.WaitForMaterialCreation (this);
		fader.FadeIn(FadeController.ScreenType.BlackScreen);
	}

	#endregion
	
	#region Event Handlers
	
	/// <summary>
	/// Refreshes at most once per update, as soon as any item belongs to the current village. Empty
	/// input or items from other villages change nothing, and type is not read.
	/// </summary>
	void OnFacilityQueueUpdated(QueueUpdateType type, IEnumerable<QueueFacility> items)
	{
		foreach (var item in items) {
			if (item.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId) {
				UpdateConstructionUIs();
				break;
			}
		}
	}
	
	/// <summary>
	/// The village card is updated before the UI reload.
	/// </summary>
	void OnSynchronized()
	{
        GameModel.Current.VillageCard.UpdateVillageCard();
		UpdateConstructionUIs();
	}

	void OnCurrentVillegeChanged(IVillage village)
	{
		ConstructionMenuView.SetConstructionData();
		facilityQueuePanel.GetComponent<FacilityQueueView> ().UpdateFacilityQueuePanel ();
	}

	/// <summary>
	/// The outline and detail views reload only while they are visible. Construction data is always
	/// reloaded, because the menu stays built even when hidden.
	/// </summary>
	void UpdateConstructionUIs()
	{
		if (Utility.IsActive(facilityOutlinePanel.gameObject)) {
			var facilityOutlineView = facilityOutlinePanel.GetComponent<FacilityOutlineView>();
			facilityOutlineView.Reload();
		}
		
		if (Utility.IsActive(facilityDetailPanel.gameObject)) {
			var facilityDetailView = facilityDetailPanel.GetComponent<FacilityDetailView>();
			facilityDetailView.Reload();
		}

		ConstructionMenuView.SetConstructionData();
	}
	
	/// <summary>
	/// Any camera state other than Idle or Stop closes the panels held by panelManager. The
	/// construction panel and any open dialog are left as they are.
	/// </summary>
	void OnCameraStateChanged(CameraController.CameraStates state)
	{
		if (state != CameraController.CameraStates.Idle && state != CameraController.CameraStates.Stop) {
			panelManager.Dismiss();
		}
	}
	
	#endregion
	
	#region Callbacks
	
	/// <summary>
	/// Local x distance of the outline panel from centre. ShowFacilityOutlineWindow picks the sign
	/// from the side that was tapped.
	/// </summary>
	const float facilityOutlinePanelOffsetX = 105f;

	/// <summary>
	/// DismissPanels runs first so the previous highlight is cleared. facilityView and
	/// SelectedPanelId are stored before the early returns, so a tap on a material facility or
	/// outside the main camera still changes the selection but opens nothing. An empty slot opens
	/// construction and a built slot opens the outline.
	/// </summary>
	public void OnFacilityButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			DismissPanels ();
			
			var facilityPos = ptr.origPos;
			// The tapped collider's parent is expected to carry the FacilityView.
			facilityView = ptr.targetObj.transform.parent.GetComponent<FacilityView>();
			SelectedPanelId = facilityView.PanelId;
			var facilityToOpen = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage).GetFacility(SelectedPanelId);
			var masterFacility = facilityToOpen == null ? null : GameModel.Current.Master.GetFacilityMaster(facilityToOpen.FacilityId);
			if (masterFacility != null && masterFacility.IsMaterial)
				return;
			if (!Camera.main.pixelRect.Contains (ptr.devicePos))
				return;
			if (facilityToOpen == null) {
				ShowConstructionWindow ();
            } else {
				ShowFacilityOutlineWindow (facilityPos);
            }
			
			facilityView.OnFacilitySelected (true);
		}
	}

	/// <summary>
	/// If the panel is already visible its first transition is set to zero duration so it reappears
	/// instantly; otherwise the slide takes 0.5 s. The change is written into the shared
	/// transition, so it persists for later calls.
	/// </summary>
	void ShowConstructionWindow()
	{
		if (Utility.IsActive(constructionPanel.gameObject)) {
			constructionPanel.Transitions.list [0].animParams [0].duration = 0f;
        }
        else {
			constructionPanel.Transitions.list[0].animParams[0].duration = 0.5f;
		}
		constructionPanel.BringIn();

		CheckTutorialQuest (TutorialViewModel.GetCurrentQuestTutorial (TutorialName.SelectionIndicator));
    }

	/// <summary>
	/// The panel goes on the side away from the tap. A tap in the right half (viewport x &gt; 0.5)
	/// gives x = -105, otherwise +105, and a village outline moves 120 further left: right-half
	/// village -225, left-half village -15. Only x changes. Callers must ensure the slot holds a
	/// facility, since facility.FacilityId is read here without a check.
	/// </summary>
	void ShowFacilityOutlineWindow(Vector3 facilityPos)
	{
		panelManager.BringIn (facilityOutlinePanel);
		var village = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage);
		var facility = village.GetFacility (SelectedPanelId);
		var facilityMaster = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId);
		
		var facilityOutlineView = facilityOutlinePanel.GetComponent<FacilityOutlineView> ();
		facilityOutlineView.SetFacilityOutline (facilityMaster, facility, village);

		var localPos = facilityOutlinePanel.transform.localPosition;
	
		var screenPoint = guiCamera.GetComponent<Camera> ().ScreenToViewportPoint (facilityPos);
		Vector3 moddedPosition = new Vector3 ();
		if (screenPoint.x > 0.5) {
			moddedPosition = new Vector3 (-facilityOutlinePanelOffsetX, localPos.y, localPos.z);
		} else {
			moddedPosition = new Vector3 (facilityOutlinePanelOffsetX, localPos.y, localPos.z);
		}
		if (facilityOutlineView.IsVillage) {
			moddedPosition.x = moddedPosition.x - 120;
		}

		facilityOutlinePanel.transform.localPosition = moddedPosition;
		CheckTutorialQuest (TutorialViewModel.GetCurrentQuestTutorial (TutorialName.SelectionOutlinePanelIndicator));
    }

	/// <summary>
	/// Two buttons share this handler. The construction button takes its id from the list item's
	/// data and leaves facility null because nothing is built yet, storing MasterFacilityId for the
	/// later build confirm. The detail button uses the existing facility at SelectedPanelId. Any
	/// other name passes null name, master and facility to the view.
	/// </summary>
	public void OnFacilityDetailButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			panelManager.BringIn(facilityDetailPanel);
			FacilityMaster facilityMaster = null;
			Facility facility = null;
			string ui_name = null;

			var buttonName = ptr.targetObj.transform.name;
			switch (buttonName)
			{
				case UI_NAME_FACILITY_CONSTRUCTION_BUTTON:
					{
						var button = (UIButton)ptr.targetObj;
						var data = (ConstructionMenuView.QueueItemListObject)button.transform.parent.GetComponent<UIListItemContainer>().data;
						MasterFacilityId = data.FacilityId;
						facilityMaster = GameModel.Current.Master.GetFacilityMaster(MasterFacilityId);
						ui_name = UI_NAME_FACILITY_CONSTRUCTION_BUTTON;
					}
					break;
				case UI_NAME_FACILITY_DETAIL_BUTTON:
					{
						facility = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage).GetFacility(SelectedPanelId);
						facilityMaster = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
						ui_name = UI_NAME_FACILITY_DETAIL_BUTTON;
					}
					break;
			}

			var facilityDetailView = facilityDetailPanel.GetComponent<FacilityDetailView>();
			facilityDetailView.SetFacilityDetail(ui_name, facilityMaster, facility);

			CheckTutorialQuest (TutorialViewModel.GetCurrentQuestTutorial (TutorialName.DecisionIndicator));
        }
    }

	/// <summary>
	/// These strings travel through the dialogs and come back to CommonDialogLeftButtonClicked's
	/// switch. Both sides use these constants, so the values only need to differ from each other.
	/// </summary>
	const string ACTION_TYPE_BUILD_FACILITY = "BuildFacility";
	const string ACTION_TYPE_EXTEND_FACILITY = "ExtendFacility";
	const string ACTION_TYPE_CHARGE_BUILD_FACILITY = "ChargeBuildFacility";
	const string ACTION_TYPE_CHARGE_EXTEND_FACILITY = "ChargeExtendFacility";
	const string ACTION_TYPE_DESTROY_FACILITY = "DestoryFacility";
	const string ACTION_TYPE_VILLAGE_TO_TERRITORY = "VillageToTerritory";
	const string ACTION_TYPE_FINISH_CONSTRUCTION_NOW = "FinishConstructionNow";
	const string ACTION_TYPE_REBUILD_FACILITY = "RebuildFacility";
	const string ACTION_TYPE_CHARGE_REBUILD_FACILITY = "ChargeRebuildFacility";
	
	void PopUpConfirmDialog(string message, string actionType)
	{
		PopUpConfirmDialog (message, actionType, null);
	}

	/// <summary>
	/// The tutorial is hidden before the dialog appears. The left button is given
	/// CommonDialogLeftButtonClicked with actionType and this gameObject. The right button is given
	/// CommonDialogRightButtonClicked with no argument, which only dismisses. dialogShowed receives
	/// the window once it is shown.
	/// </summary>
	void PopUpConfirmDialog(string message, string actionType, Action<CommonDialogWindow> dialogShowed)
	{
		HideTutorial ();

		GameModel.Current.ShowDialog(message, 
		     new CommonDialogWindow.ButtonBlockSendMessage(null, "CommonDialogLeftButtonClicked", actionType, gameObject),
		     new CommonDialogWindow.ButtonBlockSendMessage(null, "CommonDialogRightButtonClicked", null, gameObject),
				CommonDialogWindow.DialogSize.Auto, dialogShowed);
	}
	
	/// <summary>
	/// Each button runs its action, if one is given, and then closes the dialog.
	/// </summary>
	void PopUpConfirmDialog(string message, string acceptText, string declineText, Action accept, Action decline)
	{
		var acceptButton = new CommonDialogWindow.ButtonStruct(acceptText, _=>
		{
			if (accept != null)
				accept();
			GameModel.Current.CloseDialog();
		});
		var declineButton = new CommonDialogWindow.ButtonStruct(declineText, _=>
		{
			if (decline != null)
				decline();
			GameModel.Current.CloseDialog();
		});
		GameModel.Current.ShowDialog(message, acceptButton, declineButton);
	}

	/// <summary>
	/// Single-button notice whose only effect is to close itself.
	/// </summary>
	void PopUpMessageDialog(string message)
	{
		GameModel.Current.ShowDialog(
			message, new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Accept, 
				(text) => GameModel.Current.CloseDialog ()));
	}
	
	/// <summary>
	/// The finish-now button is rebound to ConfirmFinishConstructionNow on every open, before the
	/// queue list is refreshed.
	/// </summary>
	public void OnActionButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			DismissPanels ();
			panelManager.BringIn (facilityQueuePanel);
			var facilityQueueView = facilityQueuePanel.GetComponent<FacilityQueueView> ();
			facilityQueueView.FinishConstructionNowButton.SetInputDelegate (ConfirmFinishConstructionNow);
			facilityQueueView.UpdateFacilityQueuePanel();
		}
	}

	public void OnAreaButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			DismissPanels ();
			panelManager.BringIn(villageListPanel);
			var villageListView = villageListPanel.GetComponent<VillageListView>();
			villageListView.ShowVillageList(GameModel.Current.WorldMap.Village.CurrentVillageId);
		}
	}

	public void OnAttackButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			DismissPanels ();
			panelManager.BringIn(battleQueuePanel);
			battleQueuePanel.GetComponent<BattleQueueView>().UpdateBattleQueuePanel(() => {
				DismissPanels ();
			});
		}
	}

	/// <summary>
	/// These public overloads are EZGUI input delegates. They react only to TAP and forward to the
	/// parameterless checks.
	/// </summary>
	public void ConfirmBuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			ConfirmBuildFacility ();
		}
	}
	
	void ConfirmBuildFacility()
	{
		// Every confirm method blocks with the "village changing" notice while the current village
		// has a territory queue entry of operation kind 205 or 209.
		var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
			PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
		} else {
			var masterFacility = GameModel.Current.Master.GetFacilityMaster (MasterFacilityId);
			var message = string.Format (TermDefinition.Instance.BuildFacilityConfirmation, masterFacility.FacilityName);
			PopUpConfirmDialog(message, ACTION_TYPE_BUILD_FACILITY);
			CheckTutorialQuest (TutorialViewModel.GetCurrentQuestTutorial (TutorialName.ConfirmButtonIndicator));
		}
	}

	public void ConfirmChargeBuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			ConfirmChargeBuildFacility ();
		}
	}
	
	/// <summary>
	/// Charged variants also refuse while any queue item is still reloading. They then hand off to
	/// the charge-item popup, which reports back to CommonDialogLeftButtonClicked.
	/// </summary>
	void ConfirmChargeBuildFacility()
	{
		var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
			PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
		} else {
			if (HasWaitFacilityQueue(GameModel.Current.WorldMap.Village.CurrentVillageId)) {
				PopUpMessageDialog(TermDefinition.Instance.WaitReloadFacilityQueue);
			} else {
				var masterFacility = GameModel.Current.Master.GetFacilityMaster (MasterFacilityId);
				UseChargeItem (ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE, masterFacility, ACTION_TYPE_CHARGE_BUILD_FACILITY);
            }
		}
	}

	public void ConfirmExtendFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			ConfirmExtendFacility ();
		}
	}
	
	void ConfirmExtendFacility()
	{
		var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
			PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
		} else {
			var facility = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage).GetFacility (SelectedPanelId);
			var masterFacility = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId);
			var message = string.Format (TermDefinition.Instance.ExtendFacilityConfirmation, masterFacility.FacilityName);
			PopUpConfirmDialog(message, ACTION_TYPE_EXTEND_FACILITY);
			CheckTutorialQuest (TutorialViewModel.GetCurrentQuestTutorial (TutorialName.ConfirmButtonIndicator));
        }
	}

	public void ConfirmChargeExtendFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			ConfirmChargeExtendFacility ();
		}
	}
	
	void ConfirmChargeExtendFacility()
	{
		var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
			PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
		} else {
			if (HasWaitFacilityQueue(GameModel.Current.WorldMap.Village.CurrentVillageId)) {
				PopUpMessageDialog(TermDefinition.Instance.WaitReloadFacilityQueue);
			} else {
				var facility = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage).GetFacility(SelectedPanelId);
				var masterFacility = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId);
				UseChargeItem (ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE, masterFacility, ACTION_TYPE_CHARGE_EXTEND_FACILITY);
			}
		}
	}
	
	public void ConfirmRebuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			ConfirmRebuildFacility ();
		}
	}
	
	void ConfirmRebuildFacility()
	{
		var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
			PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
		} else {
			var facility = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage).GetFacility (SelectedPanelId);
			var masterFacility = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId);
			// The confirmation names both the current facility and the master it will be rebuilt
			// into, taken from RebuildFacilityId.
			var rebuildFacility = GameModel.Current.Master.GetFacilityMaster (masterFacility.RebuildFacilityId);

			var message = string.Format (TermDefinition.Instance.RebuildFacilityConfirmation, masterFacility.FacilityName, rebuildFacility.FacilityName);
			PopUpConfirmDialog(message, ACTION_TYPE_REBUILD_FACILITY);
		}
	}
	
	public void ConfirmChargeRebuildFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			ConfirmChargeRebuildFacility();
		}
	}

	void ConfirmChargeRebuildFacility()
	{
		var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
		if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
			PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
		} else {
			if (HasWaitFacilityQueue(GameModel.Current.WorldMap.Village.CurrentVillageId)) {
				PopUpMessageDialog(TermDefinition.Instance.WaitReloadFacilityQueue);
			} else {
				var facility = ((Village)GameModel.Current.WorldMap.Village.CurrentVillage).GetFacility(SelectedPanelId);
				var masterFacility = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId);
				UseChargeItem (ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_QUEUE, masterFacility, ACTION_TYPE_CHARGE_REBUILD_FACILITY);
			}
		}
	}

	/// <summary>
	/// ReloadTime is nullable, and only a positive value counts as waiting. An empty queue returns
	/// false.
	/// </summary>
	bool HasWaitFacilityQueue(int villageId)
	{
		foreach (var item in GameModel.Current.City.FacilityQueue.GetOrderedItems(villageId)) {
			if (item.ReloadTime != null && item.ReloadTime > 0) return true;
		}
		return false;
	}

	void ConfirmFinishConstructionNow(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			var queueTerritory = GameModel.Current.WorldMap.TerritoryQueue.GetByVillageID(GameModel.Current.WorldMap.Village.CurrentVillageId);
			if (queueTerritory != null && (queueTerritory.OperationKindId == 205 || queueTerritory.OperationKindId == 209)) {
				PopUpMessageDialog (TermDefinition.Instance.ThisVillageChanging);
			} else {
				// Finishing the whole queue is not tied to one facility, so no facility master is
				// passed.
				UseChargeItem (ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_EXEC_QUEUE, null, ACTION_TYPE_FINISH_CONSTRUCTION_NOW);
			}
		}
	}

	/// <summary>
	/// The popup receives CommonDialogLeftButtonClicked as its accept callback, so charged actions
	/// end in the same switch as plain ones.
	/// </summary>
	void UseChargeItem(ChargeItemMaster.ItemId itemId, FacilityMaster facilityMaster, string actionType)
	{
		var charge = GameModel.Current.Master.GetChargeMaster(itemId);
		GameModel.Current.ChargeItemPopupController.ShowAddQueueAndExecQueueConfirmDialog(charge, facilityMaster, actionType, CommonDialogLeftButtonClicked);
	}
	
	/// <summary>
	/// Slot 1 asks to turn the village into territory. The message is rebuilt at once and then
	/// every second by the UniRx timer, so the completion time follows GameModel.Current.Now.
	/// TakeUntilDisable stops the timer when the dialog object is disabled.
	/// </summary>
	public void ConfirmDestroyFacility(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			if (SelectedPanelId == 1) {
				int requiredTime = GameModel.Current.Master.SmallMasters.Data.SecondsOfVillageToTerritory;
				Func<string> getMessage = () => GetVillageToTerritoryDialogText(TimeSpan.FromSeconds(requiredTime), GameModel.Current.Now);
				PopUpConfirmDialog(getMessage(), ACTION_TYPE_VILLAGE_TO_TERRITORY, w => {
					Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(1)).TakeUntilDisable(w.gameObject).Subscribe(_ => w.SetDialogMessage(getMessage()));
				});
            }
            else {
				PopUpConfirmDialog(TermDefinition.Instance.DestroyFacilityConfirmation, ACTION_TYPE_DESTROY_FACILITY);
            }
		}
	}

	/// <summary>
	/// The text is the confirmation, a blank line, the required duration, then the completion time
	/// computed from currentTime plus requiredTime.
	/// </summary>
	string GetVillageToTerritoryDialogText(TimeSpan requiredTime, DateTime currentTime)
	{
		var t = TermDefinition.Instance;
		return t.DestroyVillageConfirmation + "\n\n" + t.RequiredTime + " " + Constants.GetTimeSpanString(requiredTime) + "\n" 
			+ t.ToTerritoryCompletionTime + " " + Utility.GetCompletionTimeStringWithYear(currentTime, requiredTime);
	}

	/// <summary>
	/// villageId and SelectedPanelId are read when the button is clicked, so they must still match
	/// what the dialog was opened for. Charged cases pass true as the last argument. The rebuild
	/// cases read RebuildFacilityId.Value, which requires the master to have a rebuild target. An
	/// unrecognised action calls no model but still dismisses.
	/// </summary>
	void CommonDialogLeftButtonClicked(string actionType)
	{
		var cityModel = GameModel.Current.City;
		var villageId = GameModel.Current.WorldMap.Village.CurrentVillageId;
		var worldMapModel = GameModel.Current.WorldMap;
		
		switch (actionType) {
		case ACTION_TYPE_BUILD_FACILITY:
			HideTutorial();
			cityModel.FacilityQueue.Build (villageId, SelectedPanelId, MasterFacilityId);
			break;
		case ACTION_TYPE_EXTEND_FACILITY:
			HideTutorial();
			cityModel.FacilityQueue.Extend (villageId, SelectedPanelId);
			break;
		case ACTION_TYPE_CHARGE_BUILD_FACILITY:
			cityModel.FacilityQueue.Build (villageId, SelectedPanelId, MasterFacilityId, true);
			break;
		case ACTION_TYPE_CHARGE_EXTEND_FACILITY:
			cityModel.FacilityQueue.Extend (villageId, SelectedPanelId, true);
			break;
		case ACTION_TYPE_DESTROY_FACILITY:
			cityModel.FacilityQueue.Destroy (villageId, SelectedPanelId);
			break;
		case ACTION_TYPE_VILLAGE_TO_TERRITORY:
			worldMapModel.VillageToTerritory (villageId);
			break;
		case ACTION_TYPE_FINISH_CONSTRUCTION_NOW:
			cityModel.FacilityQueue.FinishConstructionNow (villageId);
			break;
		case ACTION_TYPE_REBUILD_FACILITY: {
				var facility = GameModel.Current.WorldMap.Village.Villages.GetById<Village> (villageId).GetFacility (SelectedPanelId);
				var rebuildFacilityId = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId).RebuildFacilityId.Value;
				cityModel.FacilityQueue.Rebuild (villageId, SelectedPanelId, rebuildFacilityId);
				break;
			}
		case ACTION_TYPE_CHARGE_REBUILD_FACILITY: {
				var facility = GameModel.Current.WorldMap.Village.Villages.GetById<Village> (villageId).GetFacility (SelectedPanelId);
				var rebuildFacilityId = GameModel.Current.Master.GetFacilityMaster (facility.FacilityId).RebuildFacilityId.Value;
				cityModel.FacilityQueue.Rebuild (villageId, SelectedPanelId, rebuildFacilityId, true);
				break;
		}
		}
		
		// Every accepted action closes all panels and the dialog.
		DismissPanels();
	}
	
	void CommonDialogRightButtonClicked()
	{
		DismissPanels();
	}

	void BackButtonClicked()
	{
		panelManager.MoveBack();
	}

	/// <summary>
	/// Closes only panelManager's panels. DismissPanels also closes the construction panel and
	/// dialog, clears the highlight and raises OnCityControllerDismiss.
	/// </summary>
	public void DismissManagedPanels() {
		panelManager.Dismiss();
	}
	/// <summary>
	/// Also subscribed to the web view's Opened event, so opening the web view closes all of this.
	/// </summary>
	public void DismissPanels()
	{
		constructionPanel.Dismiss ();
		panelManager.Dismiss ();

		if (facilityView) {
			facilityView.OnFacilitySelected (false);
		}
		GameModel.Current.CloseDialog ();

		if (OnCityControllerDismiss != null)
			OnCityControllerDismiss ();
	}
	
	#endregion

	/// <summary>
	/// The next village unlocks only when accumulated fame is strictly greater than the threshold
	/// at the zero-based index, and the advice call receives index + 1. With index 0, a threshold
	/// of 100 and fame 101, UnlockNewVillage(1) is called. A null index does nothing.
	/// </summary>
	void CheckFameForNewVillage()
	{
		var masterList = GameModel.Current.Master.RequireFameForVillageMaster;
		var nextVillageIndex = GameModel.Current.City.GetNextVillageIndex();
		var resourceStatus = GameModel.Current.City.ResourceStatus;
		if (nextVillageIndex != null && resourceStatus.CalculatedAccumulatedFame > masterList[(int)nextVillageIndex]) {
			GameModel.Current.Advice.UnlockNewVillage((int)nextVillageIndex + 1);
        }
    }

	/// <summary>
	/// Passing null makes listeners hide the current tutorial indicator.
	/// </summary>
	public void CheckTutorialQuest(Tutorial tutorial)
	{
		if (OnCheckTutorialQuest != null)
			OnCheckTutorialQuest (tutorial);
    }

	/// <summary>
	/// True while either facility panel, detail or outline, is active.
	/// </summary>
	public bool GetFacilityPanelActive(){
		return Utility.IsActive(facilityDetailPanel.gameObject) || Utility.IsActive(facilityOutlinePanel.gameObject);
    }

	public void HideTutorial()
	{
		CheckTutorialQuest (null);
	}
}
