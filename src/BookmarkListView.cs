/*
 * Fills a scroll list with bookmark rows and turns their taps into map actions. Initialize stores
 * the map controller and the action that closes the panels, and wires the close button. Each
 * rebuild clears the list and adds one row per bookmark, picking the prefab and hooking the delete
 * handler row by row. A move tap scrolls the map to the bookmark; a delete tap asks the controller
 * to delete it; both then close the panels.
 */
using System;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BookmarkListView : MonoBehaviour
{
    [SerializeField]
    private UIPanelManager uiPanelManager;
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIBistateInteractivePanel mapAxisPanel;
    [SerializeField]
    private UIScrollList scrollList;
    [SerializeField]
    private GameObject bookmarkListItemPrefab;
    [SerializeField]
    private GameObject allianceBookmarkListItemPrefab;

    [SerializeField]
    public Transform BottomContainer;

    private MapControllerBase mapController;
    private Action dismissPanelAction;

    public void Initialize(Action dismissPanelAction, MapControllerBase mapController)
    {
        this.mapController = mapController;
        this.dismissPanelAction = dismissPanelAction;
        background.CloseButton.SetInputDelegate(OnCloseButton);
        background.Title = TermDefinition.Instance.Header_Bookmarks;
    }

    public void UpdateBookmarkListView(List<BookmarkMap> bookmarks)
    {
        // Empties the list first so each call shows exactly the given bookmarks.
        scrollList.ClearList(true);
        foreach (BookmarkMap bookmark in bookmarks)
            AddBookmarkItem(bookmark);
    }
    
    private void AddBookmarkItem(BookmarkMap bookmark)
    {
        GameObject item;
        // A bookmark with a user name uses the alliance row prefab; any other uses the personal
        // one.
        if (bookmark.UserName != null)
            item = Instantiate(allianceBookmarkListItemPrefab) as GameObject;
        else
            item = Instantiate(bookmarkListItemPrefab) as GameObject;

        BookmarkListItem uiItem = item.GetComponent<BookmarkListItem>();
        uiItem.SetBookmark(bookmark);
        uiItem.JumpButtonPressed = OnListItemButton;
        // The delete handler is attached only when the model allows editing this bookmark, which
        // also keeps that row's delete button hidden.
        if (mapController != null && mapController.MapModel.CanEditBookmark(bookmark))
            uiItem.DeleteButtonPressed = OnDeleteButton;
        UIListItemContainer listItem = item.GetComponent<UIListItemContainer>();
        scrollList.AddItem(listItem);
    }

    private void DismissPanels()
    {
        if (dismissPanelAction != null)
            dismissPanelAction();
    }

    /// <summary>
    /// Moves the map view to the bookmark's map X and Y, then closes the panels even without a
    /// controller.
    /// </summary>
    private void OnListItemButton(BookmarkMap bookmark)
    {
        if (mapController != null)
        {
            mapController.MoveToPosition(new Solleren.TSS.Models.Point(bookmark.MapX, bookmark.MapY));
        }
        DismissPanels();
    }

    private void OnDeleteButton(BookmarkMap bookmark)
    {
        if (mapController != null)
        {
            mapController.DeleteBookmark(bookmark);
        }
        DismissPanels();
    }

    /// <summary>
    /// Closing returns to the map axis panel after dismissing the panels.
    /// </summary>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            DismissPanels();
            uiPanelManager.BringIn(mapAxisPanel);
        }
    }
	
}
