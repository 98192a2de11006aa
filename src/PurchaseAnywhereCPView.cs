/*
 * Drives the widgets of the CP purchase screen. The controller passes itself to Initialize, which
 * wires the restore, close and caution buttons, and it later pushes text and visibility changes in
 * through the public setters. The restore button opens a confirm dialog that starts a transaction
 * restore and a busy indicator. The close button hands control back to the controller's Close.
 */
using EZGUI;
using UnityEngine;

public class PurchaseAnywhereCPView : MonoBehaviour
{
    [SerializeField] private SpriteText possessionCP;
    [SerializeField] private SpriteText cpPurchaseNotes;
    [SerializeField] private PurchaseAnywhereCautionView purchaseAnywhereCautionView;
    [SerializeField] private PurchaseAnywhereHeaderView purchaseAnywhereHeaderView;
    [SerializeField] private CommonUIButton restoreButton;
    [SerializeField] private CommonUIButton cautionButton;
    [SerializeField] private CommonPanelBackground background;

    /// <summary>
    /// Set only by Initialize, and OnCloseButtonTap dereferences it, so Initialize must run before
    /// the close button can be tapped.
    /// </summary>
    private Solleren.TSS.Models.IPurchaseAnywhereController controller;

    public void SetPossessionCpText(string message)
    {
        this.possessionCP.Text = message;
    }

    public void SetBalloonMessageText(string message)
    {
        // When the header has no balloon text assigned, the update is skipped and the call does
        // nothing.
        if(this.purchaseAnywhereHeaderView.BalloonMessage == null)
        {
            return;
        }
        
        this.purchaseAnywhereHeaderView.SetBalloonMessageText(message);
    }

    public void SetRestoreButtonState()
    {
        // Passing false to Hide shows the restore button; the method takes no state even though
        // its name suggests it does.
        this.restoreButton.Hide(false);
    }

    public void Initialize(Solleren.TSS.Models.IPurchaseAnywhereController controller)
    {
        this.controller = controller;
        this.InitRestoreButton();
        this.InitCloseButton();
        this.InitCautionView();
    }

    private void InitRestoreButton()
    {
        this.restoreButton.SetInputDelegate(OnRestoreButton);
        this.restoreButton.Text = TermDefinition.Instance.ConfirmPayment;
    }

    private void InitCloseButton()
    {
        this.background.CloseButton.SetInputDelegate(OnCloseButtonTap);
    }

    private void InitCautionView()
    {
        this.purchaseAnywhereCautionView.Initialize();
    }

    /// <summary> 画面表示切り替え </summary>
    public void SetViewComponents( bool isVisible ) {

        // 表示変更
        Utility.SetActiveRecursively( this.cpPurchaseNotes.gameObject, isVisible );
        // The caution button's flag is inverted because Hide takes a hidden flag. The header
        // message is hidden here whatever isVisible is.
        this.cautionButton.Hide( !isVisible );
        this.purchaseAnywhereHeaderView.SetHeaderViewComponents(false);
        if ( isVisible ) {
            // The handler and labels are assigned only on the visible path, so a call with false
            // leaves whatever was set before.
            this.cautionButton.SetInputDelegate( this.purchaseAnywhereCautionView.ShowCautionPanelButton );
            this.cautionButton.Text = TermDefinition.Instance.NonSupportModelsNotification;
            this.cpPurchaseNotes.Text = "[#FF3C3C]" + TermDefinition.Instance.CPPurchaseNotes	;
        }
    }

    private void OnRestoreButton(ref POINTER_INFO ptr)
    {
        // Only taps react; other pointer events that reach the same delegate are ignored.
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            Solleren.TSS.Models.GameModel.Current.ShowDialog(TermDefinition.Instance.ConfirmRestoreTransaction,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Submit,
                    (string f) => {
                        // The restore starts first, then the dialog closes and the indicator
                        // begins; the controller ends the indicator when an IsNoRestoreItem hook
                        // arrives.
                        Solleren.TSS.Models.GameModel.Current.StoreController.RestoreTransaction();
                        Solleren.TSS.Models.GameModel.Current.CloseDialog();
                        Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
                    }
                ),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Back,
                    (string f) => {
                        Solleren.TSS.Models.GameModel.Current.CloseDialog();
                    }
                ),
                CommonDialogWindow.DialogSize.Wide
            );
        }
    }

    private void OnCloseButtonTap(ref POINTER_INFO ptr)
    {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // Closing is left to the controller, which deactivates the whole screen object.
            this.controller.Close();
        }
    }
}
