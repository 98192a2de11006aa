/*
 * Drives the area-dungeon map scene. It restores saved screen state, builds the floor model and
 * side buttons, and turns side-button taps, map selections and queue-sync events into server
 * calls, view opening and closing, and scene changes. The class implements its action and
 * information interfaces explicitly and calls them through actionInterface and infoInterface,
 * which both point back to itself, so views handed those interfaces drive the same logic. Each
 * step records a STATE_TYPE through ChangeState, and CanOperate reads that state to ignore taps
 * while a window is being built or a task is pending. Start must finish floor creation before
 * StartUpdating shows the buttons, and OnDisable saves a memento that the next Start resumes from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren.Extensions;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Assets.Scripts.Common;
using UnityEngine;

public class AreaDungeonController : EventDrivenBehavior, IAreaDungeonAction, IAreaDungeonInformation,
  IAreaDungeonSideButtonsEvent, IDungeonQueueSynchronizeEvent
{
  /// <summary>
  /// Scene targets for ChangeScene. NONE maps to no scene name, so ChangeScene requests no change
  /// for it.
  /// </summary>
  public enum CHANGE_SCENE_TYPE
  {
    NONE,
    REWARD,
    DECK,
    SELECT,
  }

  /// <summary>
  /// NORMAL selects a single position on the map and ROUTE builds a multi-position route.
  /// ChangeModeInternal switches the floor controller between the two, and GetRoutePositionList
  /// returns one position or the whole route to match.
  /// </summary>
  public enum MODE_TYPE
  {
    NORMAL,
    ROUTE,
  }
  /// <summary>
  /// Last recorded step of the controller. CanOperate treats NONE, FINALIZE,
  /// WAITING_TO_FINISH_CURRENT_TASK, MAX and the CREATE/PREPARE window states as busy and blocks
  /// side-button input in them. Every other value allows input.
  /// </summary>
  public enum STATE_TYPE
  {
    NONE = 0, // 識別
    INITIALIZE,
    FINALIZE,
    WAITING_TO_FINISH_CURRENT_TASK,

    NORMAL_MODE,
    ROUTE_MODE,
    CHANGE_SCENE_REWARD,
    CHANGE_SCENE_DECK,
    CHANGE_SCENE_SELECT,
    REDUCE_TIME,
    START_TO_SEARCH,
    CHANGE_FLOOR,
    SCALE_DUNGEON_MAP,

    CREATE_WINDOW,
    PREPARE_WINDOW,
    SHOW_WINDOW,
    CLOSE_WINDOW,
    FAILED_TO_OPEN_WINDOW,

    CREATE_START_TO_SEARCH_WINDOW,
    PREPARE_START_TO_SEARCH_WINDOW,
    SHOW_START_TO_SEARCH_WINDOW,
    CLOSE_START_TO_SEARCH_WINDOW,

    CREATE_SEARCH_RESULT_WINDOW,
    PREPARE_SEARCH_RESULT_WINDOW,
    SHOW_SEARCH_RESULT_WINDOW,
    CLOSE_SEARCH_RESULT_WINDOW,
    DESTROY_SEARCH_RESULT_WINDOW,

    // 最大値
    MAX,
  }

  /// <summary>
  /// Resources folder for the side-panel prefabs. Joined with a prefab name, it gives the load
  /// path, for example this folder followed by AreaDungeonStartToSearchView.
  /// </summary>
  private const string PrefabFolderPath                 = "Dungeon/Prefabs/SidePanel/";
  private const string StartToSearchViewPrefabName      = "AreaDungeonStartToSearchView";
  private const string SearchResultViewPrefabName       = "AreaDungeonSearchResultView";
  /// <summary>
  /// Texture names for the four frames of the player marker. LoadPlayerMarkerAnimationCoroutine
  /// loads them in order into material slots 0 to 3.
  /// </summary>
  public  const string txNameMarkerPlayer000            = "MarkerPlayer000";
  public const string txNameMarkerPlayer001            = "MarkerPlayer001";
  public const string txNameMarkerPlayer002            = "MarkerPlayer002";
  public const string txNameMarkerPlayer003            = "MarkerPlayer003";
  /// <summary>
  /// Spawned once in Start under the primary panel and kept hidden until StartUpdating runs.
  /// </summary>
  [SerializeField] private Prefab               sideButtonsWidgetPrefab;
  [SerializeField] private Prefab               areaDungeonTutorialPanelView;      ///< チュートリアルビュー
  [SerializeField] private DungeonFloorController floorController;
  [SerializeField] private bool                  clearFirstPushedFlag;        ///< チュートリアルクリア判定。デバッグ参照用

  // Dungeon系
  private DungeonModel                          dungeonModel;              ///< 仕様変更により個数分保持する形に。
  /// <summary>
  /// Built in Start from the selected area dungeon or the resumed memento. It carries the hunt,
  /// cancel, reduce-time and report requests used below, and it is disposed in OnDestroy.
  /// </summary>
  private AreaDungeonModel                       areaDungeonModel;
  /// <summary>
  /// Model of the displayed floor. It is replaced when ChangeFloor calls back and stays null until
  /// the asynchronous creation in Start calls back, so members reading it assume that callback has
  /// already run.
  /// </summary>
  private DungeonFloorModel                     floorModel;
  /// <summary>
  /// Both interface fields are set to this in Start, which lets code call the explicit interface
  /// implementations of this class. They are cleared in OnDestroy.
  /// </summary>
  private IAreaDungeonAction                     actionInterface;
  private IAreaDungeonInformation                infoInterface;
  private AreaDungeonViewController              viewController;
  private AreaDungeonMementoDecoration           areaDungeonMemento;
  /// <summary>
  /// Written only by ChangeState and read by CanOperate.
  /// </summary>
  private AreaDungeonController.STATE_TYPE       stateType;
  /// <summary>
  /// Current selection mode. It is saved to the memento as hasEnabledRouteSetting and re-applied
  /// through ChangeModeInternal after a hunt is cancelled.
  /// </summary>
  private AreaDungeonController.MODE_TYPE        modeType;

  // View
  private DungeonSideButtonsWidget               sideButtonsWidget;
  /// <summary>
  /// Created on first use from Resources and reused across openings. It is released only in
  /// FinishProcess.
  /// </summary>
  private AreaDungeonStartToSearchView           startToSearchView;
  /// <summary>
  /// Created when the report view opens and released one frame after it closes.
  /// </summary>
  private AreaDungeonSearchResultView            searchResultView;
  private AreaDungeonTutorialPanelView           tutorialView;               ///< 毎回生成するので念のためキャッシュ

  // ReduceTime
  private DungeonQueueSynchronizer               queueSynchronizer;          ///< モデルに依存させない判別用

  /// <summary>
  /// When true, Start fetches the dungeon again under a busy indicator before telling the scene
  /// changer the scene is ready.
  /// </summary>
  private bool                                   isMockData;

  /// <summary>
  /// Raised by ChangeMode with the requested setting, Locked included, after the matching mode has
  /// been applied.
  /// </summary>
  public event Action<DungeonSideButtonsWidget.RouteSettingMode> RouteSettingModeChanged;

  #region IAreaDungeonAction
  /// <summary>
  /// Returns at once when no hunt is running. Otherwise it snapshots the queue's remaining time,
  /// keyed by dungeon id, before the request, because the queue returned on success already carries
  /// the shortened time and the dialog needs both values. On success the model's queue entry is
  /// replaced and the result dialog is shown. On failure the open view is closed.
  /// </summary>
  void IAreaDungeonAction.ReduceTimeToSearch()
  {
    CustomDebug.Log("ReduceTimeToSearch", "#00ff00");
    if (!queueSynchronizer.IsSearching)
    {
      return;
    }

    // 減らす前の情報を保持しておく
    Dictionary<int, TimeSpan> copyRemainingTime = new Dictionary<int, TimeSpan>();
    QueueDungeon queue = queueSynchronizer.SearchingQueue;
    // Remaining time is measured against GameModel.Current.Now at this moment. The after-time is
    // read later, so the difference also includes the seconds spent waiting for the response.
    copyRemainingTime.Add(queue.DungeonId, queue.GetRemainingTime(GameModel.Current.Now));

    areaDungeonModel.ReduceTimeAreaDungeonHunt(queue, (bool isSuccess, bool isCouponConsumed, QueueDungeon reduceQueue) =>
    {
      if (isSuccess)
      {
        // Store the returned queue so later reads of the dungeon model's queues see it.
        dungeonModel.Queues.Replace(reduceQueue);

        ChangeState(STATE_TYPE.REDUCE_TIME);
        ShowFinishedReduceTimeHuntDialog(isSuccess, isCouponConsumed, reduceQueue, copyRemainingTime);
      }
      else
      {
        actionInterface.CloseView();
      }
    });
  }
  /// <summary>
  /// Turns the positions from GetRoutePositionList into area ids, skipping positions that lie in no
  /// area. Example: a three-cell route with one cell outside any area sends two ids. If no id
  /// remains, it returns without a request and leaves the start view open. Otherwise it sends the
  /// floor number, the ids and the current unit's id. On success the synchronizer starts tracking
  /// the returned queue, and the start view is closed whether or not the request succeeded.
  /// </summary>
  void IAreaDungeonAction.StartToSearch()
  {
    CustomDebug.Log("StartToSearch", "#00ff00");

    int nowFloorNumber = infoInterface.GetCurrentFloorNumber();
    List<int> searchAreaId = new List<int>();
    List<Position> route = infoInterface.GetRoutePositionList();
    Position itr;

    foreach (Position item in route)
    {
      itr = item;
      int? areaId = GetAreaId(itr.X, itr.Y);
      if (areaId.HasValue)
      {
        CustomDebug.Log($"Search pos.X:{itr.X}, Pos.Y:{itr.Y} areaId:{areaId.Value}", "#00ff00");
        searchAreaId.Add(areaId.Value);
      }
    }

    if (searchAreaId.Count <= 0)
    {
      return;
    }

    areaDungeonModel.HuntAreaDungeon(nowFloorNumber, searchAreaId, dungeonModel.CurrentUnit.UnitId, (isSuccess, queue, dateStr) =>
    {
      if (isSuccess)
      {
        this.queueSynchronizer.StartHunting(queue, dateStr);
        ChangeState(STATE_TYPE.START_TO_SEARCH);
      }

      actionInterface.CloseStartToSearchView();
    });
  }
  /// <summary>
  /// Maps the scene type to a scene name and records a matching state before requesting the change.
  /// For REWARD it first writes the reward request path and this dungeon's id into the shared HTML
  /// data. NONE, or any unlisted value, leaves the name empty, so no change is requested.
  /// </summary>
  void IAreaDungeonAction.ChangeScene(AreaDungeonController.CHANGE_SCENE_TYPE sceneType)
  {
    string nextSceneName = string.Empty;

    switch (sceneType)
    {
      case AreaDungeonController.CHANGE_SCENE_TYPE.REWARD:
        nextSceneName = "DungeonRewards";
        // 許可フラグを立てる
        GameModel.Current.HtmlData.DungeonRewardPhpPath = "/dungeon/floor_reward";
        GameModel.Current.HtmlData.DungeonIdForReward = areaDungeonModel.DungeonId;
        ChangeState(STATE_TYPE.CHANGE_SCENE_REWARD);
        break;
      case AreaDungeonController.CHANGE_SCENE_TYPE.DECK:
        nextSceneName = "DungeonDeck";
        ChangeState(STATE_TYPE.CHANGE_SCENE_DECK);
        break;
      case AreaDungeonController.CHANGE_SCENE_TYPE.SELECT:
        nextSceneName = "Dungeon";
        ChangeState(STATE_TYPE.CHANGE_SCENE_SELECT);
        break;
    }

    if(!string.IsNullOrEmpty(nextSceneName))
    GameModel.Current.SceneChanger.Change(nextSceneName);
  }
  /// <summary>
  /// Loads the requested floor asynchronously. CHANGE_FLOOR is recorded right after the request. It
  /// is not a busy state, so side buttons stay usable while the floor loads. When the callback
  /// delivers the floor, the model and floor controller are replaced and StartUpdating restarts in
  /// NORMAL mode.
  /// </summary>
  void IAreaDungeonAction.ChangeFloor(int floorNum)
  {
    areaDungeonModel.InitializeFloorModel(floorModel, floorNum, null,
      (DungeonFloorModel floor) =>
      {
        floorModel = floor;
        floorController.Initialize(floor, this);
        StartUpdating(MODE_TYPE.NORMAL);
      });

    ChangeState(STATE_TYPE.CHANGE_FLOOR);
  }
  /// <summary>
  /// Closes whatever view the view controller has open without asking it first, unlike
  /// CloseProcess.
  /// </summary>
  void IAreaDungeonAction.CloseView()
  {
    CustomDebug.Log("Call AreaDungeonController::CloseView", "#00ff00");
    viewController.Close();
    ChangeState(STATE_TYPE.CLOSE_WINDOW);
  }
  /// <summary>
  /// Only stores the normalized scale on the floor model, where GetFloorNormalizedScale reads it
  /// back.
  /// </summary>
  void IAreaDungeonAction.ScaleDungeonMap(float scale)
  {
    floorModel.NormalizedFloorScale = scale;
    ChangeState(STATE_TYPE.SCALE_DUNGEON_MAP);
  }
  /// <summary>
  /// Runs the close coroutine as a task; the completion handler does nothing further.
  /// </summary>
  void IAreaDungeonAction.CloseStartToSearchView()
  {
    var task = new Task(InternalCloseStartToSearchView())
      .OnComplete((Task t) => { });
    GameModel.Current.StartTask(task);
  }
  /// <summary>
  /// After the result view has closed and been released, the reports are cleared on the model with
  /// no follow-up action.
  /// </summary>
  void IAreaDungeonAction.CloseSearchResultView()
  {
    var task = new Task(InternalCloseSearchResultView())
      .OnComplete((t) =>
      {
        ClearAreaDungeonReports(null);
      });
    GameModel.Current.StartTask(task);
  }
  /// <summary>
  /// Reports are cleared first. The scene change to the dungeon selection runs only in the clear's
  /// completion callback.
  /// </summary>
  void IAreaDungeonAction.OnTapChangeScene()
  {
    ClearAreaDungeonReports(() =>
    {
      actionInterface.ChangeScene(CHANGE_SCENE_TYPE.SELECT);
    });
  }
  /// <summary>
  /// Ignored when no result view exists. It opens the report detail page in a web view, passing the
  /// report's detail id and the user's id as query values. Closing the web view closes the report
  /// panel inside the result view. The foreground callback, which reopens that panel, is supplied
  /// only while the current scene is AreaDungeon.
  /// </summary>
  void IAreaDungeonAction.OnTapShowReport(AreaDungeonReport report)
  {
    if (searchResultView == null)
    {
      return;
    }

    var currentModel = GameModel.Current;
    var url = "/report/detail.php?m=dungeon&id=" + report.DungeonReportDetailId + "&TSSID=" + currentModel.User.TssID;

    System.Action onClosedCallback = () =>
    {
      searchResultView.CloseDungeonReportView();
    };

    System.Action onForegroundedCallback = null;
    if (this.IsCurrentSceneAreaDungeon)
    {
      onForegroundedCallback = () =>
      {
        searchResultView.OpenDungeonReportView();
      };
    }

    GameModel.Current.WebView.OpenWebViewOnCurrentScene(url, null, onClosedCallback, onForegroundedCallback);
  }
  /// <summary>
  /// Does nothing unless a hunt is running. It closes the unit search view if open, then asks for
  /// confirmation naming the dungeon. Each button re-checks IsSearching, because the hunt may have
  /// ended while the dialog was up, and shows an error dialog if it has. Accept reloads the
  /// searching queue and asks the server to cancel it. The dialog closes immediately, before that
  /// response arrives.
  /// </summary>
  void IAreaDungeonAction.CancelHunting()
  {
    if (queueSynchronizer.IsSearching)
    {
      if (viewController.IsOpenedSearchUnitView)
      {
        viewController.Close();
      }

      var dungeon = areaDungeonModel.Dungeon;
      var name = dungeon.DungeonName;
      var message = string.Format(TermDefinition.Instance.AreaDungeonCancelConfirmMessage, name);
      GameModel.Current.ShowDialog(message
        , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, (ff) =>
        {
          if (!queueSynchronizer.IsSearching)
          {
            // 見つからない場合は通信に失敗しているため、エラーを出して閉じる。
            ShowCancelErrorDialog();
          }
          else
          {
            // 現在捜索に出ている情報を取得。
            queueSynchronizer.SearchingQueueLoadFromModel();
            // Reloaded just above, so the queue id sent matches the model's latest stored queue.
            QueueDungeon queue = queueSynchronizer.SearchingQueue;
            areaDungeonModel.CancelQueueAreaDungeon(queue.QueueId, (canceledQueue) =>
            {
              // A null result leaves the local models, the synchronizer and the mode untouched.
              if (canceledQueue != null)
              {
                // On success the queue is removed, the unit is marked as staying, the exploring
                // flag is recomputed and queue syncing stops. Re-applying the current mode then
                // resets the floor controller's input and the state.
                dungeonModel.Queues.Remove(canceledQueue.QueueId);
                dungeonModel.Units.SetUnitMoveType(canceledQueue.UnitId, UnitSet.MoveType.Stay);
                dungeonModel.UpdateExploringDungeonFlag();
                queueSynchronizer.StopUpdating();

                ChangeModeInternal(modeType);
              }
            });
          }

          GameModel.Current.CloseDialog();
        }),
        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, (ff) =>
        {
          if (!queueSynchronizer.IsSearching)
          {
            // 見つからない場合は通信に失敗しているため、エラーを出して閉じる。
            ShowCancelErrorDialog();
          }
          GameModel.Current.CloseDialog();
        })
        , CommonDialogWindow.DialogSize.Auto);
    }
  }
  #endregion // IAreaDungeonAction

  #region IAreaDungeonInformation
  bool IAreaDungeonInformation.CanTapChangeSceneButton()
  {
    return true;
  }
  void IAreaDungeonInformation.GetFloorOutlines(System.Action<List<DungeonFloorOutline>> onComplete)
  {
    areaDungeonModel.GetFloorOutlines(infoInterface.GetSearchingFloorNum(), onComplete);
  }
  List<AreaDungeonReport> IAreaDungeonInformation.GetAreaDungeonReports()
  {
    return areaDungeonModel.ReportList;
  }
  DungeonModel IAreaDungeonInformation.GetDungeonModel()
  {
    return GameModel.Current.Dungeon;
  }
  DungeonCardModel IAreaDungeonInformation.GetDungeonCardModel()
  {
    return GameModel.Current.Dungeon.Card;
  }

  AreaDungeon IAreaDungeonInformation.GetAreaDungeonInfo()
  {
    return areaDungeonModel.Dungeon;
  }
  int IAreaDungeonInformation.GetCurrentFloorNumber()
  {
    return floorModel.FloorNumber;
  }
  /// <summary>
  /// ROUTE mode returns a new list built from the route, so callers can change the list without
  /// touching the floor model. NORMAL mode returns a one-item list holding the selected position.
  /// </summary>
  List<Position> IAreaDungeonInformation.GetRoutePositionList()
  {
    var list = new List<Position>();
    if (modeType == MODE_TYPE.ROUTE)
    {
      list = floorModel.Route.ToList();
    }
    else
    {
      list.Add(floorModel.SelectedPosition);
    }
    return list;
  }
  Position IAreaDungeonInformation.GetSelectedPosition()
  {
    return floorModel.SelectedPosition;
  }
  int? IAreaDungeonInformation.GetAreaId(int x, int y)
  {
    return GetAreaId(x, y);
  }
  Position IAreaDungeonInformation.GetPosition(int areaId)
  {
    return GetPosition(areaId);
  }

  int IAreaDungeonInformation.GetHuntTime()
  {
    return floorModel.HuntTime;
  }
  int IAreaDungeonInformation.GetSkillAffectedHuntTime()
  {
    return floorModel.SkillAffectedHuntTime;
  }
  bool IAreaDungeonInformation.IsRouteMode()
  {
    return modeType == MODE_TYPE.ROUTE;
  }

  bool IAreaDungeonInformation.IsSearching()
  {
    return queueSynchronizer.IsSearching;
  }
  /// <summary>
  /// Null when no hunt is running. GetFloorOutlines passes this value straight on, so in that case
  /// outlines are requested without a searching floor.
  /// </summary>
  int? IAreaDungeonInformation.GetSearchingFloorNum()
  {
    return queueSynchronizer.IsSearching ? queueSynchronizer.SearchingQueue.FloorNumber : (int?)null;
  }

  string IAreaDungeonInformation.GetFloorName()
  {
    return floorModel.FloorName;
  }
  float IAreaDungeonInformation.GetFloorNormalizedScale()
  {
    return floorModel.NormalizedFloorScale;
  }
  /// <summary>
  /// Reloads the synchronizer's queue from the model first, so callers get the queue stored most
  /// recently.
  /// </summary>
  QueueDungeon IAreaDungeonInformation.GetSearchingQueue()
  {
    queueSynchronizer.SearchingQueueLoadFromModel();
    return queueSynchronizer.SearchingQueue;
  }
  /// <summary>
  /// Returns null whenever no hunt is running, even if the model still holds an end date.
  /// </summary>
  string IAreaDungeonInformation.GetSearchEndDate()
  {
    if (!infoInterface.IsSearching())
    {
      return null;
    }
    return areaDungeonModel.SearchEndDate;
  }
  string IAreaDungeonInformation.GetCurrentSceneName()
  {
    return "AreaDungeon";
  }
  #endregion // IAreaDungeonInformation

  #region IAreaDungeonSideButtonsEvent
  /// <summary>
  /// Pattern shared by the side-button handlers. The tap is ignored while busy. On the first ever
  /// tap of this button, its tutorial is shown and nothing else happens. Later taps go to
  /// ExecuteToOpenOrToClose, which closes the change-floor view when it is the one open and
  /// otherwise opens it.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonFloor(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "floor";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    ExecuteToOpenOrToClose(viewController.IsOpenedChangeFloorView,
      () =>
      {
        var nextViewType = AreaDungeonViewController.AreaDungeonViewType.ChangeFloorView;
        OpenProcess(nextViewType, () => { });
      },
      () =>
      {
        CloseProcess(() =>
        {
        });
      });
  }
  /// <summary>
  /// Boost button, same flow, toggling the boost view. OnFinishSearching also closes this view when
  /// a hunt ends.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonBoost(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "boost";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    ExecuteToOpenOrToClose(viewController.IsOpenedBoostView,
      () =>
      {
        var nextViewType = AreaDungeonViewController.AreaDungeonViewType.BoostView;
        OpenProcess(nextViewType, () => { });
      }, 
      () =>
      {
        CloseProcess(() =>
        {
        });
      });
  }
  /// <summary>
  /// The deck view counts as open when either the deck view or the search unit view is open. A tap
  /// in either case therefore closes the open one instead of reopening the deck view.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonDeck(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "deck";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    ExecuteToOpenOrToClose(viewController.IsOpenedDeckView || viewController.IsOpenedSearchUnitView,
      () =>
      {
        var nextViewType = AreaDungeonViewController.AreaDungeonViewType.DeckView;
        OpenProcess(nextViewType, () => { });
      },
      () =>
      {
        CloseProcess(() =>
        {
        });
      });
  }
  /// <summary>
  /// The toggle is forced to Locked when the route can't be modified or the selected position can't
  /// be hunted, whatever the toggle's own state. That check comes before the tutorial, so a locked
  /// tap does not use up the tutorial. Otherwise the first tap shows the tutorial and forces
  /// Disabled. Later taps follow the toggle: on gives ROUTE mode, off gives NORMAL.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonRoute(NGUIToggleButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    var selectedPosition = floorModel.SelectedPosition;
    var isHuntable = floorModel.IsHuntable(selectedPosition.X, selectedPosition.Y);

    if (this.IsRouteButtonLocked(areaDungeonModel.IsRouteModifiable, isHuntable))
    {
      ChangeMode(DungeonSideButtonsWidget.RouteSettingMode.Locked);
    }
    else
    {
      var buttonName = "route";

      // チュートリアル
      if (this.IsFirstPush(buttonName))
      {
        showTutorialView(buttonName);
        ChangeMode(DungeonSideButtonsWidget.RouteSettingMode.Disabled);
        return;
      }

      var setting = button.IsOn ? DungeonSideButtonsWidget.RouteSettingMode.Enabled : DungeonSideButtonsWidget.RouteSettingMode.Disabled;
      ChangeMode(setting);
    }
  }
  /// <summary>
  /// Reward button, toggling the reward view through the shared pattern.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonReward(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "reward";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    ExecuteToOpenOrToClose(viewController.IsOpenedRewardView,
      () =>
      {
        var nextViewType = AreaDungeonViewController.AreaDungeonViewType.RewardView;
        OpenProcess(nextViewType, () => { });
      },
      () =>
      {
        CloseProcess(() =>
        {
        });
      });
  }
  /// <summary>
  /// The hunt button opens the start-to-search panel directly instead of toggling a view-controller
  /// view.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonHunt(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "search";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    OpenSearchPanel();
  }
  /// <summary>
  /// Back button, toggling the dungeon selection view through the shared pattern.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonBack(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "back";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    ExecuteToOpenOrToClose(viewController.IsOpenedDungeonSelectionView,
      () =>
      {
        var nextViewType = AreaDungeonViewController.AreaDungeonViewType.DungeonSelectionView;
        OpenProcess(nextViewType, () => { });
      },
      () =>
      {
        CloseProcess(() =>
        {
        });
      });
  }
  /// <summary>
  /// Zoom button, toggling the zoom view through the shared pattern.
  /// </summary>
  void IAreaDungeonSideButtonsEvent.OnSideButtonZoom(NGUIButton button)
  {
    if (!CanOperate())
    {
      return;
    }

    string buttonName = "zoom";

    // チュートリアル
    if (IsFirstPush(buttonName))
    {
      showTutorialView(buttonName);
      return;
    }

    ExecuteToOpenOrToClose(viewController.IsOpenedZoomView,
      () =>
      {
        var nextViewType = AreaDungeonViewController.AreaDungeonViewType.ZoomView;
        OpenProcess(nextViewType, () => { });
      },
      () =>
      {
        CloseProcess(() =>
        {
        });
      });
  }
  #endregion // IAreaDungeonSideButtonsEvent
  /// <summary>
  /// Order matters here. NONE is recorded first so side-button taps are ignored until
  /// StartUpdating. The memento on the dungeon model, when present, supplies the area dungeon,
  /// floor, route and flags. Each event subscription is paired with AddDisposable so it is removed
  /// later. The interface fields and synchronizer are set before the floor is created, because the
  /// creation callback calls StartUpdating, which needs the synchronizer, the side buttons and the
  /// floor model.
  /// </summary>
  private void Start()
  {
    AreaDungeonMementoDecoration.MementoInfo info;
    ChangeState(STATE_TYPE.NONE);

    this.dungeonModel = GameModel.Current.Dungeon;

    AreaDungeonMementoDecoration mementoDecoration = this.dungeonModel.AreaDungeonMemento;
    this.areaDungeonMemento = mementoDecoration == null ?
      new AreaDungeonMementoDecoration() :
      mementoDecoration;

    // The memento as read, possibly null, is passed rather than the field. A missing memento
    // therefore builds fresh info, while the field holds a new empty decoration for saving later.
    Utility.UnpackTo(this.GetAreaDungeonInfo(this.dungeonModel, mementoDecoration), out this.areaDungeonModel, out info);

    this.areaDungeonModel.RouteModifiabilityChanged += this.OnRouteModifiabilityChanged;
    this.AddDisposable(this.areaDungeonModel, (x) => x.RouteModifiabilityChanged -= this.OnRouteModifiabilityChanged);

    this.areaDungeonModel.HuntabilityChanged += this.OnHuntabilityChanged;
    this.AddDisposable(this.areaDungeonModel, (x) => x.HuntabilityChanged -= this.OnHuntabilityChanged);

    GameModel.Current.HookController.MessageReceived += this.OnMessageReceived;
    this.AddDisposable(GameModel.Current.HookController, (x) => x.MessageReceived -= this.OnMessageReceived);

    if (this.sideButtonsWidgetPrefab != null)
    {
      // Created hidden; StartUpdating shows it once the floor exists.
      this.sideButtonsWidget = NGUIUtility.PushFrontChildWidget<DungeonSideButtonsWidget>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), this.sideButtonsWidgetPrefab.gameObject);
      this.sideButtonsWidget.Initialize(this);
      Utility.SetActiveSelf(this.sideButtonsWidget.gameObject, false);
    }

    this.actionInterface = this;
    this.infoInterface = this;
    this.viewController = new AreaDungeonViewController();
    this.viewController.Initialize(this.actionInterface, this.infoInterface);

    // The synchronizer is a component on the same GameObject and reports back through the
    // IDungeonQueueSynchronizeEvent members of this class.
    this.queueSynchronizer = GetComponent<DungeonQueueSynchronizer>();
    this.queueSynchronizer.Initilaize(this.areaDungeonModel, this);

    this.areaDungeonModel.CreateFloorModel(info.displayingFloorNum, info.modifiedRoute,
      (DungeonFloorModel floor) =>
      {
        this.floorModel = floor;
        this.floorController.Initialize(floor, this);

        this.floorModel.PositionSelected += this.OnPositionSelected;
        this.AddDisposable(this.floorModel, (x) => x.PositionSelected -= this.OnPositionSelected);

        this.floorModel.AreasUpdated += this.OnAreasUpdated;
        this.AddDisposable(this.floorModel, (x) => x.AreasUpdated -= this.OnAreasUpdated);

        // Restores route mode if it was on when the scene was last left.
        var initializeMode = info.hasEnabledRouteSetting ? MODE_TYPE.ROUTE : MODE_TYPE.NORMAL;
        this.StartUpdating(initializeMode);

        // Skill info is fetched only after the floor is ready. Only then is the search panel
        // reopened and the scene changer told that the scene is ready.
        this.areaDungeonModel.GetDungeonSkillInfo(() =>
        {
          //到着時に戻ってきた場合はキャンセルチェックを行う
          if (info.hasOpenedSearchPanel)
          {
            // hasOpenedSearchPanel comes from the IsSortieView value saved in FinishProcess, so
            // leaving with the search panel open and coming back reopens it.
            OpenSearchPanel();
          }

          if (this.isMockData)
          {
            //モックの場合許可フラグを後で立てる
            GameModel.Current.IndicatorController.BeginIndicator();
            // In this path the scene is declared ready only after the dungeon data has been
            // fetched again, with the busy indicator shown meanwhile.
            this.dungeonModel.GetDungeonAsync().OnComplete(t =>
            {
              GameModel.Current.IndicatorController.EndIndicator();
              //後で立てる
              GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            });
          }
          else
          {
            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
          }
        });
      });
  }

  /// <summary>
  /// With no memento, it starts from the dungeon's selected area dungeon and shows that dungeon's
  /// current floor, or floor 1 when none is selected, with no route and both flags off. Otherwise
  /// it resumes every value from the memento. The model is built from those values and returned
  /// together with them.
  /// </summary>
  private Utility.Tuple<AreaDungeonModel, AreaDungeonMementoDecoration.MementoInfo> GetAreaDungeonInfo(DungeonModel dungeon, AreaDungeonMementoDecoration mementoDecoration)
  {
    AreaDungeonMementoDecoration.MementoInfo info = default(AreaDungeonMementoDecoration.MementoInfo);
    if (mementoDecoration == null)
    {
      info.areaDungeon = dungeon.GetSelectAreaDungeon();
      info.areaHuntingMaxNum = dungeon.AreaHuntingMaxNum;
      info.displayingFloorNum = info.areaDungeon == null ? 1 : info.areaDungeon.CurrentFloor;
      info.modifiedRoute = null;
      info.hasEnabledRouteSetting = false;
      info.hasOpenedSearchPanel = false;
    }
    else
    {
      mementoDecoration.ResumeAreaDungeon(out info);
    }

    return Utility.MakeTuple(new AreaDungeonModel(GameModel.Current, info.areaDungeon, info.areaHuntingMaxNum), info);
  }

  /// <summary>
  /// The three handlers below recompute whether the selected position can be hunted. They then
  /// refresh the route toggle, the hunt button or both, pairing that value with the model's flag.
  /// </summary>
  private void OnRouteModifiabilityChanged(bool isModifiable)
  {
    var selectedPosition = floorModel.SelectedPosition;
    var isHuntable = floorModel.IsHuntable( selectedPosition.X, selectedPosition.Y);
    this.UpdateRouteSettingMode(isModifiable, isHuntable);
  }
  private void OnHuntabilityChanged(bool isDungeonHuntable)
  {
    var selectedPosition = floorModel.SelectedPosition;
    var isHuntable = floorModel.IsHuntable(selectedPosition.X, selectedPosition.Y);
    this.UpdateSearchButtonLockState(isDungeonHuntable, isHuntable);
  }
  /// <summary>
  /// Uses the newly selected position passed in rather than re-reading it, and refreshes both
  /// buttons since both depend on the position.
  /// </summary>
  private void OnPositionSelected(Position pos)
  {
    var isHuntable = this.floorModel.IsHuntable(pos.X, pos.Y);
    this.UpdateRouteSettingMode(this.areaDungeonModel.IsRouteModifiable, isHuntable);
    this.UpdateSearchButtonLockState(this.areaDungeonModel.IsHuntable, isHuntable);
  }
  private void OnAreasUpdated(IEnumerable<DungeonArea> areas)
  {
    var selectedPosition = this.floorModel.SelectedPosition;
    var isHuntable = this.floorModel.IsHuntable(selectedPosition.X, selectedPosition.Y);
    this.UpdateRouteSettingMode(this.areaDungeonModel.IsRouteModifiable, isHuntable);
    this.UpdateSearchButtonLockState(this.areaDungeonModel.IsHuntable, isHuntable);
  }

  /// <summary>
  /// Locked overrides everything. Otherwise the toggle mirrors the current mode, so passing through
  /// ChangeMode re-applies the same mode. Example: route modifiable, position huntable and mode
  /// ROUTE gives Enabled. If the position is not huntable, the result is Locked, and the mode drops
  /// to NORMAL.
  /// </summary>
  private void UpdateRouteSettingMode(bool isRouteModifiable, bool isPositionHuntable)
  {
    if (this.IsRouteButtonLocked(isRouteModifiable, isPositionHuntable))
    {
      ChangeMode(DungeonSideButtonsWidget.RouteSettingMode.Locked);
    }
    else
    {
      var setting = modeType == MODE_TYPE.ROUTE ? DungeonSideButtonsWidget.RouteSettingMode.Enabled : DungeonSideButtonsWidget.RouteSettingMode.Disabled;
      ChangeMode(setting);
    }
  }
  /// <summary>
  /// The hunt button is enabled only when the dungeon allows hunting and the selected position is
  /// huntable.
  /// </summary>
  private void UpdateSearchButtonLockState(bool isDungeonHuntable, bool isPositionHuntable)
  {
    this.sideButtonsWidget.HuntButtonEnabled = isDungeonHuntable && isPositionHuntable;
  }
  /// <summary>
  /// Locked when either condition fails. Modifiable and huntable together is the only unlocked
  /// case.
  /// </summary>
  private bool IsRouteButtonLocked(bool isRouteModifiable, bool isPositionHuntable)
  {
    return isRouteModifiable == false || isPositionHuntable == false;
  }

  /// <summary>
  /// Same decision as UpdateRouteSettingMode, except that the unlocked mode comes from the
  /// requested initial mode instead of the current one.
  /// </summary>
  private void InitializeRouteSettingStatus(MODE_TYPE initialMode, bool isRouteModifiable)
  {
    var selectedPosition = floorModel.SelectedPosition;
    var isHuntable = floorModel.IsHuntable(selectedPosition.X, selectedPosition.Y);

    if (this.IsRouteButtonLocked(isRouteModifiable, isHuntable))
    {
      ChangeMode(DungeonSideButtonsWidget.RouteSettingMode.Locked);
    }
    else
    {
      var isEnabled = initialMode == MODE_TYPE.ROUTE;
      ChangeMode(isEnabled ? DungeonSideButtonsWidget.RouteSettingMode.Enabled : DungeonSideButtonsWidget.RouteSettingMode.Disabled);
    }
  }

  private void InitializeSearchButtonLockState(bool isDungeonHuntable)
  {
    var selectedPosition = floorModel.SelectedPosition;
    var isPositionHuntable = floorModel.IsHuntable(selectedPosition.X, selectedPosition.Y);
    this.UpdateSearchButtonLockState(isDungeonHuntable, isPositionHuntable);
  }

  /// <summary>
  /// Requires floorModel to be set. INITIALIZE is overwritten almost at once, because the route
  /// step passes through ChangeMode, which records NORMAL_MODE or ROUTE_MODE; both allow input. It
  /// then sets the hunt button, shows the side buttons and starts queue syncing.
  /// </summary>
  private void StartUpdating(MODE_TYPE initialMode)
  {
    ChangeState(STATE_TYPE.INITIALIZE);
    this.InitializeRouteSettingStatus(initialMode, this.areaDungeonModel.IsRouteModifiable);
    this.InitializeSearchButtonLockState(this.areaDungeonModel.IsHuntable);
    Utility.SetActiveSelf(this.sideButtonsWidget.gameObject, true);

    this.queueSynchronizer.StartUpdating();
  }

  /// <summary>
  /// Unity calls OnDisable before OnDestroy, so the memento is saved while the models still exist.
  /// </summary>
  private void OnDisable()
  {
    FinishProcess();
  }

  /// <summary>
  /// Disposes the floor and area dungeon models and drops references. The memento field is only
  /// cleared, since the dungeon model keeps its own reference to it.
  /// </summary>
  private void OnDestroy()
  {
    CustomDebug.Log("AreaDungeonController::OnDestroy", "#00ff00");

    // 解放処理
    actionInterface   = null;
    infoInterface     = null;
    if (floorModel != null)
    {
      floorModel.Dispose();
    }
    floorModel = null;
    if (areaDungeonModel != null)
    {
      areaDungeonModel.Dispose();
    }
    areaDungeonModel = null;
    sideButtonsWidget = null;
    viewController    = null;
    areaDungeonMemento = null;
    dungeonModel = null;

  }

  /// <summary>
  /// 終了処理
  /// </summary>
  private void FinishProcess()
  {
    // 現在のデータを保存
    AreaDungeonMementoDecoration.MementoInfo info;
    // Captures what Start needs to rebuild this screen: the dungeon, the hunt limit, the floor,
    // the route, route mode and whether the search panel was open.
    info.areaDungeon = this.areaDungeonModel.Dungeon;
    info.areaHuntingMaxNum = this.areaDungeonModel.AreaHuntingMaxNum;
    // If the floor creation in Start never called back, the dungeon's current floor is saved with
    // no route.
    if (this.floorModel != null)
    {
      info.displayingFloorNum = this.floorModel.FloorNumber;
      info.modifiedRoute = this.floorModel.Route.ToArray();
    }
    else
    {
      info.displayingFloorNum = this.areaDungeonModel.Dungeon.CurrentFloor;
      info.modifiedRoute = null;
    }
    info.hasEnabledRouteSetting = this.modeType == MODE_TYPE.ROUTE;
    info.hasOpenedSearchPanel = this.dungeonModel.IsSortieView;

    // Reset after copying, so the flag reaches the next Start only through the memento.
    this.dungeonModel.IsSortieView = false;

    areaDungeonMemento.SuspendAreaDungeon(info);
    // Stored on the shared dungeon model, where the next Start looks for it.
    this.dungeonModel.AreaDungeonMemento = areaDungeonMemento;
    // Viewの処理
    if (startToSearchView)
    {
      // The start view kept for reuse is released here.
      startToSearchView.Release();
      startToSearchView = null;
    }
    // Open views are force-closed, without the close check that CloseProcess makes, and the view
    // controller is then terminated.
    Utility.Try(viewController, vc =>
    {
      vc.ForceClose();
      vc.Terminate();
    });

    // FINALIZE blocks further side-button input.
    ChangeState(STATE_TYPE.FINALIZE);
  }

  // アイテム使用完了ダイアログ
  private void ShowFinishedReduceTimeHuntDialog(bool isSuccess, bool isCouponConsumed, QueueDungeon reduceQueue, Dictionary<int, TimeSpan> copyRemainingTime)
  {
    // The message has three parts: a success headline, the per-dungeon before and after times, and
    // either the remaining coupon count or the point change. The dialog's button closes the dialog
    // and then the open view.
    if (isSuccess)
    {
      var masterData = GameModel.Current.Master;
      var reduceTimeChargeMaster = masterData.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON);

      // ここからダイアログ表示内容を作成
      var messageA = " [#FF3C3C]" + TermDefinition.Instance.ReduceDungeonTimeSuccessMessage + " ";

      var messageB = "[#24162A]" + TermDefinition.Instance.HuntingDungeon + "\n"
        + GetReduceTimeQueueResultMessage(copyRemainingTime, reduceQueue);

      string messageC = string.Empty;
      if (isCouponConsumed)
      {
        // 使用した捜索時間短縮アイテムの保持個数を表示
        var userCoupon = GameModel.Current.User.UserCoupon;
        var remainCount = userCoupon.RelatedItemNum(reduceTimeChargeMaster.ChargeItemId);
        messageC = string.Format(TermDefinition.Instance.PossessionItemNumFormat, remainCount);
      }
      else
      {
        var userPoint = GameModel.Current.User.UserPoint;
        // Points are read after the price has been deducted, so the earlier balance is rebuilt by
        // adding the price back. Example: 70 left with a price of 30 shows 100, the arrow, then
        // 70.
        var beforeCp = userPoint.Cp + reduceTimeChargeMaster.Price;
        // 使用した捜索時間短縮アイテムの価格と、消費したCPを表示
        messageC = TermDefinition.Instance.CurrentCP + " " + beforeCp + TermDefinition.Instance.RightArrow + userPoint.Cp;
      }

      GameModel.Current.ShowDialog(messageA + "\n\n" + messageB + "\n[#24162A]" + messageC
        , new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (ff) =>
        {
          GameModel.Current.CloseDialog();
          actionInterface.CloseView();
        })
        , null
        , CommonDialogWindow.DialogSize.Wide);
    }
  }

  /// <summary>
  /// Walks every area dungeon, but only the one whose id was snapshotted can contribute, since
  /// copyRemainingTime holds a single entry. A missing or zero before-time is skipped. The
  /// after-time is read from the returned queue at this moment. Example: 3600 s before and 2400 s
  /// after gives a reduction of 1200 s.
  /// </summary>
  private string GetReduceTimeQueueResultMessage(Dictionary<int, TimeSpan> copyRemainingTime, QueueDungeon reduceQueue)
  {
    string message = string.Empty;
    foreach (AreaDungeon item in dungeonModel.AreaDungeonList)
    {
      if (reduceQueue == null)
      {
        continue;
      }

      TimeSpan beforeTimeSpan = TimeSpan.Zero;
      copyRemainingTime.TryGetValue(item.DungeonId, out beforeTimeSpan);
      if (beforeTimeSpan == TimeSpan.Zero)
      {
        continue;
      }

      TimeSpan afterTimeSpan = reduceQueue.GetRemainingTime(GameModel.Current.Now);
      var reduceTimeSecond = (int)(beforeTimeSpan - afterTimeSpan).TotalSeconds;

      message += GetQueueStateMessage(
        item.DungeonName,
        Constants.GetTimeSpanString(beforeTimeSpan),
        Constants.GetTimeSpanString(afterTimeSpan), reduceTimeSecond);
    }

    return message;
  }

  /// <summary>
  /// A reduction over 30 seconds gives a line with the name, the before time, the arrow, the after
  /// time and the reduction with a minus sign. A reduction of 30 seconds or less uses the
  /// ineffective message with only the name. Example: 1200 s gives the detailed line; 20 s gives
  /// the short one.
  /// </summary>
  private string GetQueueStateMessage(string dungeonName, string beforeRemainingTime, string afterRemainingTime, int reduceTimeSecond)
  {
    string message = string.Empty;
    if (reduceTimeSecond > 30)
    {
      message = string.Format(TermDefinition.Instance.ReduceAreaDungeonTimeResultQueueState + "\n"
        , dungeonName, beforeRemainingTime, TermDefinition.Instance.RightArrow, afterRemainingTime
        , "-" + Constants.GetTimeSpanString(TimeSpan.FromSeconds(reduceTimeSecond)));
    }
    else
    {
      message = string.Format(TermDefinition.Instance.ReduceDungeonTimeIneffectiveResultQueueState + "\n"
        , dungeonName);
    }
    return message;
  }

  /// <summary>
  /// Compares the live scene name, so it turns false once another scene is current.
  /// </summary>
  private bool IsCurrentSceneAreaDungeon
  {
    get { return GameModel.Current.GetCurrentSceneName().Equals("AreaDungeon"); }
  }

  /// <summary>
  /// Shown when a cancel is attempted after the hunt has already ended.
  /// </summary>
  private void ShowCancelErrorDialog()
  {
    var dungeon = areaDungeonModel.Dungeon;
    var name = dungeon.DungeonName;
    var message = string.Format(TermDefinition.Instance.AreaDungeonCancelErrorMessage, name);

    GameModel.Current.Dialog.ShowCloseDialog(string.Empty, message, null);
  }

  private void ClearAreaDungeonReports(System.Action completedAction)
  {
    areaDungeonModel.ClearAreaDungeonReports(completedAction);
  }

  /// <summary>
  /// Builds or reuses the start-to-search view in a task and opens it on completion. WAITING is
  /// recorded after the task starts, so side buttons stay blocked until the completion records
  /// SHOW_START_TO_SEARCH_WINDOW.
  /// </summary>
  private void OpenSearchPanel()
  {
    var task = new Task(OpenStartToSearchView())
      .OnComplete((t) =>
      {
        // startToSearchView has been assigned by the coroutine before this completion runs.
        this.startToSearchView.Open();
        ChangeState( STATE_TYPE.SHOW_START_TO_SEARCH_WINDOW);
      });
    GameModel.Current.StartTask(task);

    ChangeState(STATE_TYPE.WAITING_TO_FINISH_CURRENT_TASK);
  }

  #region IDungeonQueueSynchronizeEvent
  public void OnStartSearching()
  {
  }
  public void OnAreaChanged(bool hasReport)
  {
  }
  /// <summary>
  /// When a hunt ends, the boost and search unit views are closed. The result view opens only when
  /// the hunt produced a report, and only after the reports have been fetched.
  /// </summary>
  public void OnFinishSearching(bool hasReport)
  {
    if (viewController.IsOpenedBoostView || viewController.IsOpenedSearchUnitView)
    {
      viewController.Close();
    }

    if (hasReport)
    {
      this.areaDungeonModel.GetAreaDungeonReports((reports) =>
      {
        OpenSearchResultView(reports);
      });
    }
  }
  #endregion // IDungeonQueueSynchronizeEvent

  /// <summary>
  /// The comparison with false uses the Unity object truth test, so a destroyed view counts as
  /// missing and is recreated. The steps are Initialize, a one-frame wait, then PrePareToOpen.
  /// Opening is left to the task's completion in OpenSearchPanel.
  /// </summary>
  private IEnumerator OpenStartToSearchView()
  {
    if (startToSearchView == false)
    {
      string prefabPath   = PrefabFolderPath + StartToSearchViewPrefabName;
      GameObject prefab   = Resources.Load(prefabPath) as GameObject;
      this.startToSearchView = NGUIUtility.PushFrontChildWidget<AreaDungeonStartToSearchView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
    }
    this.startToSearchView.Initialize(null, actionInterface, infoInterface);
    ChangeState(STATE_TYPE.CREATE_START_TO_SEARCH_WINDOW);
    yield return null; // Nullが抜けたらフレーム毎に実行
    this.startToSearchView.PrePareToOpen();
    ChangeState(STATE_TYPE.PREPARE_START_TO_SEARCH_WINDOW);
  }

  /// <summary>
  /// Closes without releasing, keeping the view for the next OpenSearchPanel.
  /// </summary>
  private IEnumerator InternalCloseStartToSearchView()
  {
    if (startToSearchView == null)
    {
      yield break;
    }
    this.startToSearchView.Close();

    ChangeState(STATE_TYPE.CLOSE_START_TO_SEARCH_WINDOW);
  }

  /// <summary>
  /// Same steps as OpenStartToSearchView, applied to the search result view.
  /// </summary>
  private IEnumerator OpenSearchResultView()
  {
    if (searchResultView == false)
    {
      string prefabPath   = PrefabFolderPath + SearchResultViewPrefabName;
      GameObject prefab   = Resources.Load(prefabPath) as GameObject;
      this.searchResultView = NGUIUtility.PushFrontChildWidget<AreaDungeonSearchResultView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), prefab);
    }
    this.searchResultView.Initialize(null, actionInterface, infoInterface);
    ChangeState(STATE_TYPE.CREATE_SEARCH_RESULT_WINDOW);
    yield return null; // Nullが抜けたらフレーム毎に実行
    this.searchResultView.PrePareToOpen();
    ChangeState(STATE_TYPE.PREPARE_SEARCH_RESULT_WINDOW);
  }

  /// <summary>
  /// Waits one frame after Close before releasing and clearing the field. The view is checked again
  /// after the wait because it may be gone by then.
  /// </summary>
  private IEnumerator InternalCloseSearchResultView()
  {
    if (searchResultView == false)
    {
      yield break;
    }
    this.searchResultView.Close();

    ChangeState(STATE_TYPE.CLOSE_SEARCH_RESULT_WINDOW);

    yield return null; // Nullが抜けたらフレーム毎に実行

    if (searchResultView)
    {
      this.searchResultView.Release();
      this.searchResultView = null;
    }

    ChangeState(STATE_TYPE.DESTROY_SEARCH_RESULT_WINDOW);
  }

  /// <summary>
  /// Enabled maps to ROUTE. Disabled and Locked both map to NORMAL, so locking the toggle also
  /// leaves route mode.
  /// </summary>
  private void ChangeMode(DungeonSideButtonsWidget.RouteSettingMode settingStatus)
  {
    AreaDungeonController.MODE_TYPE setting = settingStatus == DungeonSideButtonsWidget.RouteSettingMode.Enabled ? MODE_TYPE.ROUTE : MODE_TYPE.NORMAL;
    ChangeModeInternal(setting);

    this.RouteSettingModeChanged.TryInvoke(settingStatus);
  }

  /// <summary>
  /// Re-applies the mode even when it is unchanged, setting the state and the floor controller's
  /// selection input.
  /// </summary>
  private void ChangeModeInternal(MODE_TYPE mode)
  {
    CustomDebug.Log($"Call AreaDungeonController::ChangeMode nowModeType:{modeType} nextModeType:{mode}", "#00ff00");

    modeType = mode;

    switch (modeType)
    {
      case MODE_TYPE.NORMAL:
        ChangeState(STATE_TYPE.NORMAL_MODE);
        floorController.ChangeToPositionSelection();
        break;
      case MODE_TYPE.ROUTE:
        ChangeState(STATE_TYPE.ROUTE_MODE);
        floorController.ChangeToRouteSelection();
        break;
    }
  }
  /// <summary>
  /// Only records the step; CanOperate is its reader.
  /// </summary>
  private void ChangeState(STATE_TYPE stateType)
  {
    this.stateType = stateType;
  }

  /// <summary>
  /// 表示直前の処理
  /// ※Viewウィンドウが表示されきっていないとき、ボタンを押しても反映しない
  /// </summary>
  /// <param name="viewType">View type.</param>
  private IEnumerator PrePareToOpenProcess(AreaDungeonViewController.AreaDungeonViewType viewType, System.Action<bool> result = null)
  {
    // Waits at least two frames, then keeps waiting until the view controller reports the view
    // created or flags that it will not open. The result callback gets true when the view was
    // created, and the caller then opens it. False records FAILED_TO_OPEN_WINDOW, which allows
    // input again.
    viewController.CreateView(viewType);
    ChangeState(STATE_TYPE.CREATE_WINDOW);
    yield return null; // Nullが抜けたらフレーム毎に実行

    // The do-while guarantees one more frame before the first check.
    do
    {
      yield return null;
    } while (viewController.IsCreated == false && viewController.DoNotOpened == false);

    if (viewController.IsCreated)
    {
      viewController.PrePareToOpen();
      ChangeState(STATE_TYPE.PREPARE_WINDOW);

      result?.Invoke(true);
    }
    else
    {
      ChangeState(STATE_TYPE.FAILED_TO_OPEN_WINDOW);

      result?.Invoke(false);
    }
  }

  /// <summary>
  ///   <para>指定した形で全体画面</para>
  ///   <para>タップ判定ができる形にする</para>
  /// </summary>
  /// <param name="viewType">View type.</param>
  private Task OpenProcess(AreaDungeonViewController.AreaDungeonViewType viewType, System.Action onComplete)
  {
    // Wraps the coroutine in a task whose result is the success flag it reports. On true the view
    // is opened and SHOW_WINDOW recorded. onComplete runs either way.
    var task = new Task<bool>((System.Action<bool> success) =>
      {
        return PrePareToOpenProcess(viewType, success);
      })
      .OnComplete((t) =>
      {
        if (t.Result)
        {
          viewController.Open();
          ChangeState(STATE_TYPE.SHOW_WINDOW);
        }

        onComplete?.Invoke();
      });

    GameModel.Current.StartTask(task);

    // Recorded after the task starts. The task's own steps and completion change the state from
    // here on.
    ChangeState(STATE_TYPE.WAITING_TO_FINISH_CURRENT_TASK);
    return task;
  }

  /// <summary>
  ///  <para>指定した形で全体画面を閉じる</para>
  /// </summary>
  private Task CloseProcess(System.Action onComplete)
  {
    // Asks the view controller whether the open view may close. On true it closes it and records
    // CLOSE_WINDOW. On false it records FAILED_TO_OPEN_WINDOW, which also re-enables input.
    var task = new Task<bool>(
      (System.Action<bool> result) =>
      {
        return viewController.AskWhetherCanBeClosedProcess(AreaDungeonViewController.AreaDungeonViewType.None, result);
      })
      .OnComplete((t) =>
      {
        if (t.Result)
        {
          viewController.Close();
          ChangeState(STATE_TYPE.CLOSE_WINDOW);
        }
        else
        {
          ChangeState(STATE_TYPE.FAILED_TO_OPEN_WINDOW);
        }

        onComplete?.Invoke();
      });

    GameModel.Current.StartTask(task);

    ChangeState(STATE_TYPE.WAITING_TO_FINISH_CURRENT_TASK);
    return task;
  }

  /// <summary>
  /// When input is allowed, the open view is closed if it is the target view, and the target is
  /// opened in any other case. When input is blocked, the only action is closing a view that is
  /// already open.
  /// </summary>
  private void ExecuteToOpenOrToClose(bool sameTargetView, System.Action openProcess, System.Action closeProcess)
  {
    var isOpened = viewController.IsOpened;
    var isOperatable = CanOperate();

    string debugLog = $"canOperate:{isOperatable} sameTargetView:{sameTargetView} isOpenedView:{isOpened}";
    CustomDebug.Log(debugLog, "#00ff00");

    if (isOperatable && sameTargetView && isOpened)
    {
      closeProcess();
    }
    else if (isOperatable)
    {
      openProcess();
    }
    else if (!isOperatable)
    {
      // チュートリアル開始前から表示されていたら閉じる
      if (isOpened)
      {
        closeProcess();
      }
    }
  }

  /// <summary>
  /// Example: right after OpenProcess starts, the state is WAITING_TO_FINISH_CURRENT_TASK and taps
  /// are ignored. After SHOW_WINDOW or FAILED_TO_OPEN_WINDOW is recorded, taps work again.
  /// </summary>
  private bool CanOperate()
  {
    bool canOperate = true;
    switch (stateType)
    {
      case STATE_TYPE.CREATE_WINDOW:
      case STATE_TYPE.PREPARE_WINDOW:
      case STATE_TYPE.CREATE_START_TO_SEARCH_WINDOW:
      case STATE_TYPE.PREPARE_START_TO_SEARCH_WINDOW:
      case STATE_TYPE.CREATE_SEARCH_RESULT_WINDOW:
      case STATE_TYPE.PREPARE_SEARCH_RESULT_WINDOW:
      case STATE_TYPE.NONE:
      case STATE_TYPE.FINALIZE:
      case STATE_TYPE.WAITING_TO_FINISH_CURRENT_TASK:
      case STATE_TYPE.MAX:
        canOperate = false;
        break;
      default:
        canOperate = true;
        break;
    }
    return canOperate;
  } // CanOperate()

  /// <summary>
  /// True once the remaining time to endDate is zero or negative. Example: an end date one second
  /// after now leaves 00:00:01 and gives false.
  /// </summary>
  private bool IsFinishedCountDown(string endDate, DateTime nowDateTime)
  {
    var remainTime = Utility.GetRemainingTime(endDate, nowDateTime);
    var finishTime = new TimeSpan(0, 0, 0);
    return remainTime <= finishTime;
  }

  /// <summary>
  /// Runs the result-view coroutine as a task, then opens the view and records
  /// SHOW_SEARCH_RESULT_WINDOW.
  /// </summary>
  private void OpenSearchResultView(List<AreaDungeonReport> reportList)
  {
    var task = new Task(OpenSearchResultView())
      .OnComplete((t) =>
      {
        this.searchResultView.Open();
        ChangeState(STATE_TYPE.SHOW_SEARCH_RESULT_WINDOW);
      });
    GameModel.Current.StartTask(task);
  }

  /// <summary>
  /// Null when the floor has no area at that cell. StartToSearch relies on this to skip positions.
  /// </summary>
  private int? GetAreaId(int x, int y)
  {
    var info = this.floorModel.AreaOf(x, y);
    return info?.AreaId;
  }

  /// <summary>
  /// Searches only the enabled areas and returns null when none has the id.
  /// </summary>
  private Position GetPosition(int areaId)
  {
    DungeonArea area = this.floorModel.EnableAreas.FirstOrDefault(info => info.AreaId == areaId);
    Position pos = null;
    if (area != null)
    {
      pos = area.Position;
    }
    return pos;
  }

  #region Tutorial
  /// <summary>
  /// A missing key is first seeded with true, so the very first call for a button returns true.
  /// showTutorialView then stores false, and later calls return false.
  /// </summary>
  private bool IsFirstPush(string buttonName)
  {
    string key = GetPlayerPrefsKeyName(buttonName);
    if (!PlayerPrefs.HasKey(key))
    {
      PlayerPrefs.SetString(key, "true");
    }

    string result = PlayerPrefs.GetString(key);
    return result == "true";
  }

  /// <summary>
  /// Marks the button as seen even when no tutorial prefab is set. It also force-closes the search
  /// unit view if that view is open.
  /// </summary>
  private void showTutorialView(string buttonName)
  {
    if (areaDungeonTutorialPanelView != null)
    {
      tutorialView = NGUIUtility.PushFrontChildWidget<AreaDungeonTutorialPanelView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), areaDungeonTutorialPanelView.gameObject);
      tutorialView.SetData(buttonName);
    }

    PlayerPrefs.SetString(GetPlayerPrefsKeyName(buttonName), "false");
    if (viewController.IsOpenedSearchUnitView) viewController.ForceClose();
    return;
  }

  /// <summary>
  /// Each side-button name has its own PlayerPrefs key, so each button's tutorial shows once,
  /// independently of the others.
  /// </summary>
  private string GetPlayerPrefsKeyName(string buttonName)
  {
    switch (buttonName)
    {
      case "floor": return "IsFirstPushFloorButton";
      case "boost": return "IsFirstPushBoostButton";
      case "reward": return "IsFirstPushRewardButton";
      case "deck": return "IsFirstPushDeckButton";
      case "zoom": return "IsFirstPushZoomButton";
      case "search": return "IsFirstPushSearchButton";
      case "back": return "IsFirstPushBackButton";
      case "route": return "IsFirstPushRouteButton";
    }
    return null;
  }
  #endregion // Tutorial
  #region Hook

  /// <summary>
  /// When the web view closes with the value true or all, the report panel inside the result view
  /// is reopened, provided that view exists.
  /// </summary>
  private void OnMessageReceived(string hookMethodName, string value)
  {
    if (hookMethodName == "WebViewClose")
    {
      if (value.Equals("true") ||
          value.Equals("all"))
      {
        if (this.searchResultView)
        {
          this.searchResultView.OpenDungeonReportView();
        }
      }
    }
  }
  #endregion // Hook
  #region UI
  /// <summary>
  /// Runs as a coroutine on this behaviour, so it stops if this GameObject is deactivated or
  /// destroyed.
  /// </summary>
  public void LoadPlayerMarkerAnimation(NGUITextureAnimation component, Action onLoadFinish)
  {
    StartCoroutine(LoadPlayerMarkerAnimationCoroutine(component, onLoadFinish));
  }

  /// <summary>
  /// With no searching queue it returns before onLoadFinish, so the callback does not run in that
  /// case. The bundle is the default marker bundle when the queue names none, otherwise dungeon
  /// plus the queue's name in lower case; a name Knight01 gives dungeonknight01. The four frame
  /// textures load into slots 0 to 3, and onLoadFinish runs once the material manager's wait ends.
  /// </summary>
  private IEnumerator LoadPlayerMarkerAnimationCoroutine(NGUITextureAnimation marker, Action onLoadFinish)
  {
    QueueDungeon queue = ((IAreaDungeonInformation)this).GetSearchingQueue();
    if (queue == null)
    {
      CustomDebug.Log("QueueDungeon is Null!", "#00ff00");
      yield break;
    }

    string assetBundleName = string.Empty;
    if (string.IsNullOrEmpty(queue.AssetBundleName))
    {
      assetBundleName = "dungeoncharacteranimation000";
    }
    else
    {
      assetBundleName = string.Format("{0}{1}", "dungeon", queue.AssetBundleName).ToLower();
    }

    var mm = GameSystemManager.Instance.MaterialManager;
    mm.LoadMaterial(assetBundleName, txNameMarkerPlayer000, "Unlit/Transparent Colored", (material) =>
    {
      marker.SetMaterial(material, 0);
    });
    mm.LoadMaterial(assetBundleName, txNameMarkerPlayer001, "Unlit/Transparent Colored", (material) =>
    {
      marker.SetMaterial(material, 1);
    });
    mm.LoadMaterial(assetBundleName, txNameMarkerPlayer002, "Unlit/Transparent Colored", (material) =>
    {
      marker.SetMaterial(material, 2);
    });
    mm.LoadMaterial(assetBundleName, txNameMarkerPlayer003, "Unlit/Transparent Colored", (material) =>
    {
      marker.SetMaterial(material, 3);
    })
    ;
    yield return mm.WaitForMaterialCreation(this);

    onLoadFinish();
  }

  #endregion
}
