/*
 * Drops the group's creator from the members and orders the rest by post. It then creates one list
 * row per remaining member across successive frames and keeps the rows in listItems so
 * ClearMemberObjects can destroy them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

/// <summary>
/// Member list of an alliance group chat: the group's creator is counted apart (by the count
/// label), and the leaders come first.
/// </summary>
public class GroupChatMemberListPanel : ChatMemberListPanel
{
    private List<ChatMemberListItemView> listItems = new List<ChatMemberListItemView>();

    protected override void FilteringMembers(ref List<GroupChatMemberInfo> members)
    {
        int creatorId = this.currentGroupInfo.CreateUserId;
        // The caller's list is replaced through ref with a new one, and every entry whose user id
        // equals the creator's is removed, duplicates included.
        members = members.FindAll(m => m.User.UserId != creatorId);
    }

    /// <summary>
    /// Leader, then sub-leader, then the others, each in the server's order.
    /// </summary>
    protected override void SortMembers(List<GroupChatMemberInfo> members)
    {
        var ordered = new List<GroupChatMemberInfo>();
        ordered.AddRange(members.FindAll(m => m.AlliancePostType == AlliancePost.Leader));
        ordered.AddRange(members.FindAll(m => m.AlliancePostType == AlliancePost.SubLeader));
        ordered.AddRange(members.FindAll(m => m.AlliancePostType != AlliancePost.Leader && m.AlliancePostType != AlliancePost.SubLeader));
        // The caller's list object is refilled in place because this method gets no ref; for
        // example, [member, leader, sub-leader] becomes [leader, sub-leader, member].
        members.Clear();
        members.AddRange(ordered);
    }

    /// <summary>
    /// One row a frame, as the private chat's list does.
    /// </summary>
    protected override IEnumerator AddMemberObjects(List<GroupChatMemberInfo> members, bool existsNotSaidMessage, Action<bool, bool> hideChat)
    {
        for (int i = 0; i < members.Count; i++)
        {
            var member = members[i];
            var memberItem = NGUIUtility.CreateUI<ChatMemberListItemView>(this.memberTable.gameObject, this.memberListPrefab);
            memberItem.SetUser(member.User);
            memberItem.SetLoginStatusIcon(member.LoginStatus);
            memberItem.SetHomeVilliagePosition(member.HomeX, member.HomeY);
            memberItem.EnableSceneChangeConfirmation(existsNotSaidMessage);
            memberItem.SetSceneChangeConfirmationMessage(TermDefinition.Instance.ChatNotSayWarningMessage);
            // The index is the row's position after filtering and sorting, not its position in the
            // server's list.
            memberItem.SetIndex(i);
            memberItem.SetHideChatAction(hideChat);
            memberItem.SetCallbackForWhenViewClosing(new Action(this.PanelCloseAction));
            this.listItems.Add(memberItem);
            // Each row is repositioned so the table lays it out before the yield passes control to
            // the next frame.
            this.memberTable.Reposition();
            yield return null;
        }
    }

    protected override string GetListResourcePath()
    {
        return "NGUI/Chat/GroupChatMemberListItem";
    }

    protected override void ClearMemberObjects()
    {
        foreach (var item in this.listItems)
        {
            // Detached before the deferred Destroy so a rebuild in the same frame lays out only
            // the new rows.
            item.transform.parent = null;
            Destroy(item.gameObject);
        }
        this.listItems.Clear();
    }
}
