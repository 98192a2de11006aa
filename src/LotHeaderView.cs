/*
 * Sets up the lot screen header: the title, a history button that opens a web view, the card
 * holder panel and a CP purchase button. Initialize wires the handlers once and leaves the
 * purchase button disabled. Refresh then updates the holder count and enables the purchase button
 * only when the user's IsSoldCp flag is set.
 */
using Solleren.TSS;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using UniRx;
using System;
using UnityEngine;

public class LotHeaderView : NGUIBase
{
    [SerializeField]
    private UILabel title;

    [SerializeField]
    private NGUIButton lotHistoryButton;

    [SerializeField]
    private ExpandCardHolderView expandCardHolderView;

    [SerializeField]
    private NGUIButton purchaseCPButton;

    public void Initialize(LotController controller)
    {
        title.text = TermDefinition.Instance.Title_Lot;
        lotHistoryButton.Text = TermDefinition.Instance.LotHistory;

		RxUtility.OnClickAsObservable(lotHistoryButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe( _ => 
		{
		    var userModel = GameModel.Current.User;
		    // The history page address is the HTML base URL plus the user's TssID as a query
		    // parameter.
		    var url = GameModel.Current.HtmlBaseURL + "/gacha/history.php?TSSID=" + userModel.TssID + "&back_action=close";
		    GameModel.Current.WebViewController.Open(url);
		}).AddTo( this );

        expandCardHolderView.Initialize(controller);
        purchaseCPButton.Text = "[C8C8C8]" + TermDefinition.Instance.LotPurchaseCP;
        purchaseCPButton.Button.isEnabled = false;

		RxUtility.OnClickAsObservable(purchaseCPButton).ThrottleFirst(TimeSpan.FromSeconds(1)).Subscribe( _ => 
		{
	        // Accept switches to the ChargeCP scene and closes the dialog; Decline only closes it.
	        GameModel.Current.ShowDialog(
            TermDefinition.Instance.ConfirmToMoveShopMessage, null,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (s) =>
                {
            		GameModel.Current.SceneChanger.Change("ChargeCP");
                    GameModel.Current.CloseDialog();
                }),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (s) =>
                {
                    GameModel.Current.CloseDialog();
                }),
            CommonDialogWindow.DialogSize.Auto,
            CommonDialogWindow.AlignmentType.Center,
            TermDefinition.Instance.ConfirmationDialogTitle,
            null
            );
		}).AddTo( this );
    }

    public void Refresh()
    {
        expandCardHolderView.Refresh();

        // The colour tag and the enabled state follow the same IsSoldCp value, so the label and
        // button stay in step.
        purchaseCPButton.Text = (!GameModel.Current.User.IsSoldCp ? "[C8C8C8]" : "[FFFFFF]") + TermDefinition.Instance.LotPurchaseCP;
        purchaseCPButton.Button.isEnabled = GameModel.Current.User.IsSoldCp;
    }
}
