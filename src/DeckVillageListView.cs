/*
 * Shows a panel with two radio lists: the player's villages, and the unit slots of the chosen
 * village. Confirming passes the chosen village to a callback and stores the chosen unit as the
 * card model's current unit. The fields villageId and unitId hold the pending selection: touch
 * handlers and CreateUnitList write them, and only OnConfirmButton commits them. Initialize has to
 * run before the object is enabled, because OnEnable builds the unit list through the controller.
 * Closing dismisses the panel without writing either value.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;

public class DeckVillageListView : MonoBehaviour
{
	/// <summary>
	/// All village buttons share this radio group, so only one village can be selected at a time.
	/// </summary>
	private const int villageGroupId = 0;

	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private GameObject listItemPrefab;
		
	[SerializeField]
	private UIScrollList villageList;

	[SerializeField]
	private UIScrollList unitList;

	[SerializeField]
	private UIButton acceptButton;

	[SerializeField]
	private SpriteText villageListTitleText;

	[SerializeField]
	private SpriteText unitListTitleText;

	DeckControllerBase controller;
	private UIPanelManager panelManager;
	int unitId;
	int villageId;
	System.Action<int, bool> setEditingVillage;
	System.Action ShowTutorial;
		
	void Awake()
	{
		// The panel manager is found by scene object name and is used later to dismiss the panel.
		panelManager = GameObject.Find("UIPanelManager").GetComponent<UIPanelManager>();
	}
		
	void Start()
	{
		acceptButton.SetInputDelegate(OnConfirmButton);
		background.CloseButton.SetInputDelegate(OnPressClose);
		acceptButton.Text = TermDefinition.Instance.Confirm;
		background.Title = TermDefinition.Instance.Header_SelectOrganizationTroopUnits;
		villageListTitleText.Text = "[#24162A]" + TermDefinition.Instance.TerritoryBase;
		unitListTitleText.Text = "[#24162A]" + TermDefinition.Instance.AssignedTroops;
		// Unity calls Start after the first OnEnable, so this resets the pending unit to the
		// model's current unit.
		unitId = controller.CardModel.CurrentUnitId;
		villageId = controller.MapModel.Village.CurrentVillageId;
	}

	void OnEnable()
	{
		// OnEnable runs each time the panel is shown, so both lists are emptied first to keep
		// items from piling up.
		villageList.ClearList(true);
		unitList.ClearList(true);
		acceptButton.spriteText.gameObject.SetActive(true);
		CreateVillageList();
		villageId = controller.MapModel.Village.CurrentVillageId;
		// false keeps the model's current unit highlighted instead of the village's first unit.
		CreateUnitList(villageId, false);
	}

	public void Initialize(DeckControllerBase controller, System.Action<int, bool> setEditingVillage)
	{
		this.controller = controller;
		this.setEditingVillage = setEditingVillage;
	}

	public void InitializeTutorial(System.Action ShowTutorial, System.Action HideTutorial)
	{
		this.ShowTutorial = ShowTutorial;
	}
		
	void CreateVillageList()
	{
		if(controller != null && controller.MapModel.Village.Villages != null)
		{
			foreach(var item in controller.MapModel.Village.Villages)
			{
				var obj = Instantiate(listItemPrefab) as GameObject;
				var listItemBtn = obj.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(210f, 38f));
				listItemBtn.RadioButton.useParentForGrouping = false;
				listItemBtn.RadioButton.SetGroup(villageGroupId);
				listItemBtn.RadioButton.Text = item.VillageName;
				// Pre-selects the button for the model's current village.
				listItemBtn.RadioButton.Value = item.VillageId == controller.MapModel.Village.CurrentVillageId ? true : false;
				listItemBtn.RadioButton.SetInputDelegate(OnTouchVillageButton);
				// The village id is stored on the button so that OnTouchVillageButton can read it
				// back.
				listItemBtn.RadioButton.data = item.VillageId;
				var container = obj.gameObject.GetComponent<UIListItemContainer>();
				villageList.AddItem(container);
			}
		}
	}

	void CreateUnitList(int villageId, bool selectTopUnit)
	{
		List<Unit> units = controller.CardModel.Units.GetByVillageId(villageId);
		Cache<List<UnitUnlockMaster>> unitUnlockMessages = GameModel.Current.Master.UnitUnlockMessages;
		// Builds one row per unlock message plus one; rows below units.Count are real units and
		// the rest are locked. For example, 3 messages and 2 units give 4 rows: Unit1 and Unit2
		// can be selected, while Unit3 and Unit4 show GetUnitLockText(2) and GetUnitLockText(3).
		for (int i=0; i<unitUnlockMessages.Data.Count+1; i++)
		{
			var obj = Instantiate(listItemPrefab) as GameObject;
			var listItemBtn = obj.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(190f, 38f));
			var container = obj.gameObject.GetComponent<UIListItemContainer>();
			listItemBtn.RadioButton.useParentForGrouping = false;
			// The group id is the village id, so the unit buttons of one village form one radio
			// group.
			listItemBtn.RadioButton.SetGroup(villageId);
			if (i < units.Count && units[i] != null)
			{
				// With selectTopUnit set, the pending unit becomes the village's first unit, so
				// switching villages pre-selects row 1.
				unitId = selectTopUnit ? units[0].UnitId : controller.CardModel.CurrentUnitId;
				listItemBtn.RadioButton.Value = units[i].UnitId == unitId ? true : false;
				listItemBtn.RadioButton.data = units[i].UnitId;
				listItemBtn.RadioButton.SetInputDelegate(OnTouchUnitButton);
				listItemBtn.RadioButton.Text = TermDefinition.Instance.Unit + ( i + 1 );
				if (units[i] != null && units[i].IsEmpty())
				{
					listItemBtn.RadioButton.Text = listItemBtn.RadioButton.Text + " : " + TermDefinition.Instance.UnorganizedTroops;
				}
			}
			else
			{
				string lockMessage = controller.CardModel.GetUnitLockText(i);
				listItemBtn.RadioButton.Text = TermDefinition.Instance.Unit + ( i + 1 ) + " : " + lockMessage;
				listItemBtn.RadioButton.spriteText.SetColor(new Color(0.7f, 0.4f, 0.5f, 0.8f));
				// Locked rows are greyed and disabled, so they can never change unitId.
				listItemBtn.RadioButton.controlIsEnabled = false;
			}
			unitList.AddItem(container);
		}
	}

	void DestroyUnitList()
	{
		unitList.ClearList(true);
	}

	#region Gesture Events.
	void OnTouchVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			villageId = (int)ptr.targetObj.Data;
			DestroyUnitList();
			// true selects the new village's first unit, since the previously selected unit
			// belonged to the other village.
			CreateUnitList(villageId, true);
		}
	}

	void OnConfirmButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// The village goes to the callback first, then the unit id is written to the model,
			// then the list is cleared and the panel dismissed.
			setEditingVillage(villageId, false);
			controller.CardModel.CurrentUnitId = unitId;
			DestroyUnitList();
			panelManager.Dismiss();
			if (ShowTutorial != null)
			{
				ShowTutorial();
			}
		}
	}
		
	void OnTouchUnitButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			unitId = (int)ptr.targetObj.Data;
		}
	}

	void OnPressClose(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			// Closing discards the pending selection: neither the callback nor CurrentUnitId is
			// touched.
			DestroyUnitList();
			panelManager.Dismiss();
			if (ShowTutorial != null)
			{
				ShowTutorial();
			}
		}
	}
	#endregion
}
