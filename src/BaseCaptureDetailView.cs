/*
 * Detail panel for one capture target. Initialize wires the buttons and initializes both child
 * views. SetParams stores the detail and callbacks, fills the child view that matches the target's
 * state, and sets the title. Open then shows the panel with that child view, so the expected order
 * is Initialize, SetParams, Open. Deleting asks for confirmation and calls the model. Only a
 * successful result closes the panel and refreshes the tile view.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class BaseCaptureDetailView : MonoBehaviour
{
    [SerializeField]
    private CommonPanelBackground panelBackground = null;

    [SerializeField]
    private SpriteText noDispatchMessage = null;

    [SerializeField]
    private UIButton closeButton = null;

    [SerializeField]
    private CommonUIButton deleteButton = null;

    [SerializeField]
    private CommonUIButton positionButton = null;

    [SerializeField]
    private BaseCaptureDispatchInfoView dispatchInfoView = null;

    [SerializeField]
    private BaseCaptureDestroyInfoView destroyInfoView = null;

    public BaseCaptureDetail Info { get; private set; }

    Action<Position> jumpAction;

    Action refreshTileDetailViewAction;

    public void Initialize()
    {
        closeButton.SetInputDelegate(OnCloseButton);
        // The delete button is shown only to users who are allowed to control base captures; for
        // everyone else it stays hidden.
        bool activeFlag = GameModel.Current.User.CanBaseCaptureControl();
        Utility.SetActive(deleteButton.gameObject, activeFlag);
        deleteButton.Text = TermDefinition.Instance.Delete;
        deleteButton.SetInputDelegate(OnDeleteButton);
        positionButton.SetInputDelegate(OnPositionButton);
        noDispatchMessage.Text = TermDefinition.Instance.BaseCaptureNoDispatchUnitMessage;
        // Hidden by default; SetParams decides later whether it should appear.
        Utility.SetActiveSelf(noDispatchMessage.gameObject, false);

        dispatchInfoView.Initialize();
        destroyInfoView.Initialize();
    }

    /// <summary>
    /// maxListItemNum is used only in the title text.
    /// </summary>
    public void SetParams(BaseCaptureDetail info, Action<Position> jumpAction, Action refreshTileDetailViewAction, int maxListItemNum)
    {
        Info = info;
        this.jumpAction = jumpAction;
        this.refreshTileDetailViewAction = refreshTileDetailViewAction;

        string typeLabel = string.Empty;

        // Only NpcStaying and Destroying fill a child view. Any other state leaves typeLabel empty
        // and fills neither view.
        switch (Info.State)
        {
            case BaseCaptureState.NpcStaying:
                typeLabel = TermDefinition.Instance.BaseCaptureStateNpcStaying;
                dispatchInfoView.SetParams(Info, jumpAction);
                break;
            case BaseCaptureState.Destroying:
                typeLabel = TermDefinition.Instance.BaseCaptureStateDestroying;
                destroyInfoView.SetParams(Info, jumpAction);
                break;
        }

        // The title format receives the state label as {0} and maxListItemNum as {1}.
        panelBackground.Title = string.Format(TermDefinition.Instance.BaseCaptureDetailTitle, typeLabel, maxListItemNum);
        positionButton.Text = info.Name + string.Format(" ({0},{1})", info.Pos.X, info.Pos.Y);

        // Shown whenever the detail has no dispatches, whatever its state.
        Utility.SetActiveSelf(noDispatchMessage.gameObject, Info.DispatchInfo.Count <= 0);
    }

    public void Open()
    {
        // Closing first hides both child views. Only the one matching the current state is
        // reopened, so a view left open by an earlier state does not stay visible.
        Close();

        Utility.SetActiveSelf(gameObject, true);

        switch (Info.State)
        {
            case BaseCaptureState.NpcStaying:
                dispatchInfoView.Open();
                break;
            case BaseCaptureState.Destroying:
                destroyInfoView.Open(Info);
                break;
        }
    }

    public void Close()
    {
        dispatchInfoView.Close();
        destroyInfoView.Close();

        Utility.SetActiveSelf(gameObject, false);
    }

    void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Close();
        }
    }

    void OnDeleteButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The delete request is sent only from the confirmation callback, so a cancelled
            // dialog does nothing.
            GameModel.Current.ShowConfirmDialog(
                    TermDefinition.Instance.BaseCaptureDeleteConfirmation, () =>
                    {
                        GameModel.Current.Models.BaseCaptureModel.DeleteBaseCapture(Info.BaseCaptureId)
                            .OnComplete(t =>
                            {
                                // When the delete fails, the panel stays open and the tile view is
                                // not refreshed.
                                if (t.Error == null)
                                {
                                    Close();
                                    refreshTileDetailViewAction();
                                }
                            });
                    });
        }
    }

    void OnPositionButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Jumps to the capture target's own position, not to a dispatch's village as the list
            // rows do.
            if (jumpAction != null)
                jumpAction(Info.Pos);
        }
    }
}
