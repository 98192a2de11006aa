/*
 * Popup that lists every village as one radio group so the user can pick which village to edit. It
 * gets its controller and callback through Initialize, rebuilds its list each time it is enabled,
 * and records the tapped village id. Confirming passes that id to the callback, dismisses the
 * panel, and reloads the VillageDeck scene when the choice changed; closing discards the choice.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using EZGUI;
using System;
using UnityEngine;

public class VillageDeckVillageListView : MonoBehaviour
{
	private const int villageGroupId = 0;	// 街ボタンのラジオボタングループId

	[SerializeField] private CommonPanelBackground background;
	[SerializeField] private GameObject listItemPrefab;
	[SerializeField] private UIScrollList villageList;
	[SerializeField] private UIButton acceptButton;
	[SerializeField] private SpriteText villageListTitleText;

	private VillageDeckController controller;
	private UIPanelManager panelManager;
	private int villageId;
	private Action<int, bool> setEditingVillage;
	private Action showTutorial;

	#region MonoBehaviourメソッド
	void Awake()
	{
		// Relies on a scene object named exactly "UIPanelManager"; Dismiss on it closes this
		// popup.
		this.panelManager = GameObject.Find("UIPanelManager").GetComponent<UIPanelManager>();
	}

	void Start()
	{
		this.acceptButton.SetInputDelegate(this.OnConfirmButton);
		this.background.CloseButton.SetInputDelegate(this.OnPressClose);
		this.villageListTitleText.Text = "[#24162A]" + TermDefinition.Instance.TerritoryBase;
		this.acceptButton.Text = TermDefinition.Instance.Confirm;
		this.background.Title = TermDefinition.Instance.Header_SelectOrganizationTroopVillages;
		// Start reads the controller, so Initialize has to be called before the panel is first
		// activated.
		this.villageId = controller.MapModel.Village.CurrentVillageId;
	}

	void OnEnable()
	{
		// Clearing first keeps repeated openings from stacking duplicate items.
		this.villageList.ClearList(true);
		// The guard lets the panel be enabled before Initialize; in that case CreateVillageList
		// builds nothing.
		if (this.controller != null)
		{
			this.villageId = controller.MapModel.Village.CurrentVillageId;
		}
		this.acceptButton.spriteText.gameObject.SetActive(true);
		this.CreateVillageList();
	}
	#endregion

	public void Initialize(VillageDeckController controller, 
							Action<int, bool> setEditingVillage)
	{
		this.controller = controller;
		this.setEditingVillage = setEditingVillage;
	}
	
	public void InitializeTutorial(Action ShowTutorial, Action HideTutorial)
	{
		this.showTutorial = ShowTutorial;
	}

	/// <summary>
	/// 拠点一覧を生成する
	/// </summary>
	private void CreateVillageList()
	{
		if (controller != null && controller.MapModel.Village.Villages != null)
		{
			foreach (var village in controller.MapModel.Village.Villages)
			{
				GameObject item = Instantiate(this.listItemPrefab);
				var listItemButton = item.GetComponent<CommonListItemButton>().Create(CommonListItemButton.ButtonType.Radio, new Vector2(210, 38));
				// With parent grouping off, all items, each in its own container, share the one
				// group, so selecting one deselects the others.
				listItemButton.RadioButton.useParentForGrouping = false;
				listItemButton.RadioButton.SetGroup(VillageDeckVillageListView.villageGroupId);
				listItemButton.RadioButton.Text = village.VillageName;
				listItemButton.RadioButton.Value = village.VillageId == controller.MapModel.Village.CurrentVillageId;		// 現在編集中の街を選択状態にする
				listItemButton.RadioButton.SetInputDelegate(OnTouchVillageButton);
				// The village id stored here is what OnTouchVillageButton reads back and casts to
				// int.
				listItemButton.RadioButton.data = village.VillageId;

				var listItemContainer = item.gameObject.GetComponent<UIListItemContainer>();
				this.villageList.AddItem(listItemContainer);
			}
		}
	}

	/// <summary>
	/// 街ボタンタッチ
	/// </summary>
	/// <param name="ptr"></param>
	private void OnTouchVillageButton(ref POINTER_INFO ptr)
	{
		//押されたVillageボタンから選択中のVillageIdを設定する
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Only the selection is recorded; nothing is applied until the confirm button is
			// tapped.
			this.villageId = (int)ptr.targetObj.Data;
		}
	}

	/// <summary>
	/// 適用ボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnConfirmButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// 最初の選択が変わっているか
			int? currentVillageId = null;
			// Captured before the callback, which changes the current village id, so the
			// comparison below sees the old value.
			currentVillageId = this.controller.MapModel.Village.CurrentVillageId;

			this.setEditingVillage(this.villageId, false);
			this.panelManager.Dismiss();
			// 守護拠点ショップの閉じるボタンと同じ処理の為遷移先も同じ
			if (currentVillageId != this.villageId || currentVillageId == null) 
			{
				GameModel.Current.SceneChanger.Change("VillageDeck");
			}
		}
	}
	
	/// <summary>
	/// ポップアップ背景閉じるボタン
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressClose(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Closes without calling the callback; the tapped selection is replaced from the
			// current village on the next OnEnable.
			this.panelManager.Dismiss();
			if (this.showTutorial != null)
			{
				// Set only through InitializeTutorial.
				this.showTutorial();
			}
		}
	}
}
