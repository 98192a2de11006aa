/*
 * Builds a scrollable list of the dungeon's floors and lets the player jump to one. PrePareToOpen
 * reads the current floor number and then requests the floor outlines through a callback. When the
 * outlines arrive, CreateFloorListItems destroys the previous rows, creates one row per outline
 * and marks the current floor. It wires each row's click to change to that floor and then close
 * the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.Extensions;
using System;
using System.Linq;

public class AreaDungeonChangeFloorView : AreaDungeonView
{
	[SerializeField]
	Prefab floorListItemPrefab;

	[SerializeField]
	UITable table;

	[SerializeField]
	UIScrollView scrollView;

	[SerializeField]
	NGUIButton closeButton;

	/// <summary>
	/// Tracks the rows created by the last build so the next build can destroy them.
	/// </summary>
	List<AreaDungeonChangeFloorViewListItem> listItems = new List<AreaDungeonChangeFloorViewListItem>();

	void Start()
	{
		closeButton.SetOnClickDelegate(OnCloseButton);
	}

	public override void PrePareToOpen()
	{
		var currentFloorNumber = infoInterface.GetCurrentFloorNumber();
		infoInterface.GetFloorOutlines(outlines => CreateFloorListItems(currentFloorNumber, outlines));
	}

	void CreateFloorListItems(int currentFloorNumber, IEnumerable<DungeonFloorOutline> outlines)
	{
		ClearMessages();

		// Rows are created in the reverse of the order the outlines arrive in.
		foreach (var outline in outlines.Reverse())
		{
			// closure対策
			var floorNum = outline.FloorNumber;

			var newItem = NGUIUtility.InstantiateGetComponent<AreaDungeonChangeFloorViewListItem>(
				table.gameObject,
				floorListItemPrefab.gameObject);

			// Row widget depths start one above the scroll view's panel depth.
			NGUIUtility.NormalizeWidgetDepth(newItem.gameObject, scrollView.panel.depth + 1);

			newItem.SetData(
				outline.Name,
				floorNum == currentFloorNumber,
				outline.HasUnlocked,
				outline.IsSearchingFloor,
				outline.UnlockedAreaCount,
				outline.AreaCount,
				outline.GotFloorRewardCount,
				outline.FloorRewardCount,
				() =>
				{
					actionInterface.ChangeFloor(floorNum);
					actionInterface.CloseView();
				},
				actionInterface);

			listItems.Add(newItem);
		}

		// Lays out the table only after every row exists, then resets the scroll position.
		table.Reposition();
		scrollView.ResetPosition();
	}

	void ClearMessages()
	{
		foreach (var listItem in listItems)
		{
			// Destroy takes effect at the end of the frame, so the row is unparented first;
			// otherwise the Reposition call below would still lay it out.
			listItem.transform.parent = null;
			Destroy(listItem.gameObject);
		}

		listItems.Clear();

		table.Reposition();
		scrollView.ResetPosition();
	}

	public void OnCloseButton(NGUIButton button)
	{
		actionInterface.CloseView();
	}

}
