/*
 * Group chat view callbacks for opening and closing menus and panels, adding, editing, deleting or
 * leaving groups, banishing or inviting members, checking limits and searching users; every member
 * except OnOpenInviteUserSearchPanel returns a bool.
 */
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public interface IGroupChatViewEvent
{
    bool OnOpenGroupChatMenu();
    bool OnOpenGroupChatMemberList();
    bool OnCloseGroupMenu();
    bool OnOpenAddGroup();
    bool OnOpenEditGroup();
    bool OnCloseGroupChatEditPanel();
    void OnOpenInviteUserSearchPanel();
    bool OnAddNewGroup(GroupChatInfo groupChatInfo);
    bool OnEditGroup(GroupChatInfo groupChatInfo);
    bool OnDeleteGroup();
    bool OnLeaveGroup();
    bool OnBanishGroupMember(int groupIdentifierId, int userId);
    bool OnInvitePrivateChat(int groupIdentifierId, int userId);
    bool OnSearchUser(string userName);
    bool OnCheckMakeGroup(GroupChatInfo groupChatInfo);
    bool OnCheckGroupChatMax();
}
