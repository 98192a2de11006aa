/*
 * Displays the construction queue of the current village as a scrolling list, with a cancel button
 * on each row and a "finish now" button. UpdateFacilityQueuePanel runs whenever the queue's
 * Updated event or the model's Synchronized event fires. It resizes the scroll list to match the
 * ordered queue, fills each row through QueueItemListObject, and then restarts the Countdown
 * coroutine. Once a second, Countdown refreshes each row's remaining time and decides whether its
 * cancel button is enabled. A pending cancel confirmation is tracked in confirmCancelQueueId, so a
 * later refresh can close the dialog if that entry has left the queue.
 */
using EZGUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// 基地建設中メニュー画面
/// </summary>
public class FacilityQueueView : GameEventDrivenBehavior {
    /// <summary>
    /// Panel frame whose close button delegate and title are set in Start.
    /// </summary>
    [SerializeField]
    private CommonPanelBackground background;
    [SerializeField]
    private UIScrollList scrollList;
    [SerializeField]
    private GameObject facilityQueueListItemPrefab;
    /// <summary>
    /// Hidden unless the charge item for executing the queue exists in the master and is on sale;
    /// UpdateCompletedImmediatelyButton sets its label.
    /// </summary>
    [SerializeField]
    private UIButton finishConstructionNowButton;
    public UIButton FinishConstructionNowButton
    {
        get { return finishConstructionNowButton; }
    }
    [SerializeField]
    private GameObject sidePanelButtons;
    [SerializeField]
    private GameObject actionButtonPrefab;
    /// <summary>
    /// Created lazily from actionButtonPrefab under sidePanelButtons by CreateActionButton, then
    /// shown or hidden by SetVisibleState.
    /// </summary>
    GameObject actionButton;

    CityController cityController;

    /// <summary>
    /// Queue id whose cancel confirmation dialog is open, or null when none is open. Either dialog
    /// button clears it, and so does UpdateFacilityQueue when that id is no longer queued.
    /// </summary>
    int?  confirmCancelQueueId;

    /// <summary>
    /// The object must exist by this name; OnCloseButton and CreateActionButton use the cached
    /// controller later.
    /// </summary>
    void Awake()
    {
        cityController = GameObject.Find("CityController").GetComponent<CityController>();
    }

    /// <summary>
    /// Both event handlers in this class lead to UpdateFacilityQueuePanel, so a queue change
    /// refreshes visibility, the finish button and the rows.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        model.City.FacilityQueue.Updated += OnFacilityQueueUpdated;
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        model.City.FacilityQueue.Updated -= OnFacilityQueueUpdated;
    }

	/// <summary>
	/// Start does not call UpdateFacilityQueue itself, so rows first appear on the next Updated or
	/// Synchronized event.
	/// </summary>
	void Start ()
	{
        // OnEnableの中だとStartが呼ばれない
        SetGame(GameModel.Current);
		GameModel.Current.Synchronized += OnSynchronized;
		// Registers removal of the Synchronized handler with this object's disposables, so the
		// handler is detached together with them.
		this.AddDisposable(GameModel.Current, x => {
			x.Synchronized -= OnSynchronized;
		});

        SetVisibleState();

        UpdateCompletedImmediatelyButton();

        background.CloseButton.SetInputDelegate(OnCloseButton);

        background.Title = TermDefinition.Instance.Header_ConstructionInformation;
	}

    void OnDisable()
    {
        // このスクリプトのOnDisable→親のResetControlState→
        // 子のUIScrollListのResetControlState→DestroyItem→...という流れ。
        // 子のコルーチンを止めておかないと、ZombieException。
        StopCoroutine("Countdown");
    }

    void OnSynchronized()
    {
        UpdateFacilityQueuePanel();
    }

    void OnFacilityQueueUpdated(QueueUpdateType type, IEnumerable<QueueFacility> items)
    {
        UpdateFacilityQueuePanel();
    }

    /// <summary>
    /// Visibility and the finish button are updated even when the panel is inactive. The rows are
    /// rebuilt only while the panel is active, because UpdateFacilityQueue starts a coroutine and
    /// Unity cannot run coroutines on an inactive object.
    /// </summary>
    public void UpdateFacilityQueuePanel()
    {
        SetVisibleState();

        UpdateCompletedImmediatelyButton();

        // 表示中の場合のみ、UI更新
        if (Utility.IsActive(gameObject)) {
           UpdateFacilityQueue();
        }
    }

    void UpdateFacilityQueue()
    {
        var cityModel = GameModel.Current.City;
        // Row i of the scroll list always shows entry i of this ordered list.
        var queue = cityModel.FacilityQueue.GetOrderedItems(GameModel.Current.WorldMap.Village.CurrentVillageId);

        // Adds or removes rows at the end until the row count equals the queue length. For
        // example, with 3 rows and 1 entry, rows 2 and then 1 are removed.
        while (scrollList.Count < queue.Count) {
            var item = CreateQueueItem();
            scrollList.AddItem(item);
        }
        while (scrollList.Count > queue.Count) {
            scrollList.RemoveItem(scrollList.Count - 1, true);
        }

        for (int i = 0; i < scrollList.Count; i++) {
            var info = queue[i];
            var facility = GameModel.Current.WorldMap.Village.CurrentVillage.GetFacility(info.PanelId);
            // A row whose panel has no facility in the current village is skipped and keeps the
            // data it had before.
            if (facility == null)
                continue;

            var item = scrollList.GetItem(i);
            var id = info.QueueId;
            var text = GetQueueDescription(facility, info, cityModel);
            var data = (QueueItemListObject)item.Data;
            // SetData also stores the id on the row's button, which OnCancelButton reads back.
            data.SetData(id, text, Utility.DateTimeParse(info.ReserveDate));
        }

        // 確認中のものが完了した場合は確認ダイアログを閉じる
        if (confirmCancelQueueId.HasValue
            && queue.Find(x => x.QueueId == confirmCancelQueueId) == null) {
            confirmCancelQueueId = null;

            // ダイアログ閉じる
            GameModel.Current.CloseDialog();
        }

        // 各キューのCountdown処理
        StopCoroutine("Countdown");
        StartCoroutine("Countdown");
    }

    UIListItemContainer CreateQueueItem()
    {
        // 1行
        var container = Utility.InstantiateGetComponent<UIListItemContainer>(gameObject, facilityQueueListItemPrefab);
        // The wrapper stores itself in the container's Data, where UpdateFacilityQueue and
        // Countdown cast it back.
        var item = new QueueItemListObject(container);

        // ボタン、テキスト(共通部品から取ってくる)
        item.Button.SetInputDelegate(OnCancelButton);
        item.Button.Text = TermDefinition.Instance.CancelConstruction;

        return container;
    }

    /// <summary>
    /// Returns "operation name(LvN)" and returns an empty string if the facility master is missing.
    /// For an operation kind not listed in the switch, the operation part is empty and the level
    /// part is just "Lv".
    /// </summary>
    string GetQueueDescription(Facility facility, QueueFacility queue, CityModel cityModel)
    {
        string facilityName;
        var fm = GameModel.Current.Master.GetFacilityMaster(facility.FacilityId);
        if (fm == null) return string.Empty;
        facilityName = fm.FacilityName;

        // 作業内容
        string operationName = string.Empty;
        string level = "Lv";

        // For Build, LevelUp and Rebuild, this flag chooses between the plain operation term and
        // the matching "prepare" term; Remove ignores it.
        var isFirstBuild = cityModel.FacilityQueue.CheckIsFirstBuild(queue.QueueId);

        switch ((QueueOperationKind)queue.OperationKindId)
        {
            case QueueOperationKind.Build:
                if (isFirstBuild)
                {
                    operationName = TermDefinition.Instance.Construction;
                }
                else
                {
                    operationName = TermDefinition.Instance.PrepareExtensionFacility;
                }
                level += "" + cityModel.FacilityQueue.GetCurrentLevel(queue.QueueId);
                break;
            case QueueOperationKind.LevelUp:
                if (isFirstBuild)
                {
                    operationName = TermDefinition.Instance.LevelUpFacility;
                }
                else
                {
                    operationName = TermDefinition.Instance.PrepareExtensionFacility;
                }

                // A raw level above the master's MaxLevel belongs to the rebuilt facility. For
                // example, with raw level 12 and MaxLevel 10, the row shows the rebuild facility's
                // name with Lv2.
                var currnetFacilityLevel = cityModel.FacilityQueue.GetRawCurrentLevel(queue.QueueId);
                if (currnetFacilityLevel > fm.MaxLevel)
                {
                    // 後半
                    var rebuildFacilityMaster = GameModel.Current.Master.GetFacilityMaster(fm.RebuildFacilityId);
                    facilityName = rebuildFacilityMaster.FacilityName;

                    currnetFacilityLevel -= fm.MaxLevel;
                }
                level += "" + currnetFacilityLevel;
                break;
            case QueueOperationKind.Remove:
                operationName = TermDefinition.Instance.DestructionFacility;
                // Removal shows the facility's own current level rather than a queue-derived
                // level.
                level += "" + facility.FacilityLevel;
                break;
            case QueueOperationKind.Rebuild:
                if (isFirstBuild)
                {
                    operationName = TermDefinition.Instance.RebuildFacility;
                }
                else
                {
                    operationName = TermDefinition.Instance.PrepareRebuildFacility;
                }

                if (facility.IsRebuildPreparation) {
                    // 建て替えマスターの再構築施設ID参照して施設名を取ってくる
                    var rebuildFacilityMaster = GameModel.Current.Master.GetFacilityMaster(fm.RebuildFacilityId);
                    facilityName = rebuildFacilityMaster.FacilityName;
                }

                // 建替えの時は、現在のレベルのままでレベル表示
                level += "" + cityModel.FacilityQueue.GetCurrentLevel(queue.QueueId);
                break;
        }
        return operationName + " " + facilityName + "(" + level + ")";
    }

    /// <summary>
    /// Dismisses the UIBistateInteractivePanel on this GameObject when the current village has
    /// nothing queued; otherwise it makes sure the side action button exists and is active.
    /// </summary>
    void SetVisibleState()
    {
        // 建設中メニュー開いている間に、管理中施設が存在しなくなった場合は閉じる
        if (GameModel.Current.City.FacilityQueue.HasItem(GameModel.Current.WorldMap.Village.CurrentVillageId)) {
            CreateActionButton();
            Utility.SetActiveRecursively(actionButton.gameObject, true);
        }
        else {
            GetComponent<UIBistateInteractivePanel>().Dismiss();
            if (actionButton) {
                Utility.SetActiveRecursively(actionButton.gameObject, false);
            }
        }
    }

    /// <summary>
    /// When the user holds a related ticket, the label is formatted with the coupon's NeedCoupon;
    /// otherwise it uses the charge item's Price.
    /// </summary>
    void UpdateCompletedImmediatelyButton()
    {
        var chargeMasterID = ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_EXEC_QUEUE;
        var chargeMaster = GameModel.Current.Master.GetChargeMaster(chargeMasterID);
        // マスターにない・期限切れなど
        if (chargeMaster == null || !chargeMaster.IsSold) {
            finishConstructionNowButton.Hide(true);
            return;
        }

        // チケットの有無
        var text = String.Empty;
        if (GameModel.Current.User.UserCoupon.HasRelatedTicket((int)chargeMasterID)) {
            var couponMaster = GameModel.Current.Master.GetCouponMaster((int)chargeMasterID);
            text = String.Format(TermDefinition.Instance.FacilityQueueAllExecutionConfirmationTicket, couponMaster.NeedCoupon);
        }
        else {
            text = String.Format(TermDefinition.Instance.FacilityQueueAllExecutionConfirmation, chargeMaster.Price);
        }
        finishConstructionNowButton.Text = text;

        // 表示
        finishConstructionNowButton.Hide(false);
    }

    void CreateActionButton()
    {
        // Unity's bool conversion treats a destroyed object as false, so a destroyed button is
        // created again.
        if (!actionButton) {
            actionButton = (GameObject)Instantiate(actionButtonPrefab);
            actionButton.transform.parent = sidePanelButtons.transform;
            actionButton.transform.localPosition = Constants.SideButtonPosition.CityActionButtonPos;
            actionButton.GetComponent<UIButton>().SetInputDelegate(cityController.OnActionButton);
        }
    }

    /// <summary>
    /// Loops once a second until it is stopped by name in UpdateFacilityQueue or OnDisable. Rows on
    /// inactive objects are skipped.
    /// </summary>
    IEnumerator Countdown()
    {
        while (true) {
            for (int i = 0; i < scrollList.Count; i++) {
                var item = scrollList.GetItem(i);
                if (!Utility.IsActive(item.gameObject))
                    continue;

                var data = (QueueItemListObject)item.Data;
                // GetById takes a nullable id, and CheckLastBuild below takes the plain value.
                var id = (int?)data.QueueId;
                var cityModel = GameModel.Current.City;
                var queue = cityModel.FacilityQueue.GetById(id);
                var label = data.TimeText;
                var cancelButton = data.Button;

                // まず更新
                cancelButton.controlIsEnabled = true;

                if (queue != null)
                {
                    label.Text = TermDefinition.Instance.RemainingTime + " " + queue.GetRemainingTimeString(GameModel.Current.Now);

                    // キューが最後でなく、かつ、実行中でない場合は、キャンセルできない
                    if (!(cityModel.FacilityQueue.CheckLastBuild(id.Value) && (queue.ReloadTime == null))) {
                        cancelButton.controlIsEnabled = false;
                    }
                }
                else
                {
                    // An entry that is no longer in the queue shows zero time and cannot be
                    // cancelled.
                    label.Text = TermDefinition.Instance.RemainingTime + " 00:00:00";

                    cancelButton.controlIsEnabled = false;
                }
            }
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Handles taps only. The queue id comes from the button's data, which SetData wrote. Accept
    /// cancels the entry, and both buttons clear the pending id and close the dialog.
    /// </summary>
    void OnCancelButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) return;

        var cancelButton = ptr.targetObj as CommonUIButton;

        var selectedQueueId = (int)ptr.targetObj.Data;
        var cityModel = GameModel.Current.City;
        var queue = GameModel.Current.City.FacilityQueue.Get(selectedQueueId);
        var facility = GameModel.Current.WorldMap.Village.CurrentVillage.GetFacility(queue.PanelId);
        var queueDescription = GetQueueDescription(facility, queue, cityModel);
        GameModel.Current.ShowDialog(
            TermDefinition.Instance.FacilityQueueCancelText + queueDescription + TermDefinition.Instance.FacilityQueueCancelAfterText + "\n\n" + TermDefinition.Instance.CancelBuildNotComeBackCP,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (dummy) => {
            GameModel.Current.City.FacilityQueue.Cancel(selectedQueueId);

            // ダイアログを閉じた後で、フラグを戻さないと動作がモニョる
            confirmCancelQueueId = null;
            GameModel.Current.CloseDialog();
        }),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (dummy) => {
            confirmCancelQueueId = null;
            GameModel.Current.CloseDialog();

            // Decline re-enables the button that was disabled when the dialog opened.
            cancelButton.controlIsEnabled = true;
        }));
        // Recorded after the dialog is shown, so a refresh that finds the id missing closes this
        // dialog.
        confirmCancelQueueId = selectedQueueId;

        cancelButton.controlIsEnabled = false;
    }

    void OnCloseButton(ref POINTER_INFO ptr)
    {
        // Only a tap dismisses the panels; other pointer events are ignored.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) {
            return;
        }
        cityController.GetComponent<CityController>().DismissPanels();
    }

    /// <summary>
    /// Wraps one row. The prefab must contain a CommonUIButton and children named by these
    /// constants, each with a SpriteText.
    /// </summary>
    class QueueItemListObject
    {
        const string messageTextName = "MessageText";
        const string timeTextName = "TimeText";
        const string finishTimeTextName = "FinishTimeText";

        public QueueItemListObject(IUIListObject item)
        {
            item.Data = this;

            var transform = item.gameObject.transform;
            Button = transform.GetComponentInChildren<CommonUIButton>();
            FacilityText = transform.FindChild(messageTextName).GetComponent<SpriteText>();
            TimeText = transform.FindChild(timeTextName).GetComponent<SpriteText>();
            FinishTimeText = transform.FindChild(finishTimeTextName).GetComponent<SpriteText>();
        }

        public CommonUIButton Button { get; private set; }
        public SpriteText FacilityText { get; private set; }
        public SpriteText TimeText { get; private set; }
        public SpriteText FinishTimeText { get; private set; }
        public int QueueId { get; private set; }

        // ボタンのDataを同時に更新する
        public void SetData(int id, string text, string finishTimeText)
        {
            QueueId = id;
            Button.data = id;

            FacilityText.Text = text;

            FinishTimeText.Text = TermDefinition.Instance.CompletionTime + " " + finishTimeText;
        }
    }
}
