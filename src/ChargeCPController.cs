/*
 * Runs the CP purchase screen. On Start it adjusts the screen, requests the CP product master,
 * stores the purchase limits and products in the game model's CpCharger, and lays out one
 * ChargeCPItemView per exhibited product. Purchase, restore, detail, back and caution buttons are
 * handled through EZGUI input delegates that act only on pointer release. Model events for points,
 * total purchase amount and birthdate keep the CP label and button enable states current.
 * HookController messages can rebuild the list with filtered ids, reload the scene or end the
 * restore indicator, and the handlers share the isPopUp flag and CpBuyButtonList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Tasks;
using static CommonDialogWindow;
using Solleren.IteratorTasks;

/// <summary>
/// @user CP購入画面のVIEWコントローラ
/// </summary>
public class ChargeCPController : GameEventDrivenBehavior
{

    /// @user 共通背景ビューのプレハブ
    [SerializeField]
    private CommonPanelBackground background;

    /// @user CP商品リスト要素のプレハブ
    [SerializeField]
    private GameObject cpItemPrefab;

    /// @user 所持CPコンポーネント
    [SerializeField]
    private SpriteText possessionCP;

    /// @user ヘッダー下テキストコンポーネント
    [SerializeField]
    private SpriteText headerMessage;

    /// @user ヘッダー下お知らせコンポーネント
    [SerializeField]
    private SpriteText balloonMessage;

    /// @user 注意事項テキストコンポーネント
    [SerializeField]
    private SpriteText cpPurchaseNotes;

    /// @user 非対応機種表示領域のパネルコンポーネント
    [SerializeField]
    private UIPanel cautionPanel;

    /// @user ヘッダー下非対応機種ボタンコンポーネント
    [SerializeField]
    private CommonUIButton cautionButton;

    /// @user 復元ボタン
    [SerializeField]
    private CommonUIButton restoreButton;

    /// @user 年齢確認入力パネル
    [SerializeField]
    private AgeConfirmationPanel ageConfirmationPanel;

    /// @user CP詳細ボタン
    [SerializeField]
    private UIButton cpDetailButton;

    /// @user CP詳細ページのViewController
    private CPDetailController cpDetailController;

    /// @user CP購入確認ページ表示中かどうか
    private Boolean isPopUp = false;

    /// @user 購入ボタン一覧
    private List<GameObject> CpBuyButtonList = new List<GameObject>();

    /// <summary>
    /// The immediate UserPointUpdated call fills the CP label with the current value, so the label
    /// does not wait for the first change event. Changes to total purchase amount or birthdate
    /// re-run the per-button limit check.
    /// </summary>
    protected override void SubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
    {
        // ユーザー所持CP量取得
        model.User.UserPointUpdated += UserPointUpdated;
        UserPointUpdated(model.User.UserPoint);

        model.User.TotalPurchaseAmount.Changed += UpdateCPBuyButtonsEnableState;
        model.User.Birthdate.Changed += UpdateCPBuyButtonsEnableState;
    }

    /// <summary>
    /// Removes the three handlers added in SubscribeModel. Any handler added there must also be
    /// removed here, or model events would keep calling into this view after it is gone.
    /// </summary>
    protected override void UnsubscribeModel(Solleren.TSS.Models.GameModel.ChildModels model)
    {
        model.User.UserPointUpdated -= UserPointUpdated;
        model.User.TotalPurchaseAmount.Changed -= UpdateCPBuyButtonsEnableState;
        model.User.Birthdate.Changed -= UpdateCPBuyButtonsEnableState;
    }

    /// <summary>
    /// AdjustScreen runs before Initialize, so the screen is adjusted before any component is
    /// filled or the product request is sent.
    /// </summary>
    void Start()
    {
        Solleren.TSS.Models.GameModel.Current.SceneChanger.AdjustScreen();
        Initialize();
    }

    /// @user ビューを削除する
    /// @override
    override protected void OnDestroy()
    {
        base.OnDestroy();

        this.background = null;

        this.cpItemPrefab = null;

        this.possessionCP = null;

        this.headerMessage = null;

        this.balloonMessage = null;

        this.cpPurchaseNotes = null;

        this.cautionPanel = null;

        this.cautionButton = null;

        this.restoreButton = null;

        this.cpDetailController = null;
    }

    /// @user コンポーネント初期化
    private void Initialize()
    {
        // With no stored birthdate the age confirmation panel opens, passing true for
        // isSceneBackWhenClose. The rest of the setup still runs while the panel is shown.
        if (Solleren.TSS.Models.GameModel.Current.User.Birthdate.Data == null)
        {
            OpenAgeConfirmationPanel(true);
        }

        this.background.Title = TermDefinition.Instance.PurchaseCP;
        this.background.CloseButton.SetInputDelegate(this.OnBackButton);
        SetGame(Solleren.TSS.Models.GameModel.Current);

        // HookController may be null, and then no hook messages reach HookReceived. The disposable
        // entry removes the handler again, pairing this += with a -=.
        if (Solleren.TSS.Models.GameModel.Current.HookController != null)
        {
            Solleren.TSS.Models.GameModel.Current.HookController.MessageReceived += this.HookReceived;
            this.AddDisposable(
                Solleren.TSS.Models.GameModel.Current.HookController, 
                x => { x.MessageReceived -= this.HookReceived; });
        }

        restoreButton.SetInputDelegate(OnrestoreButton);
        restoreButton.Text = TermDefinition.Instance.ConfirmPayment;
        restoreButton.Hide(false);  //リストア機能自体を受け付け止める場合はこの行をコメントアウトしてください

        // Every branch of this completion callback calls NotifyThatSceneChangeIsReady, so the
        // scene change completes on error, during maintenance and on success alike.
        this.GetCPShoppingList().OnComplete(
            res =>
            {
                // On error only the scene-ready notice is sent; no products, messages or view
                // components are set up.
                if (res.Error != null)
                {
                    Solleren.TSS.Models.GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
                    return;
                }

                GetCpProductMasterResponse model = res.Result;
                // Limits and products are stored on CpCharger before any view work, because
                // CreateCPItems, CanBuyCP and HookReceived read them from there.
                Solleren.TSS.Models.GameModel.Current.CpCharger.CPPurchaseLimits = model.CpPurchaseLimits;
                Solleren.TSS.Models.GameModel.Current.CpCharger.CpProductlist = model.CpProductMst;
                // A non-empty maintenance message hides the header text, notes and caution button,
                // shows the message in the balloon with a color tag, and creates no product
                // buttons.
                if (!string.IsNullOrEmpty(model.MaintenanceMessage))
                {
                    Solleren.TSS.Models.GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
                    this.SetViewComponents(false);
                    this.balloonMessage.Text = "[#FF3C3C]" + model.MaintenanceMessage;
                    return;
                }

                this.balloonMessage.Text = "[#24162A]" + TermDefinition.Instance.CPPurchaseMessage;

                // 非対応機種を検索
                List<String> productIds = new List<String>();
                // Only products with IsExhibition set are sent to CheckProducts. For example, a
                // master of three products with one hidden sends two ids.
                foreach (CpProductMaster data in model.CpProductMst)
                {
                    if(data.IsExhibition == false)
                    {
                        continue;
                    }
                    productIds.Add(data.ProductId);
                }

                Solleren.TSS.Models.GameModel.Current.StoreController.CheckProducts(productIds);

                // A null filter builds every exhibited product here. A later CheckProductIds hook
                // can rebuild the list with only the ids it carries.
                CreateCPItems(null);
                SetViewComponents(true);
                Solleren.TSS.Models.GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            });

        cpDetailController = new CPDetailController();
        cpDetailButton.Text = TermDefinition.Instance.CPDetailButtonText;
        cpDetailButton.SetInputDelegate(OnCpDetailButton);
    }

    /// @brief 画面構成要素の表示切り替え処理
    /// @param [Boolean] isVisible 表示するかどうか
    private void SetViewComponents(Boolean isVisible)
    {
        // One flag drives the header text, notes and caution button together. Texts and the
        // caution delegate are assigned only when showing, so hiding leaves earlier text in place.
        Utility.SetActiveRecursively(this.headerMessage.gameObject, isVisible);
        Utility.SetActiveRecursively(this.cpPurchaseNotes.gameObject, isVisible);
        this.cautionButton.Hide(!isVisible);
        if (isVisible)
        {
            this.headerMessage.Text = "[#24162A]" + TermDefinition.Instance.SelectCPMessage;
            this.cautionButton.SetInputDelegate(this.ShowCautionPanelButton);
            this.cautionButton.Text = TermDefinition.Instance.NonSupportModelsNotification;
            this.cpPurchaseNotes.Text = "[#FF3C3C]" + TermDefinition.Instance.CPPurchaseNotes;
        }
    }

    ///@brief CPショップ情報の取得処理
    /// @return Task<GetCpProductMasterResponse>
    private Task<GetCpProductMasterResponse> GetCPShoppingList()
    {
        // The parameterless overload sends an empty product list JSON.
        string productListJson = string.Empty;
        return this.GetCPShoppingList(productListJson);
    }

    private Task<GetCpProductMasterResponse> GetCPShoppingList(String productListJson)
    {
        // Sends the device name with the product JSON. The task is started with StartTask and then
        // returned, so the caller can attach OnComplete.
        var task = Solleren.TSS.Models.GameModel.Current.Api.GetCpProductMasterAsync(
            Solleren.NativeCodes.SystemBinding.GetDeviceName(),
            productListJson);
        
        Solleren.TSS.Models.GameModel.Current.StartTask(task);
        return task;
    }

    /// @user CP購入商品リストを作成する
    /// @brief productIdsがnullの場合はすべてのCP購入商品リストを表示する
    /// @param [String[]] productIds 表示するCP購入商品のID
    private void CreateCPItems(String[] productIds)
    {
        // Only the tracked list is reset, so UpdateCPBuyButtonsEnableState sees just the buttons
        // made in this call.
        this.CpBuyButtonList.Clear();

        // CP購入ボタンの座標指定
        Vector3 defaultPosition = new Vector3(-146, -8, -1);
        // Buttons go in rows of three. x steps by 108, and after every third button x returns to
        // -146 and y drops by 78. For example, the fourth exhibited product lands at (-146, -86,
        // -1) and the fifth at (-38, -86, -1).
        Vector3 currentPosition = defaultPosition;
        int counter = 0;

        foreach(CpProductMaster cpProduct in Solleren.TSS.Models.GameModel.Current.CpCharger.CpProductlist)
        {
            // 表示フラグがFalseの場合はボタン化しない
            if (cpProduct.IsExhibition == false)
            {
                continue;
            }
            // A non-null filter keeps only products whose id is in productIds. An empty array
            // therefore yields no buttons, while null keeps every exhibited product.
            if(productIds != null)
            {
                bool isMatch = productIds.Any(x => x == cpProduct.ProductId);
                if(isMatch == false)
                {
                    continue;
                }
            }
            GameObject obj = Instantiate(cpItemPrefab);
            obj.transform.localPosition = currentPosition;
            // SetCPItemData creates the item's purchase button before SetData writes the price
            // text onto it.
            SetCPItemData(obj, cpProduct);

            // 次に配置する配置座標の更新
            currentPosition.x += 108;
            counter++;
            if(counter % 3 == 0)
            {
                currentPosition.x = defaultPosition.x;
                currentPosition.y -= 78;
                counter = 0;
            }
            this.CpBuyButtonList.Add(obj);
        }
        // Enable states are applied once, after all buttons exist.
        UpdateCPBuyButtonsEnableState();
    }

    /// <summary>
    /// 購入ボタンのEnableステートを更新する
    /// </summary>
    private void UpdateCPBuyButtonsEnableState()
    {
        var user = Solleren.TSS.Models.GameModel.Current.User;

        // Without an age the method returns before touching any button. The buttons then keep
        // their current enabled state until a later call finds an age.
        int? age = user.GetAge();
        if (age == null)
        {
            return;
        }

        double totalPurchaseAmount = user.TotalPurchaseAmount.Data;

        foreach(GameObject cpbutton in this.CpBuyButtonList)
        {
            ChargeCPItemView cpItemView = cpbutton.GetComponent<ChargeCPItemView>();
            // Each item checks its own price plus the user's total purchases against the limit for
            // this age.
            cpItemView.UpdateEnableState(totalPurchaseAmount, age.Value);
        }
    }

    /// @user CP情報を表示する
    /// @brief 商品情報を見やすくして、ボタンのデータに商品情報をセットを行う
    /// @param [GameObject] obj ボタン商品ごとのプレハブ情報
    /// @param [CpProductMaster] cpProduct 画面表示に必要な商品情報
    private void SetCPItemData(GameObject obj, CpProductMaster cpProduct)
    {
        ChargeCPItemView itemView = obj.GetComponent<ChargeCPItemView>();
        // SetData writes to the purchase button, so it must exist first. The null check creates it
        // only once per item.
        if (itemView.Button == null)
        {
            itemView.CreateButton();
        }
        itemView.SetData(cpProduct);
        // The product is stored on the button, so OnPurchaseButton can read it back from the
        // pointer's target object.
        itemView.Button.data = cpProduct;
        itemView.Button.SetInputDelegate(OnPurchaseButton);
    }

    /// @brief ゲームへ戻る確認処理
    private void BackToGame()
    {
        // Shows a single Close button whose handler closes the dialog and then reloads the scene.
        Solleren.TSS.Models.GameModel.Current.ShowDialog(TermDefinition.Instance.ReloadChargeCPList,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
            {
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
                Solleren.TSS.Models.GameModel.Current.SceneChanger.Reload();
            }, null), null);
    }

    /// @user 戻るボタン処理
    /// @brief 前の画面へ戻る処理
    /// @param EZGUI.POINTER_INFO ptr
    private void OnBackButton(ref POINTER_INFO ptr)
    {
        // Delegates receive every pointer event. Acting only on RELEASE keeps press, drag and
        // other events from triggering the action, and the same check guards each handler below.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            Solleren.TSS.Models.GameModel.Current.SceneChanger.Back();
        }
    }

    /// @user 購入ボタン押下時の処理
    /// @param EZGUI.POINTER_INFO ptr
    private void OnPurchaseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            // Either cast can fail for an unexpected target or payload, and the handler then does
            // nothing.
            UIButton button = ptr.targetObj as UIButton;
            if (button == null)
            {
                return;
            }
            CpProductMaster mst = button.Data as CpProductMaster;
            if (mst == null)
            {
                return;
            }

            // The confirmation text is the warning, followed on a new line by the color-tagged
            // no-refund message.
            string message = TermDefinition.Instance.CPWarningMessage;
            message += "\n[#FF3C3C]" + TermDefinition.Instance.CPNoRefundMessage;

            // Accept starts the store purchase for this product id and closes the dialog. Decline
            // only closes it.
            PopUpDialog(message, e => {
                Solleren.TSS.Models.GameModel.Current.StoreController.BuyCP(mst.ProductId);
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
            }, OnTouchDecline);
        }
    }


    /// @user 非対応機種選択ボタン押下時の処理
    /// @param EZGUI.POINTER_INFO ptr
    private void ShowCautionPanelButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            this.cautionPanel.BringIn();
        }
    }

    /// @user 復元ボタン押下時の処理
    /// @param EZGUI.POINTER_INFO ptr
    private void OnrestoreButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
           // Submit starts the restore, closes the dialog and begins the indicator. The indicator
           // is ended when the IsNoRestoreItem hook arrives.
           Solleren.TSS.Models.GameModel.Current.ShowDialog(TermDefinition.Instance.ConfirmRestoreTransaction,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Submit, f =>
            {
                Solleren.TSS.Models.GameModel.Current.StoreController.RestoreTransaction();
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
                Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
            }, null),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Back, f =>
            {
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
            }, null),
            CommonDialogWindow.DialogSize.Wide);
        }
    }

    /// @user 非対応機種選択表示画面内の閉じるボタン処理
    /// @param EZGUI.POINTER_INFO ptr
    public void HideCautionPanelButton(ref POINTER_INFO ptr)
    {
        // Dismisses the panel that ShowCautionPanelButton brought in.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            this.cautionPanel.Dismiss();
        }
    }


    /// @user CP詳細ボタン押下処理
    /// @param EZGUI.POINTER_INFO ptr
    private void OnCpDetailButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
        {
            var model = Solleren.TSS.Models.GameModel.Current;
            // The detail panel receives the world name and the user's point totals as they are at
            // the moment of the tap.
            this.cpDetailController.OpenDetailPanel(model.World.WorldName, model.User.UserPoint);
        }
    }

    private void UserPointUpdated(Solleren.TSS.RPC.UserPoint userPoint) 
    {
        // The format string receives total, purchased and free CP as arguments 0, 1 and 2.
        possessionCP.Text = String.Format(
            TermDefinition.Instance.TotalCurrentCPAndFreeCP,
            userPoint.Cp,
            userPoint.PurchaseCp,
            userPoint.FreeCp);
    }

    /// @user Hook時の処理
    /// @brief Webから受け取ったデータを処理を行う。
    /// @param [String] _HookMethodName hook呼び出し元のWeb側の取得関数
    /// @param [String] _value Webから受け取ったjson値
    private void HookReceived(string _HookMethodName, string _value)
    {
        // Hook names are matched exactly, and names not listed here are ignored.
        if (_HookMethodName == "WebViewClose")
        {
            BackToGame();
        }
        else if (_HookMethodName == "CheckProductIds") // Webとのやり取りができなくなったら削除してください
        {
            Solleren.TSS.Models.GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            // Ids arrive comma separated with empty entries dropped. For example, "a,,b" gives two
            // ids and an empty value gives none.
            String[] productIds = _value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            // Visibility depends on the stored master, not on the received ids. If no product is
            // exhibited, the components are hidden and a not-for-sale message is shown instead of
            // a list.
            Boolean containsExhibition = Solleren.TSS.Models.GameModel.Current.CpCharger.CpProductlist.Any(x => x.IsExhibition == true);
            this.SetViewComponents(containsExhibition);

            // 表示フラグが、すべて非表示になっている場合は、リストが非表示になる
            if(!containsExhibition)
            {
                balloonMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.NotAvaliableForSaleInChargeCp;
            }
            else
            {
                // 購入確認出来ない場合はダイアログを表示してチャージ画面を更新する
                if(productIds.Count() == 0)
                {
                    Solleren.TSS.Models.GameModel.Current.ShowDialog(
                    TermDefinition.Instance.ProductIdCouldNotBeRetrievedMessage,
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
                    {
                        Solleren.TSS.Models.GameModel.Current.CloseDialog();
                    }, null), null);
                }
                CreateCPItems(productIds);
            }
        }
        else if(_HookMethodName == "IsNoRestoreItem")
        {
           // Ends the indicator begun by the restore confirmation before telling the user that
           // nothing was restored.
           Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
           Solleren.TSS.Models.GameModel.Current.ShowDialog(TermDefinition.Instance.NoRestoreItem,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, f =>
            {
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
            }, null), null);
        }
    }

    /// <summary>
    /// 年齢確認入力パネルを開く
    /// </summary>
    private void OpenAgeConfirmationPanel(bool isSceneBackWhenClose)
    {
        ageConfirmationPanel.Open(isSceneBackWhenClose);
    }

    /// <summary>
    /// ダイアログを表示する
    /// </summary>
    private void PopUpDialog(string message, System.Action<string> accept, System.Action<string> decline)
    {
        // isPopUp blocks a second dialog while one is open. Each button clears the flag before
        // running its callback, so extra taps on purchase buttons are ignored until the dialog is
        // answered.
        if (isPopUp == false)
        {
            isPopUp = true;
            Solleren.TSS.Models.GameModel.Current.ShowDialog(
                message,
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    x => { isPopUp = false; accept(x); },
                    null),
                new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    x => { isPopUp = false; decline(x); },
                    null),
                DialogSize.Small);
        }
    }

    /// <summary>
    /// 拒否時にダイアログを閉じる
    /// </summary>
    private void OnTouchDecline(string data) 
    {
        // Serves as the decline callback; PopUpDialog has already cleared isPopUp before this
        // runs.
        Solleren.TSS.Models.GameModel.Current.CloseDialog();
    }
}
