/*
 * Shows a popup telling the player their CP is too low, with close, buy and optional offer
 * buttons. Start labels the buttons, routes their input to the tap handlers and moves the popup in
 * front of whichever GUI camera is found. Show then sizes the panel, places the buttons and builds
 * the text from the user's current CP and the given price. The changesScene flag and the optional
 * close callback stored by Show decide what the buy and close handlers do later.
 */
using System;
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;

public class ShopNotEnoughCPPopupWindow : MonoBehaviour
{
    [SerializeField]
    private EZGUI.UIButton closeButton;

    [SerializeField]
    private EZGUI.UIButton purchaseButton;

    [SerializeField]
    private EZGUI.UIButton offerButton;

    [SerializeField]
    private EZGUI.SpriteText dialogText;

    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// Callback run by the close button before hiding; only the Show overload that takes an Action
    /// sets it.
    /// </summary>
    private Action closeAction;

    /// <summary>
    /// When true, buying switches to the charge scene instead of closing the popup and opening the
    /// purchase controller in place.
    /// </summary>
    private bool changesScene = false;

    void Start()
    {
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.purchaseButton.Text = TermDefinition.Instance.Buy;
        this.offerButton.Text = TermDefinition.Instance.OfferCP;
        // Each delegate receives every pointer event, so each handler returns early unless the
        // event is a TAP.
        this.closeButton.SetInputDelegate((ref EZGUI.POINTER_INFO ptr) => OnCloseButton(ref ptr));
        this.purchaseButton.SetInputDelegate((ref EZGUI.POINTER_INFO ptr) => OnPurchaseButton(ref ptr));
        this.offerButton.SetInputDelegate((ref EZGUI.POINTER_INFO ptr) => OnOfferButton(ref ptr));

        AdjustScreen();
    }

    public void Show(int chargeItemId, int price, bool changesScene, bool showOfferButton, Action closeAction, string confirmMessage = null)
    {
        this.closeAction = closeAction;
        this.Show(chargeItemId, price, changesScene, showOfferButton, confirmMessage);
    }

    public void Show(int chargeItemId, int price, bool changesScene, bool showOfferButton, string confirmMessage = null)
    {
        this.changesScene = changesScene;
        Utility.SetActiveRecursively(this.gameObject, true);

        var buttonY = 0.0f;
        var message = confirmMessage ?? TermDefinition.Instance.NotEnoughCPWannaBuyCP;

        // Item 36 gets a larger 320x200 panel with centered text and buttons 60 below center;
        // every other item uses 300x180, left-aligned text and buttons at -50.
        if (chargeItemId == 36)
        {
            buttonY = -60;
            this.background.Width = 320.0f;
            this.background.Height = 200.0f;
            this.dialogText.alignment = EZGUI.SpriteText.Alignment_Type.Center;
            this.dialogText.transform.localPosition = new Vector3(0, 60, -1);
        }
        else {
            buttonY = -50;
            this.background.Width = 300.0f;
            this.background.Height = 180.0f;
            this.dialogText.alignment = EZGUI.SpriteText.Alignment_Type.Left;
            this.dialogText.transform.localPosition = new Vector3(0, 50, -1);
        }

        // With the offer button shown, the three buttons sit at x -90, 0 and 90; otherwise close
        // and buy sit closer together at -42 and 42 on the same row.
        if (GameModel.Current.IsOfferEnabled == true && showOfferButton == true)
        {
            Utility.SetActiveRecursively(this.offerButton.gameObject, true);
            this.closeButton.transform.localPosition   = new Vector3(-90.0f, buttonY, -1);
            this.purchaseButton.transform.localPosition = new Vector3(90.0f, buttonY, -1);
            this.offerButton.transform.localPosition    = new Vector3(0.0f, buttonY, -1);
        } else {
            Utility.SetActiveRecursively(this.offerButton.gameObject, false);
            this.closeButton.transform.localPosition   = new Vector3(-42.0f, buttonY, -1);
            this.purchaseButton.transform.localPosition = new Vector3(42.0f, buttonY, -1);
        }

        var currentCP = GameModel.Current.User.UserPoint.Cp;
        // Text is the default color tag, the message, a blank line, then the current and needed
        // CP; e.g. 120 CP against a price of 500 fills the term's placeholders with 120 and 500.
        this.dialogText.Text = string.Format("{0}{1}\n\n{2}", Constants.DefaultFontColorTag, message, string.Format(TermDefinition.Instance.CurrentCPAndNecessaryCP, currentCP, price));
        // The background panel's own close button is hidden, so the dialog's buttons are the only
        // way to dismiss it.
        Utility.SetActiveRecursively(this.background.CloseButton.gameObject, false);
    }

    private void Setlayer(int layernum, GameObject obj)
    {
        // Only objects carrying a MonoBehaviour are reached, since the walk goes through
        // components; a child without one keeps its layer.
        var objs = obj.GetComponentsInChildren<MonoBehaviour>();
        foreach (var child in objs)
        {
            child.gameObject.layer = layernum;
        }
    }

    private void AdjustScreen()
    {
        //NGUIView採用時はEZGUIのダイアログは用いないので以下の処理は行わない
        if (NGUIRoot.Instance.IsNGUIViewOpen) {
            return;
        }

        // Prefers the GUI camera with the GUI layer, falling back to the main camera with the
        // Default layer; with neither found, the popup keeps its layer and position.
        GameObject cameraObject = null;
        cameraObject = GameObject.Find("GUICamera");
        int layerNumber = -1;
        layerNumber = LayerMask.NameToLayer( "GUI" );

        //スクリーンモードでない場合はGUICameraがない
        if( cameraObject == null )
        {
            cameraObject = GameObject.Find("MainCamera");
            layerNumber = LayerMask.NameToLayer("Default");
        }

        if( cameraObject == null ){
            return;
        }

        Setlayer( layerNumber , this.gameObject );
        var pos = cameraObject.transform.position;
        int distance = 15;
        // Sits 15 units along world z from the camera, e.g. a camera at (0,0,-10) puts the popup
        // at (0,0,5).
        this.transform.position = new Vector3(pos.x, pos.y, pos.z + distance);
    }

    public void Close()
    {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    private void OnPurchaseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }
        // In the scene-change case the popup is not closed here.
        if (this.changesScene) {
            GameModel.Current.SceneChanger.Change("ChargeCP");
        } else {
            this.Close();
            GameModel.Current.PurchaseAnywhereController.Open();
        }
    }

    private void OnOfferButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }

        GameModel.Current.SceneChanger.Change("Offer");
    }
    
    private void OnCloseButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }
        if (this.closeAction != null) {
            this.closeAction();
        }
        this.Close();
    }
}
