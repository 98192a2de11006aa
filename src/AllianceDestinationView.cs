/*
 * Places alliance bookmark markers on the map from a fixed pool of sign views. Initialize creates
 * one hidden sign per allowed alliance bookmark, and it must run before ShowAllowDestination,
 * which indexes that pool. ShowAllowDestination first hides and forgets the signs shown last time,
 * then fills signs from the new list in order. ValidDestinationSignDict maps each bookmark point
 * to its sign, so SetVisibility can later toggle the sign at a given point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class AllianceDestinationView : MonoBehaviour
{
	[SerializeField] private AllianceDestinationSignView DestinationSignPrefab;
	[SerializeField] private MapWholeView mapWholeView;

	private MapControllerBase controller;

	private List<AllianceDestinationSignView> DestinationSignList = new List<AllianceDestinationSignView> ();
	/// <summary>
	/// Only the first sign for a given point is registered, so a duplicate point in the list is
	/// placed but cannot be found by SetVisibility or ClearList.
	/// </summary>
	private Dictionary<Solleren.TSS.Models.Point, AllianceDestinationSignView> ValidDestinationSignDict = new Dictionary<Solleren.TSS.Models.Point, AllianceDestinationSignView>();

	public void Initialize(MapControllerBase mapController)
	{
		controller = mapController;
		// The pool size must match the loop bound in UpdateBookmark, because both read the same
		// maximum from the model.
		int num = controller.MapModel.GetAllianceBookMarkCountMax();
		for (int i = 0; i < num; i++)
		{
			AllianceDestinationSignView destinationSign = UnityEngine.Object.Instantiate(DestinationSignPrefab) as AllianceDestinationSignView;
			Utility.SetParent(destinationSign.gameObject, gameObject, true);
			destinationSign.SetVisibility(false);
			DestinationSignList.Add(destinationSign);
		}
	}

	public void ShowAllowDestination(List<BookmarkMap> itemList)
	{
		ClearList();
		UpdateBookmark(itemList);
	}

	private void ClearList()
	{
		// Hides each registered sign before the map is emptied; signs that were never registered
		// keep their current state.
		foreach (KeyValuePair<Solleren.TSS.Models.Point, AllianceDestinationSignView> pair in ValidDestinationSignDict)
			_SetVisibility(false, pair.Key, pair.Value);
		ValidDestinationSignDict.Clear();
	}

	public void SetVisibility(bool visibility, Solleren.TSS.Models.Point position)
	{
		AllianceDestinationSignView sign;
		// Points with no registered sign are ignored.
		if (ValidDestinationSignDict.TryGetValue(position, out sign))
			_SetVisibility(visibility, position, sign);
	}

	private void _SetVisibility(bool visibility, Solleren.TSS.Models.Point position, AllianceDestinationSignView sign)
	{
		sign.SetVisibility(visibility);
		// The blink frame is moved to the point whether the sign is being shown or hidden.
		mapWholeView.SetBlinkFrameTo(position);
	}

	private void UpdateBookmark(List<BookmarkMap> BookMarkList)
	{
		if (BookMarkList == null)
		{
			// A null list leaves every sign as ClearList left it.
			return;
		}
		int num = controller.MapModel.GetAllianceBookMarkCountMax();
		for (int i = 0; i < num; i++)
		{
			AllianceDestinationSignView DestinationSign = DestinationSignList[i];
			// Pool slots past the end of the list are hidden, so 3 bookmarks with a maximum of 5
			// leave slots 3 and 4 hidden.
			if (BookMarkList.Count <= i)
			{
				DestinationSign.SetVisibility(false);
				continue;
			}
			BookmarkMap bookmarkMap = BookMarkList[i];
			Solleren.TSS.Models.Point position = new Solleren.TSS.Models.Point(bookmarkMap.MapX, bookmarkMap.MapY);
			if (!ValidDestinationSignDict.ContainsKey(position))
				ValidDestinationSignDict.Add(position, DestinationSign);
			
			Vector2 convertedPos = controller.Coordinate.Convert(bookmarkMap.MapX, bookmarkMap.MapY);
			// The sign goes at z -50 in the converted map position.
			DestinationSign.transform.localPosition = new Vector3(convertedPos.x, convertedPos.y, -50f);
			DestinationSign.SetLabelText(bookmarkMap.BookmarkMapName);

			// A sign is only shown once the map cell under its bookmark has loaded; otherwise it
			// keeps its earlier visibility.
			if (controller.MapModel.MapData != null)
				if (controller.MapModel.MapData[bookmarkMap.MapX, bookmarkMap.MapY].IsLoaded)
					_SetVisibility(true, position, DestinationSign);
		}
	}

}
