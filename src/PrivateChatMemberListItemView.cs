/*
 * Member row for a private chat group. The home village button appears as text only, with its
 * sprite and collider turned off. The banish button shows only when SetData is told the viewer
 * owns the group, and it passes this row's user to the banish callback.
 */
using System;
using EZGUI;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS;

public class PrivateChatMemberListItemView : ChatMemberListItemView
{
	[SerializeField] 
	private NGUIButton     banishButton;
	
	protected Action<SimpleUser>	onBanishAction;	
	public 	  int					GroupIdentifierId { get; private set; }
	public 	  string				GroupName { get; private set; }
	
	protected override void OnInitialize()
	{
		homeVilliageButton.Sprite.enabled = false;
		homeVilliageButton.GetComponent<BoxCollider>().enabled = false;
		
		banishButton.SetOnClickDelegate(OnBanishButton);
	}

	public override void SetHomeVilliagePosition(int? homeX, int? homeY)
	{
		base.SetHomeVilliagePosition(homeX, homeY);

		// Prepends an NGUI color tag to whatever text the base method set.
		string textForHomeVilliageButton = homeVilliageButton.Text;
		homeVilliageButton.Text = "[000000]" + textForHomeVilliageButton;
	}

	public void SetData(int groupIdentifierId, string groupName, bool isOwner, Action<SimpleUser> banishAct)
	{
		GroupIdentifierId = groupIdentifierId;
		GroupName = groupName;
		onBanishAction = banishAct;

		Utility.SetActiveSelf(banishButton.gameObject, isOwner);
	}

	private void OnBanishButton(NGUIButton button)
	{	
		onBanishAction.TryInvoke(this.UserData);
	}
}
