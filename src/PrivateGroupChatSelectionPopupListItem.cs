using Solleren.TSS.Constant;
using Solleren.TSS.RPC;
using UnityEngine;

/// <summary>
/// One row of the private group chat selection popup: shows the group's name and remembers its
/// position in the list.
/// </summary>
public class PrivateGroupChatSelectionPopupListItem : NGUIBase
{
	[SerializeField]
	private UILabel itemName;

	[SerializeField]
	private UISprite background;

	private ChatGroupInfo itemInfo;
	private int itemId = -1;

	/// <summary>
	/// Position of the row in the popup's list, as given to SetData.
	/// </summary>
	public int ItemId
	{
		get { return itemId; }
	}

	/// <summary>
	/// Null until SetData has run.
	/// </summary>
	public ChatGroupInfo ItemInfo
	{
		get { return itemInfo; }
	}

	public void SetData(ChatGroupInfo itemInfo, int itemId)
	{
		this.itemInfo = itemInfo;
		this.itemId = itemId;
		itemName.text = itemInfo.Name;
	}

	/// <summary>
	/// Highlights the row whose ItemId is the selected one; the others are white.
	/// </summary>
	public void SetBackgroundColor(int currentItemID)
	{
		background.color = (currentItemID == itemId) ? Constants.SelectedItemBGColor : Color.white;
	}
}
