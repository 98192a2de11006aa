/*
 * Drives the city-screen tutorial for the player's current key quest. Events from the city
 * controller, the facility outline view and the facility build queue call CheckTutorialQuest,
 * which looks at the key quest and the tutorial step and starts a coroutine. The coroutine waits
 * one frame, checks the selected panel or chosen facility, then has SetTutorial spawn a
 * TutorialGuide prefab at a position taken from panel coordinates or from the GUI camera. Spawned
 * guides are kept in guideObjectList so that HideTutorialGuide can destroy them together. The
 * isWaitingTutorialQueue flag stops new indicator steps while a build is queued. A separate
 * goddess balloon that announces the key quest is also managed here.
 */
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;

class CityTutorialController : GameEventDrivenBehavior
{
	[SerializeField]
	CityController cityController;
	[SerializeField]
	UIPanelManager panelManager;
	[SerializeField]
	FacilityOutlineView facilityOutlineView;

	TutorialView _view;
	GameObject guiCamera;
	/// <summary>
	/// Every guide spawned by SetTutorial, newest last; HideTutorialGuide destroys and clears them
	/// all.
	/// </summary>
	List<GameObject> guideObjectList;

	/// <summary>
	/// Set true once the waiting-queue message is shown. While it is true, none of the indicator
	/// coroutines start. It is cleared by a queue Remove for the current village, or by an
	/// unhandled tutorial step name.
	/// </summary>
	bool isWaitingTutorialQueue;

	//txt設定ちょうせつ用フィールド
	int confirmButtonLocalPositionX = 48;
	/// <summary>
	/// Horizontal offsets added to the GUI camera x to place indicators over the confirm button and
	/// the level-up button.
	/// </summary>
	int facilityDetailViewLevelUpButtonLocalPositionX = 50;

	/// <summary>
	/// Looks up the facility on the panel the city controller has selected. Callers treat null as
	/// an empty panel, which means the establishing flow.
	/// </summary>
	Solleren.TSS.RPC.Facility GetSelectedPanelFacility()
	{
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		return village.GetFacility(cityController.SelectedPanelId);
	}

	/// <summary>
	/// Counts facilities of one kind in the current village. It gates the location step: 0 for a
	/// first establishment, 1 for the second field.
	/// </summary>
	int CountFacility(FacilityMaster.FacilityIdDefinitions facilityId)
	{
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		return village.Facility.Where(x => x.FacilityId == (int)facilityId).Count();
	}

	//テキスト表示用カメラのポジション
	Vector3	GetCameraPOS()
	{
		return guiCamera.transform.position;
	}

	/// <summary>
	/// The GUI camera is looked up by name. Every camera-relative placement and the balloon parent
	/// depend on it.
	/// </summary>
	void Awake()
	{
		// イベント実行用
		guiCamera = GameObject.Find("GUICamera");
	}

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		// Handlers are removed in UnsubscribeModel, so both methods must list the same events.
		model.City.FacilityQueue.Updated += OnFacilityQueueUpdated;
		model.User.KeyQuestUpdated += KeyQuestUpdated;

		// Runs once straight away, so the balloon can appear without waiting for a key quest
		// update.
		CheckKeyQuest();

	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		model.City.FacilityQueue.Updated -= OnFacilityQueueUpdated;
		model.User.KeyQuestUpdated -= KeyQuestUpdated;
	}

	void Start()
	{
		cityController.OnCheckTutorialQuest += CheckTutorialQuest;
		// Each subscription is paired with an AddDisposable entry that removes the same handler
		// when it is disposed.
		this.AddDisposable(cityController, x => x.OnCheckTutorialQuest -= CheckTutorialQuest);

		cityController.OnCityControllerDismiss += OnCityControllerDismiss;
		this.AddDisposable(cityController, x => x.OnCityControllerDismiss -= OnCityControllerDismiss);

		facilityOutlineView.FacilityTutorialChanged += SetTutorial;
		this.AddDisposable(facilityOutlineView, x => x.FacilityTutorialChanged -= SetTutorial);

		// サーバー準拠おためしいれこみ
		SetGame(GameModel.Current);

		// Must exist before any SetTutorial or HideTutorialGuide call, because both use this list.
		guideObjectList = new List<GameObject>();
	}

	/// <summary>
	/// Routes a tutorial step to the handler for the current unfinished key quest. For level-up
	/// quests the level passed is the level the facility has before the upgrade, so FieldLevelUpTo3
	/// looks for a level-2 field. A completed quest shows the finished-queue message. A missing key
	/// quest or tutorial hides all guides.
	/// </summary>
	public void CheckTutorialQuest(Tutorial tutorial)
	{
		var keyQuest = GameModel.Current.User.KeyQuest;

		if (keyQuest != null && tutorial != null)
		{
			if (keyQuest.IsComplete == false)
			{
				switch ((QuestID)keyQuest.QuestId)
				{
					case QuestID.CastleLevelUpTo2:
					{
						QuestLevelUp(tutorial, FacilityMaster.FacilityIdDefinitions.Castle, 1);
						break;
					}
					case QuestID.FieldEstablishing:
					{
						QuestEstablishing(tutorial, FacilityMaster.FacilityIdDefinitions.Field);
						break;
					}
					case QuestID.FieldLevelUpTo2:
					{
						QuestLevelUp(tutorial, FacilityMaster.FacilityIdDefinitions.Field, 1);
						break;
					}
					case QuestID.StorehouseLevelUpTo2:
					{
						QuestLevelUp(tutorial, FacilityMaster.FacilityIdDefinitions.Storehouse, 1);
						break;
					}
					case QuestID.FieldLevelUpTo3:
					{
						QuestLevelUp(tutorial, FacilityMaster.FacilityIdDefinitions.Field, 2);
						break;
					}
					case QuestID.StorehouseEstablishing:
					{
						QuestEstablishing(tutorial, FacilityMaster.FacilityIdDefinitions.Storehouse);
						break;
					}
					case QuestID.ManaTreeEstablishing:
					{
						QuestEstablishing(tutorial, FacilityMaster.FacilityIdDefinitions.Mana_Tree);
						break;
					}

					case QuestID.ManaTreeLevelUpTo2:
					{
						QuestLevelUp(tutorial, FacilityMaster.FacilityIdDefinitions.Mana_Tree, 1);
						break;
					}
					case QuestID.FieldEstablishingOfSecond:
					{
						QuestEstablishingOfSecond(tutorial, FacilityMaster.FacilityIdDefinitions.Field);
						break;
					}
				}
			}
			else
			{
				FinishFacilityQueueTutorial();
			}
		}
		else
		{
			HideTutorialGuide();
		}
	}

	/// <summary>
	/// Handles each step of building a first facility of one kind. Each indicator starts only when
	/// no build wait is in progress. The location step additionally needs that none of the kind
	/// exists yet.
	/// </summary>
	void QuestEstablishing(Tutorial tutorial, FacilityMaster.FacilityIdDefinitions facilityId)
	{
		switch (tutorial.Name)
		{
			case TutorialName.LocationIndicator:
			{
				if (isWaitingTutorialQueue == false && CountFacility(facilityId) == 0)
				{
					StartCoroutine(SearchTutorialPanelPosition());
				}

				break;
			}

			case TutorialName.SelectionIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowConstructionMenuTutorial(facilityId));
				}

				break;
			}

			case TutorialName.DecisionIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowFacilityDetailEstablishingTutorial(facilityId));
				}

				break;
			}

			case TutorialName.ConfirmButtonIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowEstablishingConfimationTutorial(facilityId));
				}

				break;
			}

			case TutorialName.WaitingQueueMessage:
			{
				// Level 0 is passed because the facility being built is looked up at level 0, and
				// its build time is read from the level-1 master.
				WaitFacilityQueueTutorial(facilityId, 0);
				break;
			}
			default:
			{
				this.isWaitingTutorialQueue = false;
				break;
			}
		}
	}

	/// <summary>
	/// Same step flow as establishing, but aimed at an existing facility of the given kind and
	/// current level.
	/// </summary>
	void QuestLevelUp(Tutorial tutorial, FacilityMaster.FacilityIdDefinitions facilityId, int facilityLevel)
	{
		switch (tutorial.Name)
		{
			case TutorialName.LocationIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(SearchLevelUpTutorialPanelPosition(facilityId, facilityLevel));
				}
				break;
			}

			case TutorialName.SelectionOutlinePanelIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowFacilityOutlineLevelUpTutorial(facilityId, facilityLevel));
				}

				break;
			}

			case TutorialName.DecisionIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowFacilityDetailLevelUpTutorial(facilityId, facilityLevel));
				}

				break;
			}

			case TutorialName.ConfirmButtonIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowLevelUpConfimationTutorial(facilityId, facilityLevel));
				}

				break;
			}

			case TutorialName.WaitingQueueMessage:
			{
				WaitFacilityQueueTutorial(facilityId, facilityLevel);
				break;
			}
			default:
			{
				this.isWaitingTutorialQueue = false;
				break;
			}
		}
	}

	/// <summary>
	/// Same as QuestEstablishing, except that the location step needs exactly one facility of the
	/// kind to exist already.
	/// </summary>
	void QuestEstablishingOfSecond(Tutorial tutorial, FacilityMaster.FacilityIdDefinitions facilityId)
	{
		switch (tutorial.Name)
		{
			case TutorialName.LocationIndicator:
			{
				if (isWaitingTutorialQueue == false && CountFacility(facilityId) == 1)
				{
					StartCoroutine(SearchTutorialPanelPosition());
				}

				break;
			}

			case TutorialName.SelectionIndicator:
			{
				if (this.isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowConstructionMenuTutorial(facilityId));
				}

				break;
			}

			case TutorialName.DecisionIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowFacilityDetailEstablishingTutorial(facilityId));
				}

				break;
			}

			case TutorialName.ConfirmButtonIndicator:
			{
				if (isWaitingTutorialQueue == false)
				{
					StartCoroutine(ShowEstablishingConfimationTutorial(facilityId));
				}
				break;
			}

			case TutorialName.WaitingQueueMessage:
			{
				WaitFacilityQueueTutorial(facilityId, 0);
				break;
			}
			default:
			{
				this.isWaitingTutorialQueue = false;
				break;
			}
		}
	}

	void FinishFacilityQueueTutorial()
	{
		// Position is a fixed offset from the GUI camera: 71 to the right and 110 up.
		SetTutorial(
			TutorialViewModel.GetCurrentQuestTutorial(TutorialName.FinishedQueueMessage),
			new Vector2(GetCameraPOS().x + 71f, GetCameraPOS().y + 110f));
	}

	/// <summary>
	/// Waits one frame, then points at the first free panel. List index i maps to panel id i+1, and
	/// the indices listed in badPOS are never chosen. Example: if panels 1 to 3 are skipped
	/// (indices 0 to 2) and panel 4 is empty, the indicator goes 5 units above position index 3. If
	/// no free panel exists, no location indicator is shown.
	/// </summary>
	IEnumerator SearchTutorialPanelPosition()
	{
		yield return null;

		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;

		int i = 0;
		int[] badPOS = { 0, 1, 2, 5, 10 };//気に入らん
		var panelPositionList = CityViewModel.GetPanelPositionList(village.BackgroundId);
		foreach (var pos in panelPositionList)
		{
			if (badPOS.Contains(i) == false)
			{
				float x = pos.X;
				float y = pos.Y + 5;

				var facility = village.GetFacility(i + 1); //1以上の整数
				if (facility == null)
				{
					SetTutorial(
						TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator),
						new Vector3(x, y, -100));

					break;//見つけたらbreak
				}
			}
			i++;//まわりながら足していく
		}

		// When the facility panel is inactive, the panel message is added as well. Unless that
		// tutorial is marked Duplicate, SetTutorial first removes the location indicator.
		if (cityController.GetFacilityPanelActive() == false)
		{
			SetTutorial(
				TutorialViewModel.GetCurrentQuestTutorial(TutorialName.PanelMessage),
				new Vector2(GetCameraPOS().x + 83f, GetCameraPOS().y + 110f));
		}
	}

	/// <summary>
	/// Panel ids start at 1 here, and the list index advances with them. The first facility that
	/// matches kind and level and is not being destroyed gets the indicator, 25 units above its
	/// panel position.
	/// </summary>
	IEnumerator SearchLevelUpTutorialPanelPosition(
		FacilityMaster.FacilityIdDefinitions facilityId,
		int facilityLevel)
	{
		yield return null;

		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;

		int i = 1;
		var panelPositionList = CityViewModel.GetPanelPositionList(village.BackgroundId);
		foreach (var pos in panelPositionList)
		{
			var facility = village.GetFacility(i);
			if (facility != null && facility.FacilityId == (int)facilityId && facility.FacilityLevel == facilityLevel && facility.IsDestroying == false)
			{
				float x = pos.X;
				float y = pos.Y + 25;

				SetTutorial(
					TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator),
					new Vector3(x, y, -100));

				break;
			}
			i++;
		}

		if (cityController.GetFacilityPanelActive() == false)
		{
			SetTutorial(
				TutorialViewModel.GetCurrentQuestTutorial(TutorialName.PanelMessage),
				new Vector2(GetCameraPOS().x + 83f, GetCameraPOS().y + 110f));
		}
	}
	/// <summary>
	/// Looks for a facility of the kind and level that is being built and not destroyed. The
	/// message is shown only once per wait, because the flag is set before it is shown.
	/// </summary>
	void WaitFacilityQueueTutorial(FacilityMaster.FacilityIdDefinitions facilityId, int facilityLevel)
	{
		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		var facility = village.Facility.FirstOrDefault(x => x.FacilityId == (int)facilityId && x.FacilityLevel == facilityLevel && !x.IsDestroying && x.IsBuilding);

		if (facility != null && isWaitingTutorialQueue == false)
		{
			isWaitingTutorialQueue = true;

			var facilityMaster = GameModel.Current.Master.GetFacilityMaster((int)facilityId);
			// The time shown is the one for the next level, facilityLevel + 1.
			var nextFacilityLevelMaster = facilityMaster.GetFacilityLevelMaster(facilityLevel + 1);
			string requiredTime = nextFacilityLevelMaster.TimeRequired.ToString();

			var originalWaittingQueue = TutorialViewModel.GetCurrentQuestTutorial(TutorialName.WaitingQueueMessage);
			var waittingQueue = originalWaittingQueue.Clone();
			// The time string fills the text's format placeholder. It is written to the clone, not
			// to the object GetCurrentQuestTutorial returned.
			waittingQueue.Text = string.Format(waittingQueue.Text, requiredTime);

			SetTutorial(
				waittingQueue,
				new Vector2(GetCameraPOS().x + 78f, GetCameraPOS().y + 110f));
		}
	}

	IEnumerator ShowConstructionMenuTutorial(FacilityMaster.FacilityIdDefinitions facilityId)
	{
		// The construction list is scrolled back to item 0 unless its snapped item index is 2. The
		// one-frame yield lets the scroll take effect before the indicator is placed.
		var scrollList = cityController.ConstructionMenuView.transform.FindChild("FacilityMasterList").GetComponent<UIScrollList>();
		if (scrollList.SnappedItem.Index != 2)
		{
			scrollList.ScrollToItem(0, 0f);
		}

		yield return null;

		//見て見ぬフリ開始
		var SelectedPanel = GetSelectedPanelFacility();

		var cameraPos = GetCameraPOS();
		float CameraX = cameraPos.x;
		float CameraY = GetCameraPOS().y;
		// Horizontal offsets from the camera: Field -152, Storehouse -75, Mana_Tree +2. Other
		// kinds keep -152.
		var offset = -152;
		switch (facilityId)
		{
			case FacilityMaster.FacilityIdDefinitions.Field:
			{
				offset = offset;
				break;
			}
			case FacilityMaster.FacilityIdDefinitions.Storehouse:
			{
				offset += 77;
				break;
			}
			case FacilityMaster.FacilityIdDefinitions.Mana_Tree:
			{
				offset += 154;
				break;
			}
		}

		//① カメラポジションで毎回調整
		CameraX += offset;
		CameraY -= 88f;

		//見て見ぬフリ終了

		if (SelectedPanel == null)
		{
			// Shown only when the selected panel is empty, placed 88 units below the camera.
			SetTutorial(
	TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionIndicator)
	, new Vector2(CameraX, CameraY));
		}
	}

	/// <summary>
	/// Points at the decision control only if the selected panel is empty and the facility chosen
	/// in the controller is the quest's kind. Otherwise all guides are hidden.
	/// </summary>
	IEnumerator ShowFacilityDetailEstablishingTutorial(FacilityMaster.FacilityIdDefinitions facilityId)
	{
		yield return null;

		var masterFacilityMaster = GameModel.Current.Master.GetFacilityMaster(cityController.MasterFacilityId);
		var SelectedPanel = GetSelectedPanelFacility();

		if (SelectedPanel == null && masterFacilityMaster != null && masterFacilityMaster.FacilityId == (int)facilityId)
		{
			SetTutorial(
	TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator)
		, new Vector2(GetCameraPOS().x, GetCameraPOS().y - 70f));
		}
		else
		{
			HideTutorialGuide();
		}
	}

	/// <summary>
	/// Confirmation for establishing needs the same conditions as the decision step. The indicator
	/// sits confirmButtonLocalPositionX to the right of the camera.
	/// </summary>
	IEnumerator ShowEstablishingConfimationTutorial(FacilityMaster.FacilityIdDefinitions facilityId)
	{
		yield return null;

		var SelectedPanel = GetSelectedPanelFacility();
		var cameraPos = GetCameraPOS();
		var masterFacilityMaster = GameModel.Current.Master.GetFacilityMaster(cityController.MasterFacilityId);
		if (SelectedPanel == null & (masterFacilityMaster != null && masterFacilityMaster.FacilityId == (int)facilityId))
		{
			SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator),
				new Vector2(cameraPos.x + confirmButtonLocalPositionX, cameraPos.y));
		}
	}

	/// <summary>
	/// Confirmation for level-up needs the selected facility to match kind and current level and
	/// not be under destruction.
	/// </summary>
	IEnumerator ShowLevelUpConfimationTutorial(
		FacilityMaster.FacilityIdDefinitions facilityId,
		int facilityLevel)
	{
		yield return null;

		var SelectedPanel = GetSelectedPanelFacility();
		var cameraPos = GetCameraPOS();
		if (SelectedPanel != null &&
			SelectedPanel.FacilityId == (int)facilityId &&
			SelectedPanel.FacilityLevel == facilityLevel &&
			SelectedPanel.IsDestroying == false)
		{
			SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.ConfirmButtonIndicator),
				new Vector2(cameraPos.x + confirmButtonLocalPositionX, cameraPos.y));
		}
	}

	/// <summary>
	/// The x position follows the outline panel position reported by the controller, plus 51, at
	/// camera height.
	/// </summary>
	IEnumerator ShowFacilityOutlineLevelUpTutorial(
	FacilityMaster.FacilityIdDefinitions facilityId,
	int facilityLevel)
	{
		yield return null;

		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		var SelectedPanel = village.GetFacility(cityController.SelectedPanelId);
		if (SelectedPanel != null &&
			SelectedPanel.FacilityId == (int)facilityId &&
			SelectedPanel.FacilityLevel == facilityLevel &&
			SelectedPanel.IsDestroying == false)
		{
			var outlinePos = cityController.FacilityOutlinePanelPOS;
			var correction = 51;
			SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.SelectionOutlinePanelIndicator),
				new Vector2(outlinePos.x + correction, GetCameraPOS().y));
		}
	}

	/// <summary>
	/// Same facility checks as the level-up confirmation. The indicator sits 50 right of and 70
	/// below the camera.
	/// </summary>
	IEnumerator ShowFacilityDetailLevelUpTutorial(
	FacilityMaster.FacilityIdDefinitions facilityId,
	int facilityLevel)
	{
		yield return null;

		var cameraPos = guiCamera.transform.position;

		var village = GameModel.Current.WorldMap.Village.CurrentVillage as Village;
		var SelectedPanel = village.GetFacility(cityController.SelectedPanelId);
		if (SelectedPanel != null &&
			SelectedPanel.FacilityId == (int)facilityId &&
			SelectedPanel.FacilityLevel == facilityLevel &&
			SelectedPanel.IsDestroying == false)
		{
			var buttonOffset = facilityDetailViewLevelUpButtonLocalPositionX;
			SetTutorial(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.DecisionIndicator),
				new Vector2(cameraPos.x + buttonOffset, cameraPos.y - 70f));
		}
	}

	/// <summary>
	/// Only the first queue item for the current village decides the outcome; items for other
	/// villages are passed over. Remove ends the build wait and hides the guides. Add replays the
	/// waiting-queue step so its message appears.
	/// </summary>
	void OnFacilityQueueUpdated(QueueUpdateType type, IEnumerable<QueueFacility> items)
	{
		var keyQuest = GameModel.Current.User.KeyQuest;
		if (keyQuest != null)
		{
			foreach (var item in items)
			{
				// Items whose QueueId is int.MaxValue are passed over.
				if (item.QueueId == int.MaxValue) continue;
				if (item.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId &&
					type == QueueUpdateType.Remove)
				{
					isWaitingTutorialQueue = false;
					HideTutorialGuide();
					break;
				}
				else if (item.VillageId == GameModel.Current.WorldMap.Village.CurrentVillageId &&
					type == QueueUpdateType.Add)
				{
					CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.WaitingQueueMessage));
					break;
				}
			}
		}
	}

	/// <summary>
	/// When no build wait is in progress, the tutorial restarts from the location step.
	/// </summary>
	public void OnCityControllerDismiss()
	{
		if (!isWaitingTutorialQueue)
			CheckTutorialQuest(TutorialViewModel.GetCurrentQuestTutorial(TutorialName.LocationIndicator));
	}

	/// <summary>
	/// A guide appears only if the tutorial belongs to the current key quest and that quest is one
	/// of the tutorial quests listed. A tutorial that is not marked Duplicate replaces all existing
	/// guides, while a Duplicate one is added beside them.
	/// </summary>
	void SetTutorial(Tutorial tutorial, Vector3 pos)
	{
		var keyQuest = GameModel.Current.User.KeyQuest;
		if (tutorial != null && keyQuest != null)
		{
			if (keyQuest != null && keyQuest.QuestId == (int)tutorial.QuestID)
			{
				//集合
				if (keyQuest.QuestId == (int)QuestID.FieldEstablishing ||
					keyQuest.QuestId == (int)QuestID.StorehouseEstablishing ||
					keyQuest.QuestId == (int)QuestID.FieldLevelUpTo2 ||
					keyQuest.QuestId == (int)QuestID.StorehouseLevelUpTo2 ||
					keyQuest.QuestId == (int)QuestID.ManaTreeEstablishing ||
					keyQuest.QuestId == (int)QuestID.ManaTreeLevelUpTo2 ||
					keyQuest.QuestId == (int)QuestID.CastleLevelUpTo2 ||
					keyQuest.QuestId == (int)QuestID.FieldEstablishingOfSecond ||
					keyQuest.QuestId == (int)QuestID.FieldLevelUpTo3)
				{
					if (!tutorial.Duplicate)
						HideTutorialGuide();

					var obj = Instantiate(Resources.Load("Common/Prefabs/TutorialGuide")) as GameObject;

					// Location indicators are placed by panel coordinates and hang under this
					// object. The others are placed by camera offsets and hang under the GUI
					// camera.
					obj.transform.parent =
						tutorial.Name == TutorialName.LocationIndicator ? this.transform : guiCamera.transform;
					guideObjectList.Add(obj);

					_view = obj.GetComponent<TutorialView>();
					if (tutorial != null)
					{
						_view.Show(tutorial, pos);
					}
					else
					{
						_view.Hide();
					}
				}
			}
		}
		else
		{
			HideTutorialGuide();
		}
	}

	void HideTutorialGuide()
	{
		guideObjectList.ForEach(obj => Destroy(obj));
		guideObjectList.Clear();
	}

	/// <summary>
	/// Stops every coroutine here, including the endless balloon visibility loop.
	/// </summary>
	void OnDisable() {
		this.StopAllCoroutines();
	}

	void KeyQuestUpdated(Quest quest)
	{
		CheckKeyQuest();
	}

	GameObject keyQuestBalloon;
	/// <summary>
	/// Acts only while the balloon-shown flag is false. It hides any existing balloon. If the key
	/// quest navigates to the City scene, it shows the balloon and sets the flag, so later calls do
	/// nothing until that flag is false again.
	/// </summary>
	void CheckKeyQuest()
	{
		if (GameModel.Current.User.IsKeyQuestBalloonShowed == false)
		{
			if (keyQuestBalloon != null)
			{
				Utility.SetActiveRecursively(keyQuestBalloon, false);
			}

			if (GameModel.Current.User.KeyQuest != null &&
				GameModel.Current.User.KeyQuest.KeyQuest != null &&
				GameModel.Current.User.KeyQuest.NavigateSceneName == "City")
			{
				// The balloon is created once and reused, parented to the GUI camera at a fixed
				// local position.
				if (keyQuestBalloon == null)
				{
					var goddessBalloonPrefab = Resources.Load("Tutorial/Prefabs/GoddessBalloon");
	
					keyQuestBalloon = Instantiate(goddessBalloonPrefab) as GameObject;
					keyQuestBalloon.transform.parent = guiCamera.transform;

					keyQuestBalloon.transform.localPosition = new Vector3(18, 96, 130);
				}
				Utility.SetActiveRecursively(keyQuestBalloon, true);
				GameModel.Current.User.IsKeyQuestBalloonShowed = true;

				GoddessBalloonView goddessBalloonView = keyQuestBalloon.GetComponent<GoddessBalloonView>();
				goddessBalloonView.SetKeyQuest();

				StartCoroutine(CheckKeyQuestVisible());
			}
		}
	}

	/// <summary>
	/// Loops until coroutines are stopped. Whenever the panel manager has a current panel open, the
	/// balloon is hidden.
	/// </summary>
	IEnumerator CheckKeyQuestVisible()
	{
		while (true)
		{
			yield return 0.1f;

			if (panelManager.CurrentPanel != null)
			{
				GoddessBalloonView panel = keyQuestBalloon.GetComponent<GoddessBalloonView>();
				panel.Hide();
			}
		}
	}
}
