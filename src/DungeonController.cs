/*
 * Drives the dungeon list screen. On Start it waits for charge-item and small master data, fetches
 * the dungeon state, refreshes the event controller's view, restores a pending dungeon selection
 * or sortie panels, and then starts a coroutine that polls for reports and shows them one at a
 * time. Queue updates from the model either redraw the view in place or schedule a delayed scene
 * reload. The area dungeon search result view is created on demand and shared between the report
 * poller and the IAreaDungeonAction callbacks, and IsReportVisible is the gate that keeps a single
 * report or result view on screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Solleren.TSS.Communicator;
using Solleren.TSS.Models;
using Solleren.TSS.Constant;
using Solleren.TSS.ViewModels;
using Solleren.IteratorTasks;
using Object = UnityEngine.Object;

public class DungeonController : GameEventDrivenBehavior, IAreaDungeonAction, IAreaDungeonInformation, IDungeonQueueSynchronizeEvent {

    /// <summary>
    /// Set in SubscribeModel and cleared in UnsubscribeModel; the Start callbacks and the report
    /// poller dereference it without a null check.
    /// </summary>
    private DungeonModel dungeonModel;
    /// <summary>
    /// Last successful GetDungeonAsync response; OnDungeonQueueUpdated swaps its queue list and
    /// redraws from it, and skips both while it is still null.
    /// </summary>
    private GetDungeonResponse getDungeonResponse;
    private ChargeItemMaster reduceTimeChargeItemMaster;
    private const string PrefabFolderPath = "Dungeon/Prefabs/SidePanel/";
    private const string SearchResultViewPrefabName = "AreaDungeonSearchResultView";

    /// <summary>
    /// Created in Start; SubscribeModel and UnsubscribeModel hook and unhook its
    /// OnDispatchCompleted, so it must exist by then.
    /// </summary>
    private DungeonEventController eventController;
    /// <summary>
    /// Instantiated on first open and set back to null after Release, so a later open loads the
    /// prefab again.
    /// </summary>
    private AreaDungeonSearchResultView searchResultView = null;


    /// <summary>
    /// While true, CheckReports opens nothing new; it is reset after area dungeon reports are
    /// cleared on the model, or on destroy.
    /// </summary>
    public bool IsReportVisible {
        get ; set;
    }

    public DungeonModel Model {
        get { return dungeonModel; }
    }

	public ChargeItemMaster ReduceTimeChargeItemMaster {
		get {return this.reduceTimeChargeItemMaster;}
	}

    public DungeonTutorialController TutorialController {
        get; private set;
    }

    protected override void SubscribeModel (GameModel.ChildModels model)
    {
        dungeonModel = model.Dungeon;
        dungeonModel.Queues.Updated += OnDungeonQueueUpdated;
        dungeonModel.DispatchCompleted += eventController.OnDispatchCompleted;
    }

    protected override void UnsubscribeModel (GameModel.ChildModels model)
    {
        dungeonModel.Queues.Updated -= OnDungeonQueueUpdated;
        dungeonModel.DispatchCompleted -= eventController.OnDispatchCompleted;
        dungeonModel = null;
    }

    void Start ()
    {
        var game = GameModel.Current;
        var master = game.Master;

        game.HookController.MessageReceived += OnMessageReceived;
        this.AddDisposable(game.HookController,
                x => x.MessageReceived -= OnMessageReceived);

        game.SceneChanger.AdjustScreen ();

        if (game.Dungeon != null) {
            game.Dungeon.AreaDungeonMemento = null;
        }


        TutorialController = gameObject.AddComponent<DungeonTutorialController> ();
        eventController = new DungeonEventController(this);
        SetGame (game);
        // The two master waits are chained, so the dungeon fetch starts only after both are
        // loaded; the indicator begun here is ended in the innermost callback even when the fetch
        // fails.
        game.IndicatorController.BeginIndicator ();
        master.AwaitChargeItems ().OnComplete (t1 => {
            this.reduceTimeChargeItemMaster = master.GetChargeMaster( ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON );
            master.AwaitSmallMasters().OnComplete( t2 => {
                if (GameModel.Current.User.IsActiveKeyQuest(QuestID.DungeonEntry)) {
                    TutorialController.WasDungeonEntryQuestActive = true;
                }
                dungeonModel.GetDungeonAsync().OnComplete(t => {
                    if (!t.HasError) {
                        getDungeonResponse = t.Result;
                        // Matches on the name left in SelectedDungeonName; when that is null,
                        // Equals is false for every dungeon and nothing is reselected. The name is
                        // cleared right after, so the reselection is used once.
                        Dungeon reselectDungeon = dungeonModel.DungeonList.Find((Dungeon d) => {
                                return d.DungeonName.Equals(GameModel.Current.Dungeon.SelectedDungeonName);
                            }
                        );

                        GameModel.Current.Dungeon.SelectedDungeonName = null;

                        // The view is rebuilt before SelectDungeonAtReporting so the selection
                        // lands on the refreshed list.
                        eventController.View.RefreshView(getDungeonResponse);


                        if (reselectDungeon != null) {
                            CustomDebug.Log("reselectDungeon:" + reselectDungeon.DungeonName);
                            eventController.View.SelectDungeonAtReporting(reselectDungeon);
                        }

                        TutorialController.Initialize(this);


                        DungeonModel dungeon = this.dungeonModel;
                        // Swaps the stored sortie dungeon and hunt detail for the response's
                        // objects with the same DungeonId and HuntTimeId (keeping the old hunt
                        // detail if none matches), then reopens the hunt and troop panels. If the
                        // response no longer lists that dungeon, no panel opens and IsSortieView
                        // stays true.
                        if (dungeon.IsSortieView) {
                            if (t.Result.Dungeon.Any(e => e.DungeonId == dungeon.SortieDungeon.DungeonId)) {
                                Dungeon srcDungeon = t.Result.Dungeon.Where(e => e.DungeonId == dungeon.SortieDungeon.DungeonId).FirstOrDefault();
                                if (srcDungeon != null) {
                                    dungeon.SortieDungeon = srcDungeon;
                                    HuntDetail srcHuntDetail = srcDungeon.HuntDetail.Where(h => h.HuntTimeId == dungeon.SortieHuntDetail.HuntTimeId).FirstOrDefault();
                                    if (srcHuntDetail != null) {
                                        dungeon.SortieHuntDetail = srcHuntDetail;
                                    }
                                }
                                eventController.OnShowHuntPanel(dungeon.SortieDungeon);
                                eventController.OnShowTroopPanel(dungeon.SortieDungeon, dungeon.SortieHuntDetail);
                                dungeon.IsSortieView = false;
                            }

                        }

                        // Started only after a successful fetch; on error the scene is still
                        // marked ready below.
                        StartCoroutine (CheckReports ());
                    }
                    game.IndicatorController.EndIndicator ();
                    game.SceneChanger.NotifyThatSceneChangeIsReady ();
                });
            });

        });

        GameModel.Current.ChatOpened += eventController.OnChatOpen;
        GameModel.Current.ChatClosed += eventController.OnChatClose; 
        AddDisposable(() => {
            GameModel.Current.ChatOpened -= eventController.OnChatOpen; 
            GameModel.Current.ChatClosed -= eventController.OnChatClose; 
        });

    }

    protected override void OnDestroy () {
        base.OnDestroy ();
        IsReportVisible = false;
        reduceTimeChargeItemMaster = null;
    }   

    /// <summary>
    /// Polls every 0.2 seconds while the behaviour runs, doing nothing while IsReportVisible is set
    /// or an object named HuntTimeSelectionPanel(Clone) exists. Queued dungeon reports take
    /// priority over area dungeon reports; both branches set IsReportVisible, so one view opens per
    /// tick and none again until the flag is reset.
    /// </summary>
    IEnumerator CheckReports() {

        while(true) {

            yield return new WaitForSeconds(0.2f);
            List<AreaDungeonReport> areaDungeonReports = GetAreaDungeonReports();
            int areaDungeonReportNum = (areaDungeonReports == null) ? 0 : areaDungeonReports.Count;

            if (IsReportVisible || GameObject.Find("HuntTimeSelectionPanel(Clone)") != null) continue;

            if (System.Linq.Enumerable.Any(dungeonModel.ReportQueue)) {

                CustomDebug.Log("QueueCount: " + dungeonModel.ReportQueue.Count, "#00ff00");
                IsReportVisible = true;
                // The head report is only peeked; nothing is removed from ReportQueue here.
                DungeonReport report = dungeonModel.ReportQueue.Peek();
                eventController.OnShowReport(report);

                // Highlights the first dungeon whose DungeonType equals the report's; with no
                // match the report is still shown.
                Dungeon targetDungeon = dungeonModel.DungeonList.Find(delegate(Dungeon dungeon){
                    return dungeon.DungeonType.Equals(report.DungeonType);
                });
                if (targetDungeon != null) {
                    eventController.View.SelectDungeonAtReporting(targetDungeon);
                }

            } else if (areaDungeonReportNum > 0) {

                CustomDebug.Log("areaDungeonReportNum: " + areaDungeonReportNum, "#00ff00");
                IsReportVisible = true;
                OpenSearchResultView();
            }

        }
    }

    void OnDungeonQueueUpdated (QueueUpdateType type, IEnumerable<QueueDungeon> items)
    {
        CustomDebug.Log ("OnDungeonQueueUpdated: " + type.ToString (), "#00ff00");

        foreach (QueueDungeon item in items) {
            CustomDebug.Log ("Queue: " + item.DungeonId, "#00ff00");
            // A removed entry with OperationKindId 307 schedules a reload and returns at once,
            // skipping the redraw below for this update.
            if (item.OperationKindId == 307 && type == QueueUpdateType.Remove) {
                // Stopping by name before starting leaves a single pending reload, so repeated
                // triggers restart the wait instead of stacking reloads.
                StopCoroutine ("ReloadWithDelay");
                StartCoroutine ("ReloadWithDelay");
                return;
            }
        }

		if (getDungeonResponse != null) {
			getDungeonResponse.DungeonQueues = System.Linq.Enumerable.ToList (items);
			eventController.View.RefreshView (getDungeonResponse);
		}
    }

    IEnumerator ReloadWithDelay()
    {
        CustomDebug.Log ("ReloadWithDelay", "#00ff00");

        GameModel.Current.IndicatorController.BeginIndicator ();
        
        // Truncated to whole seconds, then made absolute plus one: a difference of -3.6 s gives
        // -3, so the reload comes after 4 seconds.
        int diff = (int)GameModel.Current.TimeDifferenceWithServer.TotalSeconds;
        CustomDebug.Log ("diff: " + diff, "#00ff00");
        yield return new WaitForSeconds (Mathf.Abs (diff) + 1);
        GameModel.Current.SceneChanger.Reload ();
    }

    public void OnAreaDungeonAreaChanged(bool hasReport) {
        CustomDebug.Log("OnAreaDungeonAreaChanged: " + hasReport, "#00ff00");
    }

    public void OnAreaDungeonHuntingFinished(bool hasReport) {
        CustomDebug.Log("OnAreaDungeonHuntingFinished: " + hasReport, "#00ff00");
        StopCoroutine ("ReloadWithDelay");
        StartCoroutine ("ReloadWithDelay");
    }

    private bool ExistsAreaDungeonList {
        get {
            return dungeonModel.AreaDungeonList != null && dungeonModel.AreaDungeonList.Count > 0;
        }
    }

    /// <summary>
    /// Uses GameModel's scene name; this class's own GetCurrentSceneName always returns "Dungeon".
    /// </summary>
    private bool IsCurrentSceneAreaDungeon {
        get {
            return GameModel.Current.GetCurrentSceneName().Equals("AreaDungeon");
        }
    }

    private void ClearAreaDungeonReports(Action onComplete) {
        this.dungeonModel.ClearAreaDungeonReports(onComplete);
    }

#region IAreaDungeonAction

    void IAreaDungeonAction.ReduceTimeToSearch() {}

    void IAreaDungeonAction.StartToSearch() {}

    void IAreaDungeonAction.ChangeScene(AreaDungeonController.CHANGE_SCENE_TYPE sceneType) {}

    void IAreaDungeonAction.ChangeFloor(int floorNum) {}

    void IAreaDungeonAction.CloseView() {}

    void IAreaDungeonAction.ScaleDungeonMap(float scale) {}

    void IAreaDungeonAction.CloseStartToSearchView() {}

    /// <summary>
    /// IsReportVisible is reset only once the model has cleared the reports; resetting it sooner
    /// would let CheckReports, still seeing reports, reopen the view on its next tick.
    /// </summary>
    void IAreaDungeonAction.CloseSearchResultView() {
        Task task = new Task(this.InternalCloseSearchResultView())
            .OnComplete(t => {
                this.ClearAreaDungeonReports(() => {

                    this.IsReportVisible = false;

                });
        });
        GameModel.Current.StartTask(task);
    }

    void IAreaDungeonAction.OnTapChangeScene()
    {
        this.ClearAreaDungeonReports(() => {
            this.IsReportVisible = false;
            // Reports are cleared and the flag reset even with no area dungeon to enter;
            // FirstOrDefault is reached only when the list has an entry.
            if (!this.ExistsAreaDungeonList) return;
            int dungeonId = this.dungeonModel.AreaDungeonList.FirstOrDefault().DungeonId;
            GameModel.Current.Dungeon.SelectAreaDungeon(dungeonId);
            GameModel.Current.SceneChanger.Change("AreaDungeon");
        });
    }

    void IAreaDungeonAction.OnTapShowReport(AreaDungeonReport report) {
        // Unity's boolean test also treats a destroyed view as absent.
        if (!searchResultView) { return; }

        GameModel gameModel = GameModel.Current;
        string url = "/report/detail.php?m=dungeon"
            + "&id=" + report.DungeonReportDetailId
            + "&TSSID=" + gameModel.User.TssID;
        Action onClose = () => {
            searchResultView.CloseDungeonReportView();
        };
        Action onFinishEffect = null;
        // The report view is reopened after the web view effect only in the AreaDungeon scene;
        // elsewhere onFinishEffect stays null.
        if (IsCurrentSceneAreaDungeon) {
            onFinishEffect = () => {
                searchResultView.OpenDungeonReportView();
            };
        }
        GameModel.Current.WebView.OpenWebViewOnCurrentScene(url, null, onClose, onFinishEffect);
    }

    void IAreaDungeonAction.CancelHunting() {}

#endregion

#region IAreaDungeonInformation

    /// <summary>
    /// Only GetDungeonModel and GetDungeonCardModel return live objects here; the other members
    /// return null, zero, false or empty strings.
    /// </summary>
    void IAreaDungeonInformation.GetFloorOutlines(Action<List<DungeonFloorOutline>> onComplete) {}

    DungeonModel IAreaDungeonInformation.GetDungeonModel() {
        return GameModel.Current.Dungeon;
    }

    DungeonCardModel IAreaDungeonInformation.GetDungeonCardModel() {
        return GameModel.Current.Dungeon.Card;
    }

    AreaDungeon IAreaDungeonInformation.GetAreaDungeonInfo() { return null; }

    int IAreaDungeonInformation.GetCurrentFloorNumber() { return 0; }

    List<Position> IAreaDungeonInformation.GetRoutePositionList() { return null; }

    Position IAreaDungeonInformation.GetSelectedPosition() { return null; }

    int? IAreaDungeonInformation.GetAreaId(int x, int y) { return null; }

    Position IAreaDungeonInformation.GetPosition(int areaId) { return null; }

    int IAreaDungeonInformation.GetHuntTime() { return 0; }

    int IAreaDungeonInformation.GetSkillAffectedHuntTime() { return 0; }

    bool IAreaDungeonInformation.IsRouteMode() { return false; }

    bool IAreaDungeonInformation.IsSearching() { return false; }

    int? IAreaDungeonInformation.GetSearchingFloorNum() { return null; }

    string IAreaDungeonInformation.GetFloorName() { return string.Empty; }

    float IAreaDungeonInformation.GetFloorNormalizedScale() { return 0; }

    QueueDungeon IAreaDungeonInformation.GetSearchingQueue() { return null; }

    string IAreaDungeonInformation.GetSearchEndDate() { return string.Empty; }

#endregion

    public string GetCurrentSceneName()
    {
        return "Dungeon";   
    }

    /// <summary>
    /// May be null; CheckReports counts null as zero reports.
    /// </summary>
    public List<AreaDungeonReport> GetAreaDungeonReports() {
        return this.dungeonModel.AreaDungeonReportList;
    }

    public bool CanTapChangeSceneButton() {
        return this.ExistsAreaDungeonList;
    }

    private void OpenSearchResultView() {
        CustomDebug.Log("OpenSearchResultView", "#00ff00");
        // Open runs only after the coroutine ends, that is after Initialize and, one frame later,
        // PrePareToOpen.
        Task task = new Task(this.InternalOpenSearchResultView())
            .OnComplete(t => {
                searchResultView.Open();
            });
        GameModel.Current.StartTask(task);
    }

    private IEnumerator InternalOpenSearchResultView()
    {
        if (!this.searchResultView)
        {
            string prefabPath = DungeonController.PrefabFolderPath
                + DungeonController.SearchResultViewPrefabName;
            GameObject prefab = Resources.Load(prefabPath) as GameObject;
            this.searchResultView = Utility.InstantiateGetComponent<AreaDungeonSearchResultView>(null, prefab);
        }

        // This controller is passed as both the action handler and the information source.
        this.searchResultView.Initialize(null, this, this);
        
        yield return null;

        this.searchResultView.PrePareToOpen();
    }

    private IEnumerator InternalCloseSearchResultView() {
        if (!this.searchResultView) {
            yield break;
        }
        
        // 閉じる
        this.searchResultView.Close();
        yield return null;

        // Checked again because the view can be destroyed during the frame that passed.
        if (searchResultView)
        {
            this.searchResultView.Release();
            this.searchResultView = null;
        }
    }

    private void OnMessageReceived(string hookMethodName, string value) {
        // A web view closing with "true" or "all" reopens the report view inside the search result
        // view, when that view exists.
        if (hookMethodName == "WebViewClose") {
            if(value.Equals("true") || value.Equals("all")){
                if (this.searchResultView)
                {
                    this.searchResultView.OpenDungeonReportView();
                }
            }
        }
    }

    public void LoadPlayerMarkerAnimation(NGUITextureAnimation component, Action onLoadFinish)
    {
        //do nothing.
    }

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
