/*
 * Shows the reward worlds as rows of a centring scroll list and reports choices to the
 * IRewardSettingsEvent given to Initialize, which also wires the buttons and hides the popup. Open
 * shows the popup and rebuilds the rows in a coroutine, replacing those of an earlier Open, then
 * centres the row of the current world. Centring a row passes its world id to
 * OnTapRewardReceiveWorld. The accept button calls SelectRewardReceiveWorld, and RefreshView
 * recolours the rows for a given id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Popup that lists the worlds able to receive the legion's rewards in a centring scroll list; the
/// centred world becomes the current choice and the accept button registers it.
/// </summary>
public class RewardSettingsWorldSelectionPopupView : NGUIBase
{
	[SerializeField]
	private UILabel titleLabel = null;
	[SerializeField]
	private NGUIButton closeButton = null;
	[SerializeField]
	private NGUIButton acceptButton = null;
	[SerializeField]
	private GameObject listItemPrefab = null;
	[SerializeField]
	private UIGrid grid = null;
	[SerializeField]
	private UICenterOnChild uiCenterOnChild = null;

	private IRewardSettingsEvent eventController;
	/// <summary>
	/// Rows built by the last Open; RefreshView recolours only these.
	/// </summary>
	private List<RewardSettingsWorldSelectionPopupListItem> itemList = new List<RewardSettingsWorldSelectionPopupListItem>();

	public void Initialize(IRewardSettingsEvent eventController)
	{
		this.eventController = eventController;
		titleLabel.text = TermDefinition.Instance.RewardSettings;
		acceptButton.Text = TermDefinition.Instance.Confirm;
		acceptButton.SetOnClickDelegate(OnAcceptButton);
		closeButton.SetOnClickDelegate(OnCloseButton);
		// Centring a row selects its world.
		uiCenterOnChild.onCenter = OnCenterItem;
		Utility.SetActiveSelf(gameObject, false);
	}

	public void Open(List<ReceiveRewardWorldInfo> worldInfo, int currentSelectWorldID)
	{
		NGUIRoot.Instance.RefreshEZGUIColliders(true);
		Utility.SetActiveSelf(gameObject, true);
		StartCoroutine(SetupItemList(worldInfo, currentSelectWorldID));
	}

	public void Close()
	{
		NGUIRoot.Instance.RefreshEZGUIColliders(false);
		Utility.SetActiveSelf(gameObject, false);
	}

	/// <summary>
	/// Highlights the row of the given world.
	/// </summary>
	public void RefreshView(int currentSelectWorldID)
	{
		foreach (var item in itemList)
		{
			item.SetBackgroundColor(currentSelectWorldID);
		}
	}

	/// <summary>
	/// A null list leaves the grid empty, and then no row is centred.
	/// </summary>
	private IEnumerator SetupItemList(List<ReceiveRewardWorldInfo> worldInfo, int currentSelectWorldID)
	{
		ResetItemList();

		Transform centerTrans = null;
		if (worldInfo != null)
		{
			foreach (var info in worldInfo)
			{
				var item = NGUIUtility.InstantiateGetComponent<RewardSettingsWorldSelectionPopupListItem>(grid.gameObject, listItemPrefab);
				item.SetData(eventController, info);
				itemList.Add(item);
				grid.AddChild(item.transform);
				// When no world has that id, centerTrans stays null and only Recenter runs; with
				// duplicate ids the last matching row is centred.
				if (info.WorldId == currentSelectWorldID)
				{
					centerTrans = item.transform;
				}
			}
		}
		RefreshView(currentSelectWorldID);
		// Wait one frame so the grid has laid out the rows before centring measures them.
		yield return new WaitForEndOfFrame();
		uiCenterOnChild.Recenter();
		if (centerTrans != null)
		{
			uiCenterOnChild.CenterOn(centerTrans);
		}
	}

	private void ResetItemList()
	{
		itemList.Clear();
		foreach (var child in grid.GetChildList())
		{
			grid.RemoveChild(child);
			// Destroy takes effect only at the end of the frame, so the row is detached first to
			// keep it out of the grid's next layout.
			child.parent = null;
			Destroy(child.gameObject);
		}
	}

	private void OnCenterItem(GameObject centeredObject)
	{
		var item = centeredObject.GetComponent<RewardSettingsWorldSelectionPopupListItem>();
		// Rows without world data are skipped rather than reported.
		if (item != null && item.WorldInfo != null)
		{
			eventController.OnTapRewardReceiveWorld(item.WorldInfo.WorldId);
		}
	}

	private void OnAcceptButton(NGUIButton button)
	{
		eventController.SelectRewardReceiveWorld();
	}

	private void OnCloseButton(NGUIButton button)
	{
		Close();
	}
}
