/*
 * Pop-up panel that describes the current map tile type, one page per description master for that
 * type. Initialize must run first: it stores the controllers, wires the three buttons and takes
 * the interactive panel that Display and Close use. Display brings the panel in, moves it to the
 * side opposite the tile outline, loads the masters and resets to the first page. The next and
 * previous buttons step through pages, and Close hides the panel and then runs the caller's
 * callback.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UnityEngine;

public class WarMapTileDescriptionView : EventDrivenBehavior
{
    [SerializeField]
    protected CommonPanelBackground background;

    [SerializeField]
    protected SpriteText titleLabel;

    [SerializeField]
    protected SpriteText effectLabel;

    [SerializeField]
    protected SpriteText descriptionLabel;

    [SerializeField]
    private UIButton closeButton;

    [SerializeField]
    private UIButton nextButton;

    [SerializeField]
    private UIButton previousButton;

    /// <summary>
    /// Set by Display and invoked with no null check in Close, so Close must not run before a
    /// Display.
    /// </summary>
    protected Action closeFunc;
    /// <summary>
    /// Zero-based page index into masters; maxPage is their count.
    /// </summary>
    protected int currentPage;
    protected int maxPage;
    protected List<WarTileDescriptionMaster> masters;

    public MapTileDetailViewModel ViewModel { get; set; }

    public WarMapController MapController { get; private set; }

    public WarTileOutlineController TileOutlineController { get; private set; }

    public UIBistateInteractivePanel Panel { get; set; }

    public void Initialize(WarTileOutlineController tileOutlineController, WarMapController mapController)
    {
        this.MapController = mapController;
        this.TileOutlineController = tileOutlineController;

        this.closeButton.Text = TermDefinition.Instance.Close;
        this.closeButton.SetInputDelegate(this.OnCloseButton);
        this.nextButton.SetInputDelegate(this.OnNextButton);
        this.previousButton.SetInputDelegate(this.OnPreviousButton);
        this.Panel = GetComponent<UIBistateInteractivePanel>();
        // While locked, clicks outside the panel or on peer panels do not dismiss it, so it closes
        // only through the close button.
        LockDismiss();
    }

    private void LockDismiss()
    {
        Panel.dismissOnOutsideClick = false;
        Panel.dismissOnPeerClick = false;
    }

    private void UnLockDismiss()
    {
        Panel.dismissOnOutsideClick = true;
        Panel.dismissOnPeerClick = true;
    }

    public void Display(float outlinePosX, MapTileDetailViewModel model, Action closeFunc)
    {
        Panel.BringIn();
        this.ViewModel = model;
        this.closeFunc = closeFunc;
        transform.localPosition = KeepAwayWindow(transform, outlinePosX);

        this.masters = GameModel.Current.Master.GetWarTileDescriptionMaster((int)model.MapTile.TileType);
        this.maxPage = this.masters.Count;
        this.currentPage = 0;
        // The pager buttons are hidden for a single page or for no pages; for example, one master
        // hides both buttons.
        var hide = this.maxPage < 2;
        this.nextButton.Hide(hide);
        this.previousButton.Hide(hide);

        this.UpdateContent();
    }

    public Vector3 KeepAwayWindow(Transform transform, float outlinePosX)
    {
        // An outline right of centre puts the panel at x -85 and any other outline puts it at 85,
        // keeping y and z; for example, outlinePosX 30 gives -85, and 0 gives 85.
        var p = outlinePosX > 0 ? -85 : 85;

        return new Vector3(p, transform.localPosition.y, transform.localPosition.z);
    }

    public void Close()
    {
        Panel.Hide();
        closeFunc();
    }

    protected void UpdateContent()
    {
        // With no masters for the tile type, the labels keep whatever text they showed before.
        if (this.maxPage > 0)
        {
            WarTileDescriptionMaster master = this.masters[this.currentPage];
            this.titleLabel.Text = master.TileTypeName;
            this.effectLabel.Text = master.TileEffect;
            this.descriptionLabel.Text = master.TileDescription;
        }

        this.UpdatePager();
    }

    protected void UpdatePager()
    {
        if (this.maxPage > 1)
        {
            // For example, with three pages on page index 2, next is disabled and previous is
            // enabled.
            this.nextButton.controlIsEnabled = this.currentPage < this.maxPage - 1;
            this.previousButton.controlIsEnabled = this.currentPage > 0;
        }
    }

    public void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            return;

        this.Close();
    }

    public void OnNextButton(ref POINTER_INFO ptr)
    {
        // This bound check stops paging past the last page even if the button still accepts a tap.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || this.currentPage >= this.maxPage - 1)
            return;

        this.currentPage++;
        this.UpdateContent();
    }

    public void OnPreviousButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || this.currentPage <= 0)
            return;

        this.currentPage--;
        this.UpdateContent();
    }
}
