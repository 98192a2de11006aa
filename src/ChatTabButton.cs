using System;
using UnityEngine;

/// <summary>
/// One tab of the chat's tab strip: the room's name, a NEW icon while it has unread remarks, and
/// whether the room is a group chat (which shows the group menu).
/// </summary>
public class ChatTabButton : NGUIBase
{
	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UISprite newIcon;

	[SerializeField]
	private UISprite selectedFrame;

	private Action<ChatTabButton> onClick;

	/// <summary>
	/// Index of the tab in the chat model's tab list.
	/// </summary>
	public int TabIndex { get; private set; }

	public bool IsGroupChat { get; private set; }

	public void SetData(int tabIndex, string tabName, bool isGroupChat, bool hasUnread, Action<ChatTabButton> onClick)
	{
		TabIndex = tabIndex;
		IsGroupChat = isGroupChat;
		this.onClick = onClick;
		nameLabel.text = tabName;
		InitNewIcon(hasUnread);
		SetSelected(false);
	}

	/// <summary>
	/// Shows the NEW icon while the tab has unread remarks.
	/// </summary>
	public void InitNewIcon(bool isNew)
	{
		if (newIcon != null)
		{
			Utility.SetActiveSelf(newIcon.gameObject, isNew);
		}
	}

	public void SetSelected(bool selected)
	{
		if (selectedFrame != null)
		{
			Utility.SetActiveSelf(selectedFrame.gameObject, selected);
		}
	}

	/// <summary>
	/// NGUI sends OnClick to the tapped object.
	/// </summary>
	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(this);
		}
	}
}
