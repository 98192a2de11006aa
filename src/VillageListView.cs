/*
 * Shows a scrollable list of the player's bases followed by territories queued to become bases,
 * rebuilt from the map model each second by one coroutine. Initialize stores the model and
 * callbacks, and ShowVillageList starts the loop. Tapping a base row or the close button goes
 * through Close, which stops the loop and dismisses the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

/// <summary>
/// Lists the player's bases and the territories being turned into bases, refreshed once a second,
/// with a side button that opens the list; a base's button moves to it.
/// </summary>
public class VillageListView : MonoBehaviour
{
	[SerializeField]
	private CommonPanelBackground background;

	[SerializeField]
	private UIScrollList scrollList;

	[SerializeField]
	private GameObject villageListItemPrefab;

	[SerializeField]
	private GameObject sidePanelButtons;

	[SerializeField]
	private GameObject areaButtonPrefab;

	private static readonly Color normalColor     = new Color(0.4f, 0.36f, 0.42f);
	private static readonly Color selectedColor   = new Color(0.25f, 0.22f, 0.27f);
	/// <summary>
	/// Used only for rows of territories being turned into bases; selectedColor marks the current
	/// base.
	/// </summary>
	private static readonly Color acceptableColor = new Color(0.74f, 0.29f, 0.50f);

	private MapModelBase mapModel;
	private UIButton areaButton;
	private Action dismissPanelAction;
	private Action<int> moveToVillageAction;
	/// <summary>
	/// Whether the current base's row keeps its move button (on the map it centres the map on the
	/// base; in the city the base is already shown).
	/// </summary>
	private bool canMoveToCurrentVillage;
	/// <summary>
	/// Holds the running loop so that StopCoroutine stops exactly that loop.
	/// </summary>
	private IEnumerator countdownCoroutine;

	/// <summary>
	/// Call once before ShowVillageList; the side button is created only on the first call.
	/// </summary>
	public void Initialize(MapModelBase mapModel, Vector3 buttonPos, EZInputDelegate buttonPressAction,
		Action dismissPanelAction, Action<int> moveToVillageAction, bool canMoveToCurrentVillage)
	{
		this.mapModel = mapModel;
		this.dismissPanelAction = dismissPanelAction;
		this.moveToVillageAction = moveToVillageAction;
		this.canMoveToCurrentVillage = canMoveToCurrentVillage;

		background.CloseButton.SetInputDelegate(OnCloseButton);
		background.Title = TermDefinition.Instance.Header_MoveTerritoryBase;

		// Unity's bool test is also false for a destroyed button, so the negation is true and a
		// destroyed button is created again.
		if (!areaButton)
		{
			areaButton = Utility.InstantiateGetComponent<UIButton>(sidePanelButtons, areaButtonPrefab);
			areaButton.SetInputDelegate(buttonPressAction);
			areaButton.transform.localPosition = buttonPos;
		}
	}

	/// <summary>
	/// Only one refresh loop runs; a previous one is stopped first.
	/// </summary>
	public void ShowVillageList(int currentVillageId)
	{
		if (countdownCoroutine != null)
		{
			StopCoroutine(countdownCoroutine);
		}
		countdownCoroutine = CountdownCoroutine(currentVillageId);
		StartCoroutine(countdownCoroutine);
	}

	private IEnumerator CountdownCoroutine(int currentVillageId)
	{
		while (true)
		{
			var villageList = mapModel.Village.Villages.GetList<IVillage>();
			var territoryQueue = mapModel.TerritoryQueue;
			// Without a territory queue, only bases are listed.
			var territoryToVillageList = territoryQueue != null
				? territoryQueue.GetAllTerritoryToVillageQueue()
				: new List<QueueTerritory>();

			// Bases fill the first rows, territories being turned into bases the rest.
			var count = villageList.Count + territoryToVillageList.Count;
			// Example: 3 bases and 2 queued territories give 5 rows. Rows 0 to 2 are bases, and
			// rows 3 and 4 read queue entries 0 and 1.
			AddOrRemoveListItem(count);

			for (var i = 0; i < count; i++)
			{
				var item = scrollList.GetItem(i).gameObject.GetComponent<VillageListItem>();
				if (i < villageList.Count)
				{
					var village = villageList[i];
					var toTerritory = territoryQueue != null ? territoryQueue.GetVillageToTerritoryQueue(village.VillageId) : null;
					SetListItemStateAsVillage(item, village, village.VillageId == currentVillageId);
					if (toTerritory != null)
					{
						// Set after SetListItemStateAsVillage, which clears QueueText, so the
						// base-to-territory countdown survives.
						item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringVillageToTerritory + "  " + toTerritory.GetRemainingTimeString(GameModel.Current.Now);
					}
				}
				else
				{
					var queue = territoryToVillageList[i - villageList.Count];
					// The number appended is the row index i, so with 3 bases the first such row
					// shows 3.
					item.CityText.Text = TermDefinition.Instance.TerritoryBase + i;
					item.QueueText.Text = "[#E495FF]" + TermDefinition.Instance.DuringTerritoryToVillage + "  " + queue.GetRemainingTimeString(GameModel.Current.Now);
					item.DisableButton(TermDefinition.Instance.Construction);
					item.Background.SetColor(acceptableColor);
				}
			}

			// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the list stops
			// refreshing.
			yield return new WaitForSeconds(1.0f);
		}
	}

	private void SetListItemStateAsVillage(VillageListItem item, IVillage village, bool isCurrent)
	{
		item.CityText.Text = village.VillageName + "(" + village.VillageX + "," + village.VillageY + ")";
		item.QueueText.Text = string.Empty;
		// Only the current base gets a disabled button, and only when moving to it is not allowed;
		// the row still records its VillageId.
		if (isCurrent && !canMoveToCurrentVillage)
		{
			item.VillageId = village.VillageId;
			item.DisableButton(TermDefinition.Instance.ChangeVillage);
		}
		else
		{
			item.EnableMoveToVillageButton(village.VillageId, OnVillageButton);
			// OnVillageButton reads this id back from the tapped control's data.
			item.MoveButton.data = village.VillageId;
		}
		item.Background.SetColor(isCurrent ? selectedColor : normalColor);
	}

	private void AddOrRemoveListItem(int count)
	{
		// Removes from the end so that the indices still to be removed do not shift.
		for (var i = scrollList.Count - 1; i >= count; i--)
		{
			scrollList.RemoveItem(i, true);
		}
		for (var i = scrollList.Count; i < count; i++)
		{
			var listItem = Instantiate(villageListItemPrefab);
			var container = listItem.GetComponent<UIListItemContainer>();
			scrollList.AddItem(container);
		}
	}

	private void OnVillageButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		var villageId = (int)ptr.targetObj.gameObject.GetComponent<AutoSpriteControlBase>().data;
		// Closing first stops the refresh loop and dismisses the panel before the move callback
		// runs.
		Close();
		if (moveToVillageAction != null)
		{
			moveToVillageAction(villageId);
		}
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
		}
	}

	private void Close()
	{
		// The null check covers a Close before any ShowVillageList and a second Close.
		if (countdownCoroutine != null)
		{
			StopCoroutine(countdownCoroutine);
			countdownCoroutine = null;
		}
		if (dismissPanelAction != null)
		{
			dismissPanelAction();
		}
	}
}
