/*
 * Shows one bookmark as a row in a list, with a move button and an optional delete button. The
 * owner calls SetBookmark to fill the text and sets JumpButtonPressed and, if deleting is allowed,
 * DeleteButtonPressed. A tap on either button passes the stored BookmarkMap back through the
 * matching callback.
 */
using System;
using UnityEngine;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BookmarkListItem : MonoBehaviour
{
    [SerializeField]
    private EZGUI.SpriteText bookmarkText;
    [SerializeField]
    private EZGUI.SpriteText userNameText;
    [SerializeField]
    private GameObject moveButton;
    [SerializeField]
    private GameObject deleteButton;
    [SerializeField]
    private EZGUI.UISlicedSprite background;

    private Action<BookmarkMap> deleteButtonPressed;
    /// <summary>
    /// Cached on first access by MoveButton, so GetComponent runs only once.
    /// </summary>
    private EZGUI.UIButton uiMoveButton;
    private EZGUI.UIButton uiDeleteButton;

    public BookmarkMap BookmarkMap { get; set; }
    public EZGUI.SpriteText BookmarkText { get { return bookmarkText; } }
    public EZGUI.SpriteText UserNameText { get { return userNameText; } }
    public EZGUI.UISlicedSprite Background { get { return background; } }
    public Action<BookmarkMap> JumpButtonPressed { get; set; }

    public EZGUI.UIButton MoveButton
    {
    	get
    	{
			if(uiMoveButton == null)
				uiMoveButton = moveButton.GetComponent<EZGUI.UIButton>();
			return uiMoveButton;
		}
	}
	
	public EZGUI.UIButton DeleteButton
	{
		get
		{
			if(uiDeleteButton == null)
				uiDeleteButton = deleteButton.GetComponent<EZGUI.UIButton>();
			return uiDeleteButton;
		}
	}

    public Action<BookmarkMap> DeleteButtonPressed
    {
        get { return deleteButtonPressed; }
        // Setting a callback shows the delete button and setting null hides it, so the button is
        // only visible when a tap would reach a handler.
        set
        {
            deleteButtonPressed = value;
            UpdateDeleteButtonVisible();
        }
    }

    private void Start()
    {
        MoveButton.Text = TermDefinition.Instance.Move;
        MoveButton.SetInputDelegate(OnListItemButton);
        DeleteButton.SetInputDelegate(OnDeleteButton);
        // Applies the rule again at start, which hides the button for rows whose delete callback
        // was never set.
        UpdateDeleteButtonVisible();
    }

    private void UpdateDeleteButtonVisible()
    {
        deleteButton.SetActive(DeleteButtonPressed != null);
    }

    public void SetBookmark(BookmarkMap bookmark)
    {
        BookmarkMap = bookmark;
        // The format gets the bookmark name, then its X and Y map coordinates.
        BookmarkText.Text = string.Format(TermDefinition.Instance.BookmarkItemText, bookmark.BookmarkMapName, bookmark.MapX, bookmark.MapY);
        // For a bookmark that is not an alliance bookmark, the user name label keeps its prefab
        // text.
        if (bookmark.IsAllianceBookmark())
        {
            UserNameText.Text = string.Format(TermDefinition.Instance.BookmarkItemUserText, bookmark.UserName);
        }
    }

    private void OnListItemButton(ref EZGUI.POINTER_INFO ptr)
    {
        // Only a tap counts; other pointer events on the button are ignored.
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP && JumpButtonPressed != null)
            JumpButtonPressed(BookmarkMap);
    }

    private void OnDeleteButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP && DeleteButtonPressed != null)
            DeleteButtonPressed(BookmarkMap);
    }

}
