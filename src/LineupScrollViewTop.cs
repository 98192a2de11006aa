/*
 * Builds lineup list items under a grid inside a scroll view and keeps each item's interface in
 * lineupCardListItemViews. InitializeUI picks the large or small item type from the components on
 * the prefab. It creates createCount copies, initializes each with the open-card callback, and
 * appends their GameObjects to the caller's list. Start moves this object to directly after the
 * scroll view among its siblings.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Solleren.TSS.RPC;

public class LineupScrollViewTop : MonoBehaviour
{
	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private UIScrollView scrollView;

	[HideInInspector]
	public List<ILineupCardListItemView> lineupCardListItemViews;

	public UIScrollView ScrollView
	{
		get { return this.scrollView; }
	}

	public UIGrid Grid
	{
		get { return this.grid; }
	}
	
	void Start()
	{
		// Places this transform at the sibling index just after the scroll view.
		this.transform.SetSiblingIndex(this.scrollView.transform.GetSiblingIndex() + 1);
	}

	/// <summary>
	/// Initializes the UI.
	/// </summary>
	/// <param name="openCardInfo">Open card info.</param>
	public void InitializeUI(Action<int, bool, int, List<Skill>> openCardInfo, Prefab listItemPrefab, int createCount, ref List<GameObject> gameObjects)
	{
		// A new list replaces any earlier one, so views from a previous call are no longer tracked
		// here. Their GameObjects are not destroyed by this method.
		this.lineupCardListItemViews = new List<ILineupCardListItemView>();
		
		// The large item type is checked first. A prefab with neither component creates nothing
		// and leaves the list empty.
		if (listItemPrefab.gameObject.GetComponent<LineupCardListItemView>() != null)
		{
			for (int i = 0; i < createCount; ++i)
			{
				// Each item is instantiated under the grid's GameObject.
				var item = NGUIUtility.InstantiateGetComponent<LineupCardListItemView>(this.grid.gameObject, listItemPrefab.gameObject);
				this.InitializeListItem(item, openCardInfo);
				// The GameObjects are appended to the caller's list, which keeps any entries it
				// already holds.
				gameObjects.Add(item.gameObject);
			}
		}
		else if (listItemPrefab.gameObject.GetComponent<LineupCardSmallListItemView>() != null)
		{
			for (int i = 0; i < createCount; ++i)
			{
				var item = NGUIUtility.InstantiateGetComponent<LineupCardSmallListItemView>(this.grid.gameObject, listItemPrefab.gameObject);
				this.InitializeListItem(item, openCardInfo);
				gameObjects.Add(item.gameObject);
			}
		}
	}

	/// <summary>
	/// Initializes the list item.
	/// </summary>
	/// <param name="listItemView">List item view.</param>
	/// <param name="openCardInfo">Open card info.</param>
	private void InitializeListItem(ILineupCardListItemView listItemView, Action<int, bool, int, List<Skill>> openCardInfo)
	{
		// Always passes isNew as true. A large item shows its new icon, and a small item ignores
		// the flag.
		listItemView.Initialize(openCardInfo, true);
		this.lineupCardListItemViews.Add(listItemView);
	}
}
