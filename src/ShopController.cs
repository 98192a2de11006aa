/*
 * Drives the shop scene. It waits for charge item master data, requests resident limited items,
 * and then labels the screen, builds the shop list and wires the buttons. Start begins the busy
 * indicator and StartInternal ends it, so both requests finish before any button gets its handler.
 * The list holds at most one row each for the money and mana groups, plus one cost-up row. Item
 * rows route taps to ItemButtonCallback, which opens a shared choice panel. The cost-up row opens
 * a reused dialog whose completion updates the stored deck cost limit and the CP label.
 */
using UnityEngine;
using Solleren.TSS.Models;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using System.Linq;
using System;
using System.Text;
using Solleren.IteratorTasks;

public class ShopController : MonoBehaviour
{
    [SerializeField]
    EZGUI.SpriteText cpText;

    [SerializeField]
    EZGUI.SpriteText headerMessage;

    [SerializeField]
    EZGUI.SpriteText closedMessage;

    [SerializeField]
    EZGUI.UIButton purchaseCPButton;

    [SerializeField]
    EZGUI.UIButton offerCPButton;

    [SerializeField]
    EZGUI.UIButton ActivateButton;

    [SerializeField]
    EZGUI.UIButton backButton;

    [SerializeField]
    EZGUI.UIButton medalShopButton;

    [SerializeField]
    EZGUI.UIButton limitedItemAcceptButton;

    [SerializeField]
    GameObject chooseShopItemPrefab;

    // Plan変更
    [SerializeField]
    EZGUI.SpriteText medalText;
    [SerializeField]
    EZGUI.SpriteText medalValue;
    [SerializeField]
    private Prefab costUpDialogWindowPrefab;

    private GameObject chooseShopItemPanel;
    private ChooseShopItemView chooseShopItemView;
    private CostUpDialogWindow costUpDialogWindow;

    [SerializeField]
    GameObject shopListItemPrefab;
    [SerializeField]
    CommonUIScrollList shopList;
    /// <summary>
    /// Card cost limit of the current village. It is read in StartInternal, replaced by
    /// completeDeckCostUp and cast to int when handed to the cost-up dialog.
    /// </summary>
    private double           deckCostLimit;

    void Start()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();

        // Both helpers are created here, before StartInternal assigns the detail and log button
        // handlers that call them.
        this.cpDetailController = new CPDetailController();
        this.cpLogEventInterface = new CPLogController();

        // The indicator stays up across both requests and is ended at the start of StartInternal.
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel
            .Current
            .Master
            .AwaitChargeItems()
            .OnComplete(_ =>
        {
            RequestGetResidentLimitedItem();
        });
    }

    /// <summary>
    /// ResidentLimitedItem取得通信
    /// </summary>
    private void RequestGetResidentLimitedItem()
    {
        GameModel.Current.ResidentItem.RequestGetResidentLimitedItem().OnComplete(res =>
        {
            var response = res.Result;
            // A null response or an empty list leaves the limited item button as it was, and
            // StartInternal runs in every case.
            if (response != null && response.ResidentLimitedItemList != null && response.ResidentLimitedItemList.Count > 0)
            {
                // 1個以上ResidentLimitedItemが存在する場合
                this.limitedItemAcceptButton.gameObject.SetActiveSelf(true);
            }

            this.StartInternal();
        });
    }

    private void StartInternal()
    {
        GameModel.Current.IndicatorController.EndIndicator();

		#region ローカル変数

		var model		= GameModel.Current							;
		var master		= model.Master								;
		var user		= model.User								;

		#endregion
		#region UI表示

		// テキスト類
		this.headerMessage.Text	= TermDefinition.Instance.ShopMessage;
		this.purchaseCPButton.Text	= TermDefinition.Instance.PurchaseCP;
		this.offerCPButton.Text	= TermDefinition.Instance.OfferCP;
		this.ActivateButton.Text	= TermDefinition.Instance.ActivationBtnMessage;
		this.backButton.Text		= TermDefinition.Instance.Back;
		this.medalShopButton.Text	= TermDefinition.Instance.MedalShopButton;
        this.cpDetailButton.Text = TermDefinition.Instance.CPDetailButtonText;
        this.cpLogButton.Text = TermDefinition.Instance.CPLogButtonText;
        this.limitedItemAcceptButton.Text = TermDefinition.Instance.LimitedItemAcceptButtonLabel;
        // 猫核
        if (user.UserPoint != null)
        {
            // The format is filled with Cp, PurchaseCp and FreeCp in that order.
            // completeDeckCostUp rebuilds the label the same way.
            cpText.Text = string.Format(TermDefinition.Instance.TotalCurrentCPAndFreeCP, user.UserPoint.Cp, user.UserPoint.PurchaseCp, user.UserPoint.FreeCp);
        }

        // 公演の取得
        var items = model.Master.ChargeItems.Data;
		ChargeItemMaster.ItemId moneyGroupId = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT;
		ChargeItemMaster.ItemId manaGroupId  = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT;
        ChargeItemMaster.ItemId costUpGroupId = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_ADD_COST_SHORT;
		// Each group query is ordered by ValidDays ascending, so its first two elements become the
		// upper and lower item of one row. For example, days 7, 30 and 90 give a 7-day upper item
		// and a 30-day lower item, and the 90-day item is not shown. The queries are deferred LINQ
		// and are re-evaluated by each Count and by the list builders.
		var moneyItemQuery = 
			items
			.Where(x => (x.GroupId ?? 0) == (int)moneyGroupId)
			.OrderBy(x => x.ValidDays);

		var manaItemQuery = 
			items
			.Where(x => (x.GroupId ?? 0) == (int)manaGroupId)
			.OrderBy(x => x.ValidDays);

        var costUpItem =
            items
            .Where(x => (x.GroupId ?? 0) == (int)costUpGroupId)
            .OrderBy(x => x.ValidDays);

		// The closed message replaces the list only when all three groups are empty; one non-empty
		// group is enough to build the list.
		if(moneyItemQuery.Count() == 0 && manaItemQuery.Count() == 0 && costUpItem.Count() == 0)
		{
			SetLabelsVisible(false);
			this.closedMessage.Text = "[#FF3C3C]" + TermDefinition.Instance.NotAvaliableForSale;
		}
		else
		{
			// 有効期限
			string manaStr = Utility.Try(user.GetChargeValidDate(manaGroupId), x => x.ToString()) ?? string.Empty;
			string moneyStr = Utility.Try(user.GetChargeValidDate(moneyGroupId), x => x.ToString()) ?? string.Empty;

			SetLabelsVisible(true);
			ShowShopList(moneyItemQuery, manaItemQuery, moneyStr, manaStr, costUpItem);
		}

        // ボタンイベント登録
        // 「猫核を無料でもらうe」ボタンの表示
        bool offerEnabled       = false;
        // The offer button is hidden unless the offer SDK reports offers as enabled.
        offerEnabled = MetapsSDK.Metaps.OfferEnabled;

        offerCPButton.Hide(!offerEnabled);

        this.offerCPButton		.SetInputDelegate(OnOfferCPButton);
        this.purchaseCPButton	.SetInputDelegate(OnPurchaseCPButton);
        this.ActivateButton		.SetInputDelegate(OnActivateButton);
		this.backButton			.SetInputDelegate(OnBackButton);
		this.medalShopButton    .SetInputDelegate(this.OnMedalShopButton);
        this.cpDetailButton     .SetInputDelegate(this.OnCpDetailButton);
        this.cpLogButton        .SetInputDelegate(this.OnCpLogButton);
        this.limitedItemAcceptButton.SetInputDelegate(this.OnLimitedItemAcceptButton);

        this.deckCostLimit      = model.WorldMap.Village.CurrentVillage.CardCostLimit;

        // メダル
        this.medalText          .Text = TermDefinition.Instance.GoddessMedal			;
        this.medalValue         .Text = string.Format(TermDefinition.Instance.MedalCount,  user.UserPoint.GoddessMedal);
        #endregion
    }

    /// <summary>
    /// The choice panel is instantiated on the first tap and reused afterwards. Each call fetches
    /// its view again and repopulates it with the tapped row's items, deadline and continuation.
    /// </summary>
    void ItemButtonCallback(ChargeItemMaster itemUpper, ChargeItemMaster itemLower, string deadline, Action<ChargeItemMaster> confirmAction)
    {
        if (this.chooseShopItemPanel == null)
        {
            this.chooseShopItemPanel = GameObject.Instantiate(this.chooseShopItemPrefab) as GameObject;
            this.chooseShopItemPanel.transform.position = new Vector3(0, 0, -400);
        }

        this.chooseShopItemView = this.chooseShopItemPanel.GetComponent<ChooseShopItemView>();
        this.chooseShopItemView.Popup(itemUpper, itemLower, deadline, confirmAction);
    }

	void SetLabelsVisible(bool state)
	{
		// The header and the closed message are always set opposite to each other, so only one of
		// them is active.
		Utility.SetActiveRecursively(this.headerMessage	.gameObject, state);
		Utility.SetActiveRecursively(this.closedMessage	.gameObject, !state);
	}

    void OnPurchaseCPButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        GameModel.Current.SceneChanger.Change("ChargeCP");
    }

    void OnOfferCPButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        GameModel.Current.SceneChanger.Change("Offer");
    }

    void OnActivateButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        GameModel.Current.SceneChanger.Change("Activation");
    }

	void OnBackButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			return;
		}
		
		// Unlike the other buttons, this one returns to the previous scene instead of naming a
		// target scene.
		GameModel.Current.SceneChanger.Back();
	}
    void OnMedalShopButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        GameModel.Current.SceneChanger.Change("MedalShop");
    }

    //cp詳細ダイアログ
    #region
    [SerializeField]
    private EZGUI.UIButton cpDetailButton;
    private CPDetailController cpDetailController;

    private void OnCpDetailButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        var gameModel = GameModel.Current;
        this.cpDetailController.OpenDetailPanel(gameModel.World.WorldName, gameModel.User.UserPoint);
    }
    #endregion

    //ロイヤリティ：ログ一覧ダイアログ
    [SerializeField]
    private EZGUI.UIButton cpLogButton;
    private ICPLogEvent cpLogEventInterface;

    private void OnCpLogButton(ref EZGUI.POINTER_INFO ptr)
    {
        if(ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        this.cpLogEventInterface.OnOpenButton();
    }

    #region ResidentLimitedItem

    /// <summary>
    /// 住人限定デッキを開くためのボタン押下時の処理
    /// </summary>
    /// <param name="ptr"></param>
    private void OnLimitedItemAcceptButton(ref EZGUI.POINTER_INFO ptr)
    {
        if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }

        var gameModel = GameModel.Current;
        // 期間内であることを確認
        if (gameModel.ResidentItem.CheckResidentLimitedItemInTerm())
        {
            gameModel.SceneChanger.Change("ResidentLimitedItem");
        }
        else
        {
            // アイテムが期限切れだった場合ダイアログを表示する
            this.ShowLimitedItemTimeOverDialog();
        }
    }

    /// <summary>
    /// ResidentLimitedItem期限切れのメッセージダイアログ（Closeのみ）
    /// </summary>
    private void ShowLimitedItemTimeOverDialog()
    {
        // Entries are separated by a blank line, with none after the last. Two items give name,
        // expiry line, blank line, name, expiry line.
        var sb = new System.Text.StringBuilder();
        var itemList = GameModel.Current.User.ResidentLimitedItemList;
        int max = itemList.Count;
        for (int i = 0; i < max; i++)
        {
            var residentLimitedItem = itemList[i];
            LimitedItemSetMaster limitedItemSetMaster = GameModel.Current.Master.GetLimitedItemSetMaster(residentLimitedItem.ItemSetId);
            sb.Append(limitedItemSetMaster.Name);
            sb.Append("\n");
            sb.Append(string.Format(TermDefinition.Instance.ResidentLimitedItemDisplayExpirationTime, residentLimitedItem.EndSaleDate));
            if (i != max - 1)
            {
                sb.Append("\n\n");
            }
        }

        GameModel.Current.Dialog.ShowCloseDialog(
            string.Empty,
            string.Format(TermDefinition.Instance.ResidentLimitedItemEndDateAllMessage, sb.ToString()),
            () =>
            {
                GameModel.Current.Dialog.CloseDialog();
                // Hiding the button keeps the expired items from being opened again from this
                // screen instance.
                this.limitedItemAcceptButton.gameObject.SetActiveSelf(false);
            });
    }
    #endregion

    /// <summary>押すと、自動補完選択肢の数と上限コストを増やすダイアログを表示</summary>   
    private void CostUpButtonAction()
    {
        // The dialog is created on first use and kept in the field for reuse; OnDestroy destroys
        // it.
        if(this.costUpDialogWindow == null)
        {
            costUpDialogWindow = Utility.InstantiateGetComponent<CostUpDialogWindow>(null, this.costUpDialogWindowPrefab.gameObject);
        }
        // The current limit is passed truncated to int, and completeDeckCostUp receives the new
        // limit when the dialog completes.
        costUpDialogWindow.SetDialogData((int)this.deckCostLimit, false, null, this.completeDeckCostUp);
    }
    
    /// <summary>ダイアログイベント完了通知</summary>   
    void completeDeckCostUp(int cardCostLimit)
    {
        // Storing the new limit makes the next opening of the dialog start from it. The CP label
        // is refreshed from the user's current points.
        this.deckCostLimit = cardCostLimit;
        cpText.Text = string.Format(TermDefinition.Instance.TotalCurrentCPAndFreeCP, GameModel.Current.User.UserPoint.Cp, GameModel.Current.User.UserPoint.PurchaseCp, GameModel.Current.User.UserPoint.FreeCp);
    }


    /// <summary>
    /// 公演一覧の表示
    /// </summary>
    void ShowShopList(
        IOrderedEnumerable<ChargeItemMaster> moneyItemQuery,
        IOrderedEnumerable<ChargeItemMaster> manaItemQuery,
		string moneyStr,string manaStr, IOrderedEnumerable<ChargeItemMaster> costUpItem)
    {
        var listMovedPosition = shopList.ScrollPosition;

        // The list is cleared and rebuilt in money, mana, cost-up order, then scrolled to position
        // 0.
        shopList.ClearList(false);

        SetListObject(moneyItemQuery, moneyStr);
        SetListObject(manaItemQuery, manaStr);
        SetListObjectForCostUp(costUpItem);

        listMovedPosition = 0;
        shopList.ScrollListTo(listMovedPosition);
    }

    void SetListObject(IEnumerable<ChargeItemMaster> item, string deadline)
    {
        // An empty group adds no row. A group with only one item gets null as its lower item
        // through ElementAtOrDefault.
        if (item == null || item.Count() <= 0)
        {
            return;
        }

        var instantiatedTab = GameObject.Instantiate(this.shopListItemPrefab) as GameObject;

        Utility.SetActiveRecursively(instantiatedTab, true);
        instantiatedTab.GetComponent<ChargeItemView>().SetData(item.ElementAtOrDefault(0), item.ElementAtOrDefault(1), deadline, ItemButtonCallback);
        // The row prefab must carry both a ChargeItemView and a UIListItemContainer.
        shopList.AddItem(instantiatedTab.GetComponent<EZGUI.UIListItemContainer>());
    }
    void SetListObjectForCostUp(IEnumerable<ChargeItemMaster> item)
    {
        if (item == null || item.Count() <= 0)
        {
            return;
        }

        var instantiatedTab = GameObject.Instantiate(this.shopListItemPrefab) as GameObject;

        Utility.SetActiveRecursively(instantiatedTab, true);
        // The cost-up row ignores the group's items; they only decide whether the row appears.
        instantiatedTab.GetComponent<ChargeItemView>().SetDataForCostUp(CostUpButtonAction);
        shopList.AddItem(instantiatedTab.GetComponent<EZGUI.UIListItemContainer>());
    }

    void OnDestroy()
    {
        // The cost-up dialog, if one was created, is destroyed together with this controller.
        if(this.costUpDialogWindow != null)
        {
            UnityEngine.Object.Destroy(this.costUpDialogWindow.gameObject);
            this.costUpDialogWindow = null;
        }
        this.cpDetailController = null;
        this.cpLogEventInterface = null;
    }
}
