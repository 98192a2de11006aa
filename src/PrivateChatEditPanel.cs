/*
 * Edit panel for a private chat group whose invite list is made of pooled row views. AddMemberList
 * adds a search result, and CheckDuplicateItem reports whether a user ID is already listed. Each
 * row's cancel button leads to a confirmed removal, and GetMembers returns the listed members
 * marked as joining. The search button is disabled as the list nears the member cap from master
 * data.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class PrivateChatEditPanel : ChatEditPanel
{
	protected override int MaxMemberNum { get { return GameModel.Current.Master.SmallMasters.Data.ChatSettingMaster.PrivateChatMemberMaxNum; } }
	protected override int CurrentMemberNum { get { return listItems.Count; } }

	[SerializeField] 
	protected NGUIButton		searchButton;
	
	private ReuseHelper<PrivateChatEditMemberListItemView>	listItemAllocator;
	
	private  List<PrivateChatEditMemberListItemView> listItems = new  List<PrivateChatEditMemberListItemView>();

	public void AddMemberList(GroupChatMemberInfo searchUser)
	{
		PrivateChatEditMemberListItemView obj = listItemAllocator.Create();
		obj.SetData(searchUser, OnRemoveInviteMember);
		
		listItems.Add (obj);

		isInviteMemberExists = true;
		
		UpdateMemberSelectViewBgHeight();

		groupMemberTable.Reposition();
		scrollArea.ResetPosition();
		
		// Disables search one short of the cap; with a cap of 5, adding the 4th invitee disables
		// it.
		if (listItems.Count >= MaxMemberNum - 1)
		{
			searchButton.Button.isEnabled = false;
		}
	}
	
	public bool CheckDuplicateItem(GroupChatMemberInfo addUser)
	{
		bool ret = false;
		foreach (var item in listItems)
		{
			if (item.GroupChatMemberInfo.User.UserId == addUser.User.UserId)
			{
				ret = true;
				break;
			}
		}
		return ret;
	}

	protected override void OnInitialize()
	{
		saveButton.Text = TermDefinition.Instance.GroupChatNewSaveButtonLabel;

		searchButton.Text = TermDefinition.Instance.Search;
		searchButton.SetOnClickDelegate(OnSearchButton);
		
		editMemberListItemPrefab = Resources.Load("NGUI/Chat/PrivateChatEditMemberListItem") as GameObject;
		
		// When the pool creates a row, it parks the row inactive under listItemStore. When a row
		// is taken, it moves into the member table with its transform reset and the table's layer,
		// and is activated. When a row is released, it goes back to the store inactive.
		listItemAllocator = new ReuseHelper<PrivateChatEditMemberListItemView>(() =>
		{
			PrivateChatEditMemberListItemView obj = Utility.InstantiateGetComponent<PrivateChatEditMemberListItemView>(null, editMemberListItemPrefab);
			obj.transform.parent = listItemStore.transform;
			Utility.SetActiveSelf(obj.gameObject, false);
			return obj;
		},
		(obj) =>
		{
			Transform trans = obj.transform;
			trans.parent = groupMemberTable.transform;
			trans.localPosition = Vector3.zero;
			trans.localRotation = Quaternion.identity;
			trans.localScale = Vector3.one;
			obj.gameObject.layer = groupMemberTable.gameObject.layer;
			Utility.SetActiveSelf(obj.gameObject, true);
		}, (obj) =>
		{
			obj.transform.parent = listItemStore.transform;
			Utility.SetActiveSelf(obj.gameObject, false);
		});
	}
	
	protected override List<GroupChatMemberInfo> GetMembers()
	{
		List<GroupChatMemberInfo> ret = new List<GroupChatMemberInfo>();
		foreach (var item in listItems)
		{
			GroupChatMemberInfo groupChatMemberInfo = item.GroupChatMemberInfo;
			groupChatMemberInfo.JoinGroup = true;
			ret.Add(groupChatMemberInfo);
		}
		
		return ret;
	}
	
	protected override void ClearMemberObjects()
	{
		foreach (var item in listItems)
		{
			listItemAllocator.Destroy(item);
		}
		
		listItems.Clear();
	}

	protected override string GetEditConfirmMessage()
	{
		return TermDefinition.Instance.GroupMenuEditConfirmText;
	}
	
	protected override string GetCreateGroupConfirmMessage()
	{
		return TermDefinition.Instance.GroupChatCreateConfirmText;
	}
	
	private void OnSearchButton(NGUIButton button)
	{
		eventInterface.OnOpenInviteUserSearchPanel();
		// Rebuilds the scroll area's draw calls at once and marks its panel dirty after the search
		// panel is requested.
		NGUITools.ImmediatelyCreateDrawCalls(scrollArea.gameObject);
		scrollArea.panel.SetDirty();
	}

	private void OnRemoveInviteMember(SimpleUser user)
	{
		// A null user is ignored; otherwise removal happens only after the user accepts the
		// confirmation.
		if (user == null)
		{
			return;
		}
		
		string settingMessage = string.Format(TermDefinition.Instance.PrivateChatInviteUserRemoveConfirmText, user.UserName);

		GameModel.Current.Dialog.ShowAcceptDeclineDialog(settingMessage, delegate {

			PrivateChatEditMemberListItemView item = listItems.Find(item2 => item2.GroupChatMemberInfo.User.UserId == user.UserId);
			listItems.Remove(item);

			if (listItems.Count == 0)
			{
				isInviteMemberExists = false;
			}

			GameObject.Destroy(item.gameObject);

			// After removal, the table repositions on its next update and the background height is
			// recalculated. Search is re-enabled so more users can be invited.
			groupMemberTable.repositionNow = true;
			scrollArea.ResetPosition();

			UpdateMemberSelectViewBgHeight();

			searchButton.Button.isEnabled = true;

			string okMessage = string.Format(TermDefinition.Instance.PrivateChatInviteUserRemovedText, user.UserName);
			GameModel.Current.ShowOkDialog(okMessage);
		});
	}
}
