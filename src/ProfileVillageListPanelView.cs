/*
 * Popup listing alliance member villages. Open sets the title, wires the close button and builds
 * one row per village in the table. Close destroys the whole panel object.
 */
using System.Collections.Generic;
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileVillageListPanelView : NGUIBase
{
	[SerializeField]
	private NGUIButton closeButton;

	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UIScrollView scrollView;

	[SerializeField]
	private UITable listTable;

	[SerializeField]
	private Prefab villageListItemPrefab;

	private IProfileViewEvent eventInterface;

	public void Open(List<ProfileVillageInfo> villageList, IProfileViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;
		titleLabel.text = TermDefinition.Instance.AllAllianceMemberVillage;
		closeButton.SetOnClickDelegate(OnClickCloseButton);
		GenerateLimitedItemList(villageList);
	}

	public void Close()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void OnClickCloseButton(NGUIButton button)
	{
		Close();
	}

	private void GenerateLimitedItemList(List<ProfileVillageInfo> villageList)
	{
		int count = villageList.Count;
		// An empty list still gets a single row, which shows the no-village text instead of data.
		if (count == 0)
		{
			ProfileVillageListItem profileVillageListItem = NGUIUtility.CreateUI<ProfileVillageListItem>(listTable.gameObject, villageListItemPrefab.gameObject);
			if (profileVillageListItem != null)
			{
				profileVillageListItem.SetNoVillage();
			}
		}
		else
		{
			for (int i = 0; i < count; i++)
			{
				ProfileVillageInfo profileVillageInfo = villageList[i];
				// Null entries are skipped, so the number of rows can be smaller than the list
				// count.
				if (profileVillageInfo != null)
				{
					ProfileVillageListItem profileVillageListItem2 = NGUIUtility.CreateUI<ProfileVillageListItem>(listTable.gameObject, villageListItemPrefab.gameObject);
					if (profileVillageListItem2 != null)
					{
						// The table's vertical padding is passed in so each row's collider also
						// covers the gaps between rows.
						float y = listTable.padding.y;
						profileVillageListItem2.SetData(y, profileVillageInfo, eventInterface);
					}
				}
			}
		}
		// Rows are laid out only after all of them exist. The scroll view is then reset so the
		// list starts at its initial position.
		listTable.Reposition();
		scrollView.ResetPosition();
	}
}
