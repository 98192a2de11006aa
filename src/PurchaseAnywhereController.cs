/*
 * Controls the CP purchase screen. Open activates the screen, moves it in front of a camera and
 * initializes the item list; Initialize then subscribes to native hook messages, asks for age
 * confirmation when no birthdate is stored, and requests the product master from the server. The
 * response fills the CpCharger's limits and product list and starts a native product check. The
 * native side answers through the CheckProductIds hook, which builds the item buttons. Purchases
 * go through PurchaseCp, whose confirm dialog is guarded so only one is open at a time, and model
 * subscriptions keep the point text and buy buttons current.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.NativeCodes;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Serialization;
using System.Linq;
using System.Collections.Generic;
using Solleren.TSS.Models.Tasks;
using Solleren.IteratorTasks;

public class PurchaseAnywhereController : GameEventDrivenBehavior, IPurchaseAnywhereController
{
    [SerializeField]
    PurchaseAnywhereCPView purchaseAnywhereCPView;

    [SerializeField]
    PurchaseAnywhereCPItemListView purchaseAnywhereCPItemListView;

    [SerializeField]
    PurchaseAnywherePanelGroup purchaseAnywherePanelGroup;

    /// <summary>
    /// Holds the result of the last CheckProductIds hook: true when any product in the stored
    /// master list is on exhibition.
    /// </summary>
    bool exhibition;
    
    /// <summary>
    /// Set while a purchase confirmation dialog is open and cleared by either of its buttons; a
    /// PopUpDialog call made in between is dropped silently.
    /// </summary>
    bool isPopUp = false;

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.User.UserPointUpdated += UserPointUpdated;
        // Called once right away, so the CP text shows the current points before any update event
        // arrives.
        UserPointUpdated(model.User.UserPoint);

        // A change to either total purchase amount or birthdate refreshes the buy buttons' enabled
        // state.
        model.User.TotalPurchaseAmount.Changed += this.UpdateCPBuyButtonsEnableState;
        model.User.Birthdate.Changed += this.UpdateCPBuyButtonsEnableState;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.User.UserPointUpdated -= UserPointUpdated;
        model.User.TotalPurchaseAmount.Changed -= this.UpdateCPBuyButtonsEnableState;
        model.User.Birthdate.Changed -= this.UpdateCPBuyButtonsEnableState;
    }

    /// <summary> 購入XPながめて購入中のリソースをロード </summary>
    void LoadResources() {
        this.purchaseAnywhereCPItemListView.Init(this);
        // The panel group starts hidden; OpenAgeConfirmationPanel activates it again.
        this.purchaseAnywherePanelGroup.gameObject.SetActiveSelf( false );
    }

    /// <summary> 購入AnywhereCP画面開く </summary>
    public void Open()
    {
        // The object is activated first, then positioned, and only then are the resources and the
        // view initialized.
        base.gameObject.SetActiveSelf(true);
        this.AdjustScreen();
        this.LoadResources();
        this.InitDefault();
    }

    /// <summary> 購入AnywhereCP画面試閉じる </summary>
    public void Close()
    {
        // This only deactivates the object; nothing is torn down here.
        base.gameObject.SetActiveSelf(false);
    }

    /// <summary> 画面操作レイヤー制御 </summary>
    public void Setlayer(int layernum, GameObject obj)
    {
        // Objects without a MonoBehaviour keep their layer, and inactive children are skipped by
        // this overload's default.
        MonoBehaviour[] Mbs = obj.GetComponentsInChildren<MonoBehaviour>();
        foreach( var Mb in Mbs )
        {
            if( Mb != null )
            {
                Mb.gameObject.layer = layernum;
            }
        }
    }

    /// <summary> 購入AnywhereCP画面固定 </summary>
    private void AdjustScreen() {
        // While the NGUI view is open, the screen keeps its current position and layers.
        if ( NGUIRoot.Instance.IsNGUIViewOpen == true ) {
            return;
        }

        GameObject MainCameraObj = null;
        // The GUI camera with the GUI layer is preferred, and the main camera with the Default
        // layer is the fallback. If neither camera is found, nothing is changed.
        MainCameraObj = GameObject.Find("GUICamera");
        int layerNum = LayerMask.NameToLayer( "GUI" );
        if ( MainCameraObj == null ) {
            MainCameraObj = GameObject.Find( "MainCamera" );
            layerNum = LayerMask.NameToLayer( "Default" );
        }
        if ( MainCameraObj == null ) {
            return;
        }

        this.Setlayer( layerNum, this.gameObject );

        // 周囲に表示されるように調整
        Vector3 mainCameraPos = MainCameraObj.transform.position;
        int renderDist = 40;
        var tmC = this.transform;
        // Places the screen 40 units beyond the camera along z and keeps the camera's x and y. For
        // example, a camera at z = -10 puts the screen at z = 30.
        tmC.position = mainCameraPos.SetZ( mainCameraPos.z + renderDist );
    }
 
	/// <summary> 初期値を表示 </summary>
    void InitDefault() {
        this.Initialize();
    }

    /// <summary> デストラクタ </summary>
    protected override void OnDestroy()
    {
        // Each referenced view object is destroyed and its field cleared;
        // UpdateCPBuyButtonsEnableState and UserPointUpdated check these fields for null
        // afterwards.
        base.OnDestroy();

        // オブジェクト削除
        PurchaseAnywhereCPView.Destroy(this.purchaseAnywhereCPView.gameObject);
        this.purchaseAnywhereCPView = null;

        PurchaseAnywhereCPItemListView.Destroy(this.purchaseAnywhereCPItemListView.gameObject);
        this.purchaseAnywhereCPItemListView = null;

        PurchaseAnywherePanelGroup.Destroy(this.purchaseAnywherePanelGroup.gameObject);
        this.purchaseAnywherePanelGroup = null;
    }

    /// <summary> 初期化 </summary>
    private void Initialize()
    {
        this.SetGame(GameModel.Current);

        // Removing the handler before adding it keeps a single subscription even though Initialize
        // runs on every Open. The disposable removes it again when this behaviour is disposed.
        GameModel.Current.HookController.MessageReceived -= HookReceived;
        GameModel.Current.HookController.MessageReceived += HookReceived;
        this.AddDisposable(GameModel.Current.HookController, x=>x.MessageReceived -= HookReceived);

        this.purchaseAnywhereCPView.Initialize(this);

        this.purchaseAnywhereCPView.SetRestoreButtonState();

        // With no stored birthdate, the age confirmation panel opens right away while the product
        // request is still running.
        if (!GameModel.Current.User.Birthdate.Data.HasValue)
        {
            this.OpenAgeConfirmationPanel(false);
        }

        // The completion callback ends the indicator whether or not the request failed; on error
        // nothing else is updated.
        GameModel.Current.IndicatorController.BeginIndicator();
        this.GetCPShoppingList().OnComplete(res =>
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (res.Error != null) return;

            var result = res.Result;

            // The CheckProductIds hook handler later reads the stored product list to decide
            // exhibition.
            GameModel.Current.CpCharger.CPPurchaseLimits = result.CpPurchaseLimits;
            GameModel.Current.CpCharger.CpProductlist = result.CpProductMst;
            this.SetBalloonMessage(result);
            this.CreateItemButtons(result);
        });
    }

    /// <summary> CP購入バルーンのメッセージ設定 </summary>
    private void SetBalloonMessage(GetCpProductMasterResponse result)
    {
        // メンテナンス中
        if ( string.IsNullOrEmpty( result.MaintenanceMessage ) == false )
        {
            // During maintenance, the notes and caution button are hidden and the balloon text is
            // left unchanged.
            this.purchaseAnywhereCPView.SetViewComponents( false );

        // 通常
        }
        else
        {
            this.purchaseAnywhereCPView.SetBalloonMessageText( "[#24162A]" + TermDefinition.Instance.CPPurchaseMessage );
        }
    }

    /// <summary> ItemButtonの作成 </summary>
    private void CreateItemButtons(GetCpProductMasterResponse result)
    {
        List<string> cpIds = new List<string>();
        // Only products flagged as on exhibition are sent to the store check; the native answer
        // arrives later through the CheckProductIds hook.
        foreach (var cp in result.CpProductMst)
        {
            if (cp.IsExhibition == false)
            {
                continue;
            }

            cpIds.Add(cp.ProductId);
        }
        GameModel.Current.StoreController.CheckProducts(cpIds);
        // Called here with null, and called again by the hook handler with the retrieved ids.
        this.purchaseAnywhereCPItemListView.CreateCpItems(null);
        this.purchaseAnywhereCPView.SetViewComponents(true);
    }

    private Task<GetCpProductMasterResponse> GetCPShoppingList()
    {
        string productListJson = string.Empty;
        // Sends an empty product list JSON along with the device name.
        return this.GetCPShoppingList( productListJson );
    }

    private Task<GetCpProductMasterResponse> GetCPShoppingList( string productListJson) {
        var task = GameModel.Current.Api.GetCpProductMasterAsync(SystemBinding.GetDeviceName(), productListJson);
        
        // タスク作ったらこの処理を呼び出す
        GameModel.Current.StartTask(task);
        return task;
    }

    /// <summary> CPプレイヤーのプリを変更し更新する </summary>
    private void UserPointUpdated(UserPoint userPoint)
    {
        if (this.purchaseAnywhereCPView == null) return;

        // The text is the CurrentCP term, a colon and the point count, for example "<term>: 1200".
        this.purchaseAnywhereCPView.SetPossessionCpText(TermDefinition.Instance.CurrentCP + ": " + userPoint.Cp.ToString());
    }

    /// <summary> フック後の処理 </summary>
    private void HookReceived(string _HookMethodName, string _value)
    {
        if (_HookMethodName == "WebViewClose")
        {
            // WebViewClose leads to a dialog whose close button reloads the scene.
            this.BackToGame();
        }

        else if (_HookMethodName == "CheckProductIds")
        {  
            // Empty entries are removed, so "a,,b," yields two ids and an empty value yields none.
            string[] productIds = _value.Split( ',' , System.StringSplitOptions.RemoveEmptyEntries );

            // Exhibition is decided from the stored master list, not from the returned ids. With
            // no exhibited product, the balloon shows the not-for-sale message and no items are
            // built.
            this.exhibition = GameModel.Current.CpCharger.CpProductlist.Any( x => x.IsExhibition == true );
            this.purchaseAnywhereCPView.SetViewComponents( this.exhibition );
            if ( exhibition == false ) {
                this.purchaseAnywhereCPView.SetBalloonMessageText( "[#FF3C3C]" + TermDefinition.Instance.NotAvaliableForSaleInChargeCp );
                return;
            }

            // プロダクトIDが1つも取得できない場合はエラー画面に飛ばす
            if (productIds.Count() == 0)
            {
                // When products are on exhibition but no ids came back, an error dialog is shown,
                // and CreateCpItems still runs below with the empty array.
                GameModel.Current.ShowDialog(
                    TermDefinition.Instance.ProductIdCouldNotBeRetrievedMessage,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (string f) =>
                        {
                            GameModel.Current.CloseDialog();
                        }
                   ),
                   null);
            }

            this.purchaseAnywhereCPItemListView.CreateCpItems(productIds);
        }
        else if (_HookMethodName == "IsNoRestoreItem")
        {
            // Ends the indicator that began when the restore was started from the CP view.
            GameModel.Current.IndicatorController.EndIndicator();

            GameModel.Current.ShowDialog(
                    TermDefinition.Instance.NoRestoreItem,
                    new CommonDialogWindow.ButtonStruct(
                        TermDefinition.Instance.Close,
                        (string f) =>
                        {
                            GameModel.Current.CloseDialog();
                        }
                   ),
                   null);
        }
    }

    /// <summary> 画面を再起動する </summary>
    private void BackToGame()
    {
        // Closing the dialog reloads the current scene, which rebuilds the screen from scratch.
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.ReloadChargeCPList,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Close,
                    (string f) =>
                    {
                        GameModel.Current.CloseDialog();
                        GameModel.Current.SceneChanger.Reload();
                    }
                ),
                null);
    }

    /// <summary>
    /// 購入ボタンの有効/無効状態の更新
    /// </summary>
    private void UpdateCPBuyButtonsEnableState()
    {
        // Model events can fire after OnDestroy has cleared the field, so a null view is skipped.
        if (this.purchaseAnywhereCPItemListView == null)
        {
            return;
        }

        this.purchaseAnywhereCPItemListView.UpdateCPBuyButtonsEnableState();
    }

    /// <summary> 生年月日確認ポップアップを表示 </summary>
    /// <param name="isSceneBackWhenClose">閉じたときにシーンを戻すフラグ</param>
    public void OpenAgeConfirmationPanel(bool isSceneBackWhenClose)
    {
        // LoadResources hides the panel group, so it is activated here before the panel opens.
        this.purchaseAnywherePanelGroup.gameObject.SetActiveSelf( true );
        this.purchaseAnywherePanelGroup.OpenAgeConfirmationPanel(isSceneBackWhenClose);
    }

    /// <summary>
    /// チャージCP購入処理
    /// </summary>
    /// <param name="productMst">プロダクト商品マスターデータ</param>
    public void PurchaseCp(CpProductMaster productMst)
    {
        // A null product is ignored and no dialog is shown.
        if (productMst != null)
        {
            var warningMsg = TermDefinition.Instance.CPWarningMessage;
            // The warning text and the no-refund text are joined on a new line, and the second
            // gets the same markup prefix used for the view's notes text.
            warningMsg += "\n[#FF3C3C]" + TermDefinition.Instance.CPNoRefundMessage;
            this.PopUpDialog(warningMsg,
                        (string e) =>
                        {
                            // The purchase request is sent before the dialog closes; its result is
                            // not handled here.
                            GameModel.Current.StoreController.BuyCP(productMst.ProductId);
							GameModel.Current.CloseDialog();
                        },
                        OnTouchDecline);
        }
    }

    private void PopUpDialog(string message, System.Action<string> accept, System.Action<string> decline)
    {
        // When a dialog from here is already open, the call is dropped and neither callback runs.
        if (this.isPopUp == false)
        {
            this.isPopUp = true;
            GameModel.Current.ShowDialog(
                message,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    (string x) =>
                    {
                        // The flag is cleared before the callback runs, so the callback may open a
                        // new dialog.
                        this.isPopUp = false;
                        accept(x);
                    }
                ),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    (string x) =>
                    {
                        this.isPopUp = false;
                        decline(x);
                    }
                ),
                CommonDialogWindow.DialogSize.Small
            );
        }
    }

    private void OnTouchDecline(string data)
    {
        // Declining only closes the dialog; the PopUpDialog wrapper has already reset isPopUp.
        GameModel.Current.CloseDialog();
    }
}
