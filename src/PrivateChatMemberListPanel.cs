/*
 * Builds the member list of a private chat on top of a shared chat member panel. Members are
 * filtered to drop the local user, then one item view is created per frame and kept in listItems.
 * Each frame, Update passes those items' box colliders to a visibility helper. Banishing takes two
 * calls: OnBanish remembers the user and asks for confirmation before raising the banish event,
 * and a later call to OnCompleteBanishUser removes that user's item and refreshes the layout,
 * background height and count label.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class PrivateChatMemberListPanel : ChatMemberListPanel
{
    private Solleren.TSS.RPC.SimpleUser banishedUser = null;

    protected bool IsOwner
    {
        get
        {
            // True only when the local user created the group; each item receives this through
            // SetData.
            return GameModel.Current.User.SimpleUser.UserId == this.currentGroupInfo.CreateUserId;
        }
    }
    /// <summary>
    /// The offset and margin are handed to NGUIUtility.UpdateVisibility on every frame.
    /// </summary>
    private readonly Vector2 listItemVisualizeOffset = new Vector2(0.0f, -60f);
    private const int listItemVisualizeMargin = 200;
    private List<PrivateChatMemberListItemView> listItems = new List<PrivateChatMemberListItemView>();

    private void Update ()
    {
        // The collider list is rebuilt each frame, and items whose object has no BoxCollider are
        // left out.
        var boxCollider = listItems.Select ((item) => {
            return Utility.GetComponent<BoxCollider> (item.gameObject);
        } ).Where ((item) => {
            return item != null;
        } ).ToList ();
        NGUIUtility.UpdateVisibility ( this.scrollArea.panel, boxCollider, listItemVisualizeMargin, listItemVisualizeOffset );
    }

    protected override  void FilteringMembers ( ref List<GroupChatMemberInfo> members )
    {
        int myUserId = GameModel.Current.User.SimpleUser.UserId;
        // Only the first entry with the local user's id is removed; if none matches, the list is
        // unchanged. Because the list is passed by ref, the caller's list is the one changed.
        var myUserData = members.Find ( m => m.User.UserId == myUserId );
        if ( myUserData != null )
        {
            members.Remove ( myUserData );
        }
    }

    protected override  IEnumerator AddMemberObjects ( List<GroupChatMemberInfo> members, bool existsNotSaidMessage, Action<bool, bool> hideChat )
    {
        var groupInfo = this.currentGroupInfo.GroupInfo;

        for ( int i = 0; i < members.Count; i++ )
        {
            var member = members [ i ];
            // The index i given below matches the item's position in the filtered member list.
            var memberItem = NGUIUtility.CreateUI<PrivateChatMemberListItemView>(this.memberTable.gameObject, this.memberListPrefab.gameObject);
            memberItem.SetUser ( member.User );
            memberItem.SetData ( groupInfo.IdentifierId, groupInfo.Name, this.IsOwner, OnBanish );
            memberItem.SetLoginStatusIcon ( member.LoginStatus );
            memberItem.SetHomeVilliagePosition ( member.HomeX, member.HomeY );
            memberItem.EnableSceneChangeConfirmation ( existsNotSaidMessage );
            memberItem.SetSceneChangeConfirmationMessage ( TermDefinition.Instance.ChatNotSayWarningMessage );
            memberItem.SetIndex ( i );
            memberItem.SetHideChatAction ( hideChat );
            memberItem.SetCallbackForWhenViewClosing ( new Action (this.PanelCloseAction) );
            memberItem.SetRefreshViewAction ( () => {
                scrollArea.panel.Try ( ( p ) => {
                    p.Invalidate ( true );
                });
            });
            this.listItems.Add ( memberItem );
            this.memberTable.Reposition();
            // Yielding spreads creation over frames, one item each: 30 members take 30 frames. The
            // table is repositioned after every add, so it lays out items as they arrive.
            yield return null;
        }
    }

    protected override string GetListResourcePath()
    {
        return "NGUI/Chat/PrivateChatMemberListItem";
    }
    protected override void ClearMemberObjects()
    {
        foreach ( var user in this.listItems )
        {
            // Unparenting first takes the item out of the table at once, since Unity's Destroy
            // only takes effect at the end of the frame.
            user.transform.parent = null;
            Destroy ( user.gameObject );
        }
        this.listItems.Clear();
    }

    protected void OnBanish ( SimpleUser userData )
    {
        // Remembered so OnCompleteBanishUser knows which item to drop; a second OnBanish before
        // completion replaces it.
        this.banishedUser = userData;
        var groupInfo = this.currentGroupInfo.GroupInfo;

        var term = TermDefinition.Instance;
        string title = term.ConfirmationDialogTitle;
        string format = term.PrivateChatBanishUserConfirmMessage;
        string message = string.Format ( format, userData.UserName, groupInfo.Name );

        // Accepting only raises the banish event; the item stays until OnCompleteBanishUser runs.
        GameModel.Current.Dialog.ShowAcceptDeclineDialog ( title, message, 
                 () => {
            this.eventInterface.OnBanishGroupMember ( groupInfo.IdentifierId, userData.UserId );
        } );
    }

    public void OnCompleteBanishUser()
    {
        // Nothing happens unless OnBanish has recorded a user.
        if ( this.banishedUser == null )
        {
            return;
        }
        var user = this.listItems.Find ( (item) => item.UserData.UserId == this.banishedUser.UserId );
        this.listItems.Remove( user );
        Destroy ( user.gameObject );

        // Flags the table for a relayout instead of repositioning immediately.
        this.memberTable.repositionNow = true;

        scrollArea.ResetPosition ();
        // Uses the count after removal, e.g. 5 items become 4, for both the background height and
        // the label.
        this.CalculateMemberListBgHeight ( this.listItems.Count );
        this.UpdateMemberCountLabel ( this.listItems.Count );
    }
}
