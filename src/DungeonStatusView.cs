/*
 * Shows the selected dungeon's name, status, progress gauge, image, hunt timer and action buttons.
 * Initialize wires the buttons once and must run before RefreshView, which uses the
 * DungeonQueueSynchronizer that Initialize fetches. RefreshView then rebuilds the whole view for
 * one dungeon. A normal dungeon with a queue drives its timer from a one-second coroutine. An area
 * dungeon with a queue instead gets an AreaDungeonModel, whose SearchInformationChanged event
 * restarts that coroutine with a search end date. OnEnable repeats RefreshView with the stored
 * data, and the synchronizer callbacks only log.
 */
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Controllers;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using UniRx;
using UnityEngine;

public class DungeonStatusView : NGUIBase, IDungeonQueueSynchronizeEvent{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel statusLabel;
    [SerializeField]
    private DungeonProgressGaugeView progressView;
    [SerializeField]
    private UITexture imageTexture;
    [SerializeField]
    private GameObject imageLoadingIcon;

    [SerializeField]
    private NGUIButton huntButton;
    [SerializeField]
    private NGUIButton cancelHuntButton;
    [SerializeField]
    private NGUIButton rewardListButton;
    [SerializeField]
    private NGUIButton reduceTimeButton;

    [SerializeField]
    private DungeonHuntingTimeView huntingTimeView;

    /// <summary>
    /// Holds the latest data given to RefreshView. The button handlers read this field at click
    /// time, so they act on the dungeon currently shown.
    /// </summary>
    private IDungeonData data;
    /// <summary>
    /// Holds the running countdown coroutine, so RestartCountdown can stop it before starting
    /// another.
    /// </summary>
    private IEnumerator huntingTimeUpdater;
    /// <summary>
    /// Non-null only while an area dungeon with a queue is shown; RefreshView tears it down before
    /// showing anything else.
    /// </summary>
    private AreaDungeonModel areaDungeonModel;
    private DungeonQueueSynchronizer queueSynchronizer;

    public void Initialize(IDungeonViewEvent viewEvent){
        // Observes from each button's click event.
        huntButton.OnClickAsObservable().Subscribe(_ => { viewEvent.OnShowHuntPanel(data); }).AddTo(this);
        cancelHuntButton.OnClickAsObservable().Subscribe(_ => { viewEvent.OnCancelHunt(data); }).AddTo(this);
        rewardListButton.OnClickAsObservable().Subscribe(_ => { viewEvent.OnShowRewardList(data); }).AddTo(this);
        reduceTimeButton.OnClickAsObservable().Subscribe(_ => { viewEvent.OnShowReduceTimePanel(data); }).AddTo(this);
        huntButton.Text = TermDefinition.Instance.Hunt;
        cancelHuntButton.Text = TermDefinition.Instance.CancelHunt;
        rewardListButton.Text = TermDefinition.Instance.CompleteReward;
        reduceTimeButton.Text = TermDefinition.Instance.DungeonReduceTime;
        queueSynchronizer = GetComponent<DungeonQueueSynchronizer>();
    }

    public void RefreshView(IDungeonData data) {
        CustomDebug.Log("RefreshView", "#00ff00");

        this.data = data;

        QueueDungeon queue = null;

        // The previous model's synchronizer is stopped and its event unsubscribed first. This
        // keeps an old model from restarting the countdown for a dungeon that is no longer shown.
        if (areaDungeonModel != null) {
            queueSynchronizer.StopUpdating();
            areaDungeonModel.SearchInformationChanged -= OnSearchInformationChanged;
            areaDungeonModel = null;
        }

        bool useItem = false;

        if (data is AreaDungeon) {
            CustomDebug.Log("エリアダンジョン", "#00ff00");
            var areaDungeon = (AreaDungeon)data;
            nameLabel.text = areaDungeon.DungeonName;
            statusLabel.text = areaDungeon.UnlockedAreaCount + TermDefinition.Instance.Area;
            queue = GameModel.Current.Dungeon.GetQueueByDungeonId(areaDungeon.DungeonId);
            huntButton.gameObject.SetActive(true);
            cancelHuntButton.gameObject.SetActive(false);

            if (queue == null){
                huntingTimeView.gameObject.SetActive(false);
                // 他のダンジョン狩りが行われているか確認する必要あり
                if (GameModel.Current.Dungeon.HasAnyDungeonQueue || GameModel.Current.Dungeon.HasAnyAreaDungeonQueue) {
                    CustomDebug.Log("他のダンジョンキューあり", "#00ff00");
                    // This dungeon has no queue, so any existing queue belongs to another dungeon,
                    // and starting a second hunt is blocked.
                    huntButton.Button.isEnabled = false;
                } else {
                    CustomDebug.Log("他のダンジョンキューなし", "#00ff00");
                    huntButton.Button.isEnabled = true;
                }
            }else{
                // With its own queue the hunt button stays enabled; for area dungeons the cancel
                // button is hidden in both cases.
                huntButton.Button.isEnabled = true;
                huntingTimeView.gameObject.SetActive(true);
                // For area dungeons the timer is driven only through this model's event and the
                // synchronizer, not by a countdown started here.
                areaDungeonModel = new AreaDungeonModel(GameModel.Current, areaDungeon, GameModel.Current.Dungeon.AreaHuntingMaxNum);
                areaDungeonModel.SearchInformationChanged += OnSearchInformationChanged;
                queueSynchronizer.Initilaize(areaDungeonModel, this);
                queueSynchronizer.StartUpdating();
            }
        } else {
            CustomDebug.Log("通常ダンジョン", "#00ff00");
            Dungeon dungeon = (Dungeon)data;
            nameLabel.text = dungeon.DungeonName;
            statusLabel.text = "Lv. " + dungeon.DungeonLevel;
            queue = GameModel.Current.Dungeon.GetQueueByDungeonId(dungeon.DungeonId);
            if (queue == null){
                CustomDebug.Log("Queueなし", "#00ff00");
                huntButton.gameObject.SetActive(true);
                cancelHuntButton.gameObject.SetActive(false);
                // 他のダンジョン狩りが行われているか確認する必要あり
                if (GameModel.Current.Dungeon.HasAnyDungeonQueue || GameModel.Current.Dungeon.HasAnyAreaDungeonQueue) {
                    CustomDebug.Log("他のダンジョンキューあり", "#00ff00");
                    huntButton.Button.isEnabled = false;
                } else {
                    CustomDebug.Log("他のダンジョンキューなし", "#00ff00");
                    huntButton.Button.isEnabled = true;
                }
            } else {
                CustomDebug.Log("Queueあり", "#00ff00");
                huntButton.gameObject.SetActive(false);
                cancelHuntButton.gameObject.SetActive(true);
            }

            // useItem becomes true only when the time-reduction charge item exists, is on sale,
            // and this dungeon has a queue. Area dungeons leave it false, so their reduce-time
            // button is always disabled.
            var chargeMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON);
            if (chargeMaster != null) {
                // 商品が更新でロックされていて使用出来ない場合があるので注意
                if (chargeMaster.IsSold) {
                    useItem = queue != null;
                }
            }

            // 時間表示系
            // ダンジョンキュー情報の時間に関する表示
            if (queue == null){
                huntingTimeView.gameObject.SetActive(false);
            }else{
                huntingTimeView.gameObject.SetActive(true);
                UpdateHuntingTime(queue, null);
                // With a null search end date, the timer shows two lines: remaining time and
                // arrival clock time. They refresh every second until the reserve date.
                RestartCountdown(queue, null);
            }
        }

        progressView.RefreshView(data);

        imageLoadingIcon.gameObject.SetActive(true);

        // The texture name pads the dungeon type to two digits; for example, type 3 gives
        // dungeonimage_03.
        var imageName = "dungeonimage_" + data.DungeonType.ToString("d2");

        CustomDebug.Log("Loading asset: " + imageName, "#00ff00");

        GameModel.Current.AssetLoader.GetTexture(imageName, tex => {
            // Unity reports a destroyed object as null. If the texture arrives after this view is
            // destroyed, it is ignored instead of touching dead components.
            if (this != null) {
                imageLoadingIcon.gameObject.SetActive(false);
                imageTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
                imageTexture.mainTexture = tex;
                imageTexture.uvRect = new Rect(0f, 0f, 1f, 1f);
            }
        });

        rewardListButton.Button.isEnabled = data.HasRewardList;
        reduceTimeButton.Button.isEnabled = data.CanReduceTime && useItem;
    }

    private void OnSearchInformationChanged(QueueDungeon queue, string searchEndDate) {
        CustomDebug.Log("OnSearchInformationChanged", "#00ff00");
        // A new search end date switches the timer text to the four-line area and route format.
        RestartCountdown(queue, searchEndDate);
    }

    // 戻ったときにボタンの状態にフォーカスがある場合不具合が発生するため
    private void OnEnable() {
        CustomDebug.Log("OnEnable", "#00ff00");

        // Viewがデータを持つ場合は、状態を再反映
        if (data != null) {
            // Unity stops a component's coroutines when its object is deactivated, so re-running
            // RefreshView here also restarts the countdown. Before the first RefreshView, data is
            // null and nothing happens.
            RefreshView(data);
        }
    }

    /// <summary>
    /// Without a search end date, this shows remaining and arrival time. With one, it shows the
    /// area's remaining time and end time, then the route's remaining time and end time, with the
    /// end-time lines wrapped in NGUI color tags.
    /// </summary>
    private void UpdateHuntingTime(QueueDungeon item, string searchEndDate){
        string huntingTimeData = string.Empty;
        if (string.IsNullOrEmpty(searchEndDate)) {
            huntingTimeData = GetHuntingTimeText(Constants.TimeDisplayType.RemainingTime, item) + Environment.NewLine + GetHuntingTimeText(Constants.TimeDisplayType.ArrivalTime, item);
        } else {
            var currentTime = GameModel.Current.Now;
            var sb = new StringBuilder();

            string remainingTime = Utility.GetRemainingTimeString(item.ReserveDate, currentTime);
            sb.Append(GetAreaRemainingTimeText(remainingTime));
            sb.Append("\n[41EDFF]" + GetAreaEndDateText(item.ReserveDate) + "[-]");

            string searchRemainingTime = Utility.GetRemainingTimeString(searchEndDate, currentTime);
            sb.Append("\n" + GetRouteRemainingTimeText(searchRemainingTime));
            sb.Append("\n[41EDFF]" + GetRouteEndDateText(searchEndDate) + "[-]");

            huntingTimeData = sb.ToString();
        }

        huntingTimeView.RefreshView(huntingTimeData);
    }

    private string GetHuntingTimeText(Constants.TimeDisplayType timeType, QueueDungeon queue) {
        var term = TermDefinition.Instance;
        var current = GameModel.Current.Now;
        switch (timeType) {
        case Constants.TimeDisplayType.RemainingTime:
            return term.RemainingTime + " " + queue.GetRemainingTimeString(current);
        case Constants.TimeDisplayType.ArrivalTime:
            // Arrival is now plus the remaining time, shown as clock time only. For example,
            // 23:00:00 plus 2 hours shows 01:00:00, with no date.
            return term.CompletionTime + " " + (current + queue.GetRemainingTime(current)).ToString("HH:mm:ss");
        default:
            return string.Empty;
        }
    }

    void RestartCountdown(QueueDungeon queue, string searchEndDate){
        // The stored coroutine is stopped before it is replaced, so a single countdown writes the
        // timer text.
        Utility.Try(huntingTimeUpdater, updater => StopCoroutine(updater));
        huntingTimeUpdater = CountdownHuntingTime(queue, searchEndDate);
        StartCoroutine(huntingTimeUpdater);
    }

    IEnumerator CountdownHuntingTime(QueueDungeon queue, string searchEndDate){
        // Refreshes once per second until the queue's reserve date is reached, then hides the
        // timer. A null queue hides it at once.
        while (queue != null && GameModel.Current.Now < queue.GetReserveDate()){
            UpdateHuntingTime(queue, searchEndDate);
            yield return new WaitForSeconds(1f);
        }
        huntingTimeView.gameObject.SetActive(false);
    }

    private string GetAreaRemainingTimeText(string remainingTime) {
        return GetRemainingTimeText(TermDefinition.Instance.Area, remainingTime);
    }

    private string GetRemainingTimeText(string title, string remainingTime) {
        var term = TermDefinition.Instance;
        // Joins the title, the colon term, the remaining-time term, a space and the time string;
        // both the area line and the route line use this.
        return title + term.Colon + term.RemainingTime + " " + remainingTime;
    }

    private string GetAreaEndDateText(string reserveDate) {
        return GetEndDateText(TermDefinition.Instance.Area, reserveDate);
    }

    private string GetEndDateText(string title, string endSearchDate) {
        var term = TermDefinition.Instance;
        var hms = Utility.DateTimeParse(endSearchDate, "HH:mm:ss");
        return title + term.Colon + term.EndDate + " " + hms;
    }

    private string GetRouteRemainingTimeText(string remainingTime) {
        return GetRemainingTimeText(TermDefinition.Instance.Route, remainingTime);
    }

    private string GetRouteEndDateText(string searchEndDate) {
        return GetEndDateText(TermDefinition.Instance.Route, searchEndDate);
    }

    /// <summary>
    /// These three IDungeonQueueSynchronizeEvent callbacks only write to the log.
    /// </summary>
    public void OnStartSearching() {
        CustomDebug.Log("OnStartSearching", "#00ff00");
    }

    public void OnAreaChanged(bool hasReport) {
        CustomDebug.Log("OnAreaChanged: " + hasReport, "#00ff00");
    }

    public void OnFinishSearching(bool hasReport) {
        CustomDebug.Log("OnFinishSearching: " + hasReport, "#00ff00");
    }
}
