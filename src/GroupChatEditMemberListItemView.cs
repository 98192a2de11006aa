using System;
using UnityEngine;
using Solleren.TSS.RPC;

/// <summary>
/// One member row of the alliance group chat editor: the member's name and a button that turns
/// the member's joining on and off.
/// </summary>
public class GroupChatEditMemberListItemView : ChatEditMemberListItemView
{
	[SerializeField]
	private UILabel userNameLabel;

	[SerializeField]
	private NGUIButton joinButton;

	[SerializeField]
	private UISprite checkMark;

	private Action<GroupChatEditMemberListItemView> onJoinButton;

	public bool IsJoined
	{
		get { return GroupChatMemberInfo.JoinGroup == true; }
	}

	public void SetData(GroupChatMemberInfo member, Action<GroupChatEditMemberListItemView> onJoinButton)
	{
		GroupChatMemberInfo = member;
		this.onJoinButton = onJoinButton;
		userNameLabel.text = "[000000]" + member.User.UserName;
		joinButton.SetOnClickDelegate(button =>
		{
			if (this.onJoinButton != null)
			{
				this.onJoinButton(this);
			}
		});
		SetJoined(IsJoined);
	}

	public void SetJoined(bool joined)
	{
		GroupChatMemberInfo.JoinGroup = joined;
		Utility.SetActiveSelf(checkMark.gameObject, joined);
	}
}
