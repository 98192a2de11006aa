/*
 * Popup for choosing one of the user's chat groups to invite a target user into. Initialize stores
 * the event controller and target user and hooks the scroll list's centring callbacks. Open sets
 * the title and accept handler, shows the popup and starts a coroutine that rebuilds the rows from
 * the group info. While the list centres on a row, every row is recoloured by that row's index,
 * and when centring ends the index is kept in currentItemId. Accept looks that index up, hides the
 * popup and asks for confirmation before sending the invite with the controller and target that
 * Initialize stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class PrivateGroupChatSelectionPopupView : NGUIBase
{
    [SerializeField]
    private NGUIButton closeButton = null;
    [SerializeField]
    private GameObject itemSelectionListItemPrefab = null;
    [SerializeField]
    private UIGrid grid = null;
    [SerializeField]
    private UIScrollView scrollView = null;
    [SerializeField]
    private NGUIButton acceptButton = null;
    [SerializeField]
    private UILabel titleLabel = null;
    [SerializeField]
    private UICenterOnChild uiCenterOnChild = null;


    private SimpleUser targetUser;
    private IProfileViewEvent eventController;
    /// <summary>
    /// Holds the position index of the centred row, not a group id. It stays -1 until a centring
    /// finishes, and no row has index -1, so accept does nothing before then.
    /// </summary>
    private int currentItemId = -1;
    private List<PrivateGroupChatSelectionPopupListItem> itemList = new List<PrivateGroupChatSelectionPopupListItem>();

    public void Initialize(IProfileViewEvent eventController, SimpleUser targetUser)
    {
        this.eventController = eventController;
        this.targetUser = targetUser;
        
        this.acceptButton.Text = TermDefinition.Instance.Confirm;
        this.uiCenterOnChild.onCenter = StartCenteringScrollList;
        this.uiCenterOnChild.onFinished = FinishedCenteringScrollList;

        this.closeButton.SetOnClickDelegate( OnCloseButton );
    }

    /// <summary>
    /// Runs when centring starts on a child. The child's ItemId, which is its index in the list,
    /// picks the highlighted row, so the colour follows the scroll before the list settles.
    /// </summary>
    private void StartCenteringScrollList(GameObject callback)
    {
        CustomDebug.Log("Scroll onCenter");
        PrivateGroupChatSelectionPopupListItem list = callback.GetComponent<PrivateGroupChatSelectionPopupListItem>();
        int itemId = list.ItemId;
        RefreshView(itemId);
    }

    /// <summary>
    /// Stores the index only once the scroll has settled, so accept uses the row that ended up
    /// centred and not one passed during a drag.
    /// </summary>
    private void FinishedCenteringScrollList()
    {
        CustomDebug.Log("Scroll Finished");
        GameObject centeredObject = uiCenterOnChild.centeredObject;
        PrivateGroupChatSelectionPopupListItem list = centeredObject.GetComponent<PrivateGroupChatSelectionPopupListItem>();
        this.currentItemId = list.ItemId;
    }

    /// <summary>
    /// currentItemID is compared with the running index given to each row. For example, with groups
    /// A, B and C and currentItemID 1, B gets index 1 and its transform becomes the centring
    /// target.
    /// </summary>
    private IEnumerator SetupItemList( List<ChatGroupInfo> itemInfo, int currentItemID )
    {
        ResetItemList();

        UnityEngine.Transform centerTrans = null;
        int itemId = 0;
        foreach(var info in itemInfo)
        {
            PrivateGroupChatSelectionPopupListItem itemInstance = NGUIUtility.InstantiateGetComponent<PrivateGroupChatSelectionPopupListItem>(grid.gameObject, itemSelectionListItemPrefab);
            itemInstance.SetData(info,itemId);
            itemList.Add(itemInstance);
            grid.AddChild(itemInstance.transform);
            var isSameItem = ( itemInstance.ItemId == currentItemID );
            var isSameIdentifierId = info.IdentifierId == itemInstance.ItemInfo.IdentifierId;

            if( isSameIdentifierId )
            {
                if( isSameItem )
                {
                    centerTrans = itemInstance.transform;
                }
            }
            itemId++;
        }
        // Waits until the end of the frame so the centring below runs after the newly added
        // children are in place.
        yield return new WaitForEndOfFrame();
        uiCenterOnChild.Recenter();
        uiCenterOnChild.CenterOn( centerTrans );
    }
    
    /// <summary>
    /// Clears the tracked rows first, then detaches and destroys every grid child. Detaching
    /// matters because Unity defers Destroy to the end of the frame, and the rows must leave the
    /// grid's child list at once.
    /// </summary>
    private void ResetItemList()
    {
        itemList.Clear();
        List<Transform> children = grid.GetChildList();
        if( children.Count == 0 )
        {
            return;
        }

        foreach(var child in children )
        {
            grid.RemoveChild( child );
            child.parent = null;
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Only recolours. Each row decides its own colour from the index it is given.
    /// </summary>
    public void RefreshView( int currentItemID )
    {
        SetBackgroundColorScrollList( currentItemID );
    }

    private void SetBackgroundColorScrollList( int currentItemID )
    {
        foreach(var itemView in itemList)
        {
            itemView.SetBackgroundColor( currentItemID );
        }
    }

    /// <summary>
    /// Requires that a centring has finished on a listed item; nothing happens if no item has the id
    /// in currentItemId.
    /// </summary>
    private void SelectPeivateChatGroupItem()
    {
        // The local named itemList holds one row, not the field list. The lookup is by list index.
        PrivateGroupChatSelectionPopupListItem itemList = this.itemList.FirstOrDefault(x => x.ItemId == this.currentItemId);
        if( itemList == null ) return;
        // The popup is hidden, not destroyed, while the confirmation dialog is up. Both dialog
        // buttons refresh the colliders with false when they close the dialog.
        NGUIRoot.Instance.RefreshEZGUIColliders( true );
        Utility.SetActiveSelf( gameObject, false );
        // The group id is read here, before the lambda, so the invite sends the chosen row's
        // IdentifierId.
        int groupId = itemList.ItemInfo.IdentifierId;
        OpenConfirmationDialog( string.Format( TermDefinition.Instance.PrivateChatInviteUserConfirmMessage, targetUser.UserName, itemList.ItemInfo.Name ),
            ()=>{
                eventController.InvitePrivateGroupChat( this.targetUser.UserId, groupId );
            }
        );
    }


    public void Open(List<ChatGroupInfo> itemInfo, int currentItemID )
    {
        this.titleLabel.text = TermDefinition.Instance.PrivateChatGroupSelectDialogTitle;
        this.acceptButton.SetOnClickDelegate( (NGUIButton button)=>{
            SelectPeivateChatGroupItem();
        });
        NGUIRoot.Instance.RefreshEZGUIColliders( true );
        Utility.SetActiveSelf( gameObject, true );
        // Must come after SetActiveSelf(gameObject, true), because Unity cannot start a coroutine
        // on an inactive object.
        StartCoroutine( SetupItemList( itemInfo, currentItemID ));
    }

    public void OnCloseButton( NGUIButton button )
    {
        NGUIRoot.Instance.RefreshEZGUIColliders( false );
        // Destroys the parent object, so the whole popup container goes, not only this component.
        Destroy( transform.parent.gameObject );
    }

    /// <summary>
    /// Shows a centred two-button dialog. Accept runs onAccepted, which may be null, before
    /// closing. Both buttons close the dialog and refresh the colliders with false.
    /// </summary>
    private void OpenConfirmationDialog(string message, System.Action onAccepted)
    {
        var acceptButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (string f) =>
        {
            if (onAccepted != null) onAccepted();
            GameModel.Current.CloseDialog();
            NGUIRoot.Instance.RefreshEZGUIColliders(false);
        }, null);

        var declineButton = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (string f) =>
        {
            GameModel.Current.CloseDialog();
            NGUIRoot.Instance.RefreshEZGUIColliders(false);
        }, null);

        GameModel.Current.ShowDialog(
            message,
            null,
            acceptButton,
            declineButton,
            CommonDialogWindow.DialogSize.SmallWide,
            CommonDialogWindow.AlignmentType.Center,
            TermDefinition.Instance.ConfirmationDialogTitle);
    }
}
