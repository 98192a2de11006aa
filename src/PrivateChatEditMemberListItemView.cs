/*
 * Shows one invited user in the private chat edit panel. SetData stores the member and a cancel
 * callback and shows the user name; the cancel button passes that member's user to the callback.
 */
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.Extensions;

public class PrivateChatEditMemberListItemView : ChatEditMemberListItemView
{
	[UnityEngine.SerializeField] 
	private UILabel     userNameLabel;

	[UnityEngine.SerializeField]
	private NGUIButton	cancelButton;
	
	private Action<SimpleUser>  cancelAction;
	
	void Start()
	{
		cancelButton.Text = TermDefinition.Instance.Cancellation;
		cancelButton.SetOnClickDelegate(OnCancelButton);
	}
	
	public void SetData(GroupChatMemberInfo member, Action<SimpleUser> cancelAction)
	{
		GroupChatMemberInfo = member;
		this.cancelAction = cancelAction;

		userNameLabel.text ="[000000]" + member.User.UserName;
	}
	
	private void OnCancelButton(NGUIButton button)
	{		
		cancelAction.TryInvoke(this.GroupChatMemberInfo.User);
	}
}
