/*
 * Builds one row per member in the base panel's member table and keeps the base's
 * isInviteMemberExists flag true while any row is joined, recomputing it after each build, toggle
 * and select or deselect all. GetMembers returns every row's member info, joined or not, so the
 * JoinGroup flag set on the rows carries the choice. RefreshView clears the old rows first, since
 * listItems otherwise only grows.
 */
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// Creates and edits an alliance group chat: every alliance member gets a row whose button turns
/// the member's joining on and off; the leaders always join, and new alliance members can be
/// added automatically.
/// </summary>
public class GroupChatEditPanel : ChatEditPanel
{
	[SerializeField]
	private NGUIButton selectAllButton;

	[SerializeField]
	private NGUIButton deselectAllButton;

	[SerializeField]
	private NGUIButton autoJoinButton;

	[SerializeField]
	private UISprite autoJoinCheckMark;

	[SerializeField]
	private UILabel autoJoinLabel;

	[SerializeField]
	private UILabel memberNullNoticeLabel;

	/// <summary>
	/// Rows in the member list's order; both member counts report its size, so they are equal even
	/// when no one is joined.
	/// </summary>
	private List<GroupChatEditMemberListItemView> listItems = new List<GroupChatEditMemberListItemView>();

	private bool isAutoJoin;

	/// <summary>
	/// Every alliance member listed can join.
	/// </summary>
	protected override int MaxMemberNum { get { return listItems.Count; } }

	protected override int CurrentMemberNum { get { return listItems.Count; } }

	protected override void OnInitialize()
	{
		saveButton.Text = TermDefinition.Instance.GroupChatSaveButtonLabel;
		selectAllButton.Text = TermDefinition.Instance.GroupChatMemberListSelectAll;
		selectAllButton.SetOnClickDelegate(button => SetAllJoined(true));
		deselectAllButton.Text = TermDefinition.Instance.GroupChatMemberListDeselectAll;
		deselectAllButton.SetOnClickDelegate(button => SetAllJoined(false));
		autoJoinLabel.text = TermDefinition.Instance.GroupChatAutoJoinDescriptionLabel;
		autoJoinButton.SetOnClickDelegate(button => SetAutoJoin(!isAutoJoin));
		memberNullNoticeLabel.text = TermDefinition.Instance.GroupChatMemberListNullNoticeLabel;
		editMemberListItemPrefab = Resources.Load("NGUI/Chat/GroupChatEditMemberListItem") as GameObject;
	}

	protected override void RefreshView(GroupChatView.ChatPanelViewParts panelViewParts, GroupChatInfo groupChatInfo)
	{
		ClearMemberObjects();
		// A null member list counts as empty, which leaves no rows and shows the empty notice.
		var members = groupChatInfo.MemberList ?? new List<GroupChatMemberInfo>();
		foreach (var member in members)
		{
			var item = NGUIUtility.CreateUI<GroupChatEditMemberListItemView>(groupMemberTable.gameObject, editMemberListItemPrefab);
			// The leaders always join.
			if (IsAdmin(member))
			{
				// Set on the member info before SetData, which reads IsJoined from it to show the
				// check mark.
				member.JoinGroup = true;
			}
			item.SetData(member, OnJoinButton);
			listItems.Add(item);
		}
		isInviteMemberExists = listItems.Exists(item => item.IsJoined);
		Utility.SetActiveSelf(memberNullNoticeLabel.gameObject, listItems.Count == 0);
		// Only a stored true turns auto-join on; null or false leaves it off.
		SetAutoJoin(groupChatInfo.AutoInviteNewMemberFlg == true);

		groupMemberTable.Reposition();
		UpdateMemberSelectViewBgHeight();
	}

	protected override List<GroupChatMemberInfo> GetMembers()
	{
		var ret = new List<GroupChatMemberInfo>();
		foreach (var item in listItems)
		{
			ret.Add(item.GroupChatMemberInfo);
		}
		return ret;
	}

	protected override void ClearMemberObjects()
	{
		foreach (var item in listItems)
		{
			// Detached before Destroy, which Unity defers to the end of the frame, so the table's
			// later Reposition no longer counts the old rows.
			item.transform.parent = null;
			Destroy(item.gameObject);
		}
		listItems.Clear();
		isInviteMemberExists = false;
	}

	protected override string GetEditConfirmMessage()
	{
		return TermDefinition.Instance.GroupMenuEditConfirmText;
	}

	protected override string GetCreateGroupConfirmMessage()
	{
		return TermDefinition.Instance.GroupChatCreateConfirmText;
	}

	protected override bool? IsAutoJoinNewMember()
	{
		return isAutoJoin;
	}

	private static bool IsAdmin(GroupChatMemberInfo member)
	{
		// These two posts are forced in on load, kept in by deselect all and refused by the row
		// toggle.
		return member.AlliancePostType == AlliancePost.Leader || member.AlliancePostType == AlliancePost.SubLeader;
	}

	private void OnJoinButton(GroupChatEditMemberListItemView item)
	{
		// A leader can't be taken out of the group.
		if (item.IsJoined && IsAdmin(item.GroupChatMemberInfo))
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.GroupChatWarningAdminNotRemove);
			return;
		}
		item.SetJoined(!item.IsJoined);
		isInviteMemberExists = listItems.Exists(i => i.IsJoined);
	}

	private void SetAllJoined(bool joined)
	{
		foreach (var item in listItems)
		{
			// Deselect all keeps admins joined: with one leader and one sub-leader in the list,
			// SetAllJoined(false) leaves two rows checked.
			item.SetJoined(joined || IsAdmin(item.GroupChatMemberInfo));
		}
		isInviteMemberExists = listItems.Exists(i => i.IsJoined);
	}

	private void SetAutoJoin(bool autoJoin)
	{
		isAutoJoin = autoJoin;
		Utility.SetActiveSelf(autoJoinCheckMark.gameObject, autoJoin);
	}
}
