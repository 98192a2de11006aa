/*
 * Drives the tower scene. It loads tower info and then the tower masters, builds the floor list
 * view, and answers the ITowerViewEvent calls from its child views. Those calls open floors and
 * the unit formation view, play battle reports, recover stamina and show reward details. Each
 * request is wrapped in BeginIndicator/EndIndicator. The scene reports itself ready once the list
 * has loaded, or, when returning from formation, once the unit view has loaded. The web view
 * controller calls back into PlayBattleReport and ActivateTowerListView through events wired in
 * Initialize.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class TowerController : GameEventDrivenBehavior, ITowerViewEvent
{
    [SerializeField] private TowerWebViewController towerWebViewController;
    [SerializeField] private BattlePlaybackView battlePlaybackView;

    [SerializeField] private Prefab towerListView;
    [SerializeField] private GameObject towerRewardListView;

    private TowerRewardListView rewardView;
    private TowerUnitView towerUnitView;
    private TowerListView towerView;
    private Dictionary<int, int> lastChallengFloorIdDict;
    /// <summary>
    /// Set true by OnShowTowerReport until its 3000 ms delay ends; while true,
    /// OnShowTowerFloorListView and OnShowTowerUnitView return at once.
    /// </summary>
    bool isWebViewOpening = false;
    /// <summary>
    /// Records whether the floor last opened in OnShowTowerUnitView had a UserTroop; while true,
    /// the next opening invalidates the card cache again.
    /// </summary>
    bool isTroopLastTime = false;

    public bool IsReportVisible { get; set; }

    private TowerModel towerModel;
    private TowerCardModel towerCardModel;
    public TowerModel Model { get { return towerModel; } }
    public TowerCardModel CardModel { get { return towerCardModel; } }

    private const float FloorListViewY = 520f;

    /// <summary>
    /// Model and CardModel read these fields, so both are null before this runs and again after
    /// UnsubscribeModel.
    /// </summary>
    protected override void SubscribeModel(GameModel.ChildModels model)
    {
        towerModel = model.Tower;
        towerCardModel = model.TowerCard;
    }
    
    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
        towerModel = null;
        towerCardModel = null;
    }
    
    // Use this for initialization
    void Start ()
	{
        var game = GameModel.Current;
        game.SceneChanger.AdjustScreen();
        // Runs before Initialize, which reads Model right away.
        SetGame(game);

        Initialize();
    }
    
    private void Initialize()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        // Tower masters are awaited only after the tower info succeeds; if the info call fails,
        // the indicator is ended and the scene reports ready at once.
        Model.GetTowerInfoAsync().OnComplete(delegate(Task<GetTowerInfoResponse> t) { if (t.HasError) { GameModel.Current.IndicatorController.EndIndicator(); GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady(); return; } GameModel.Current.Master.AwaitTowerMasters().OnComplete(delegate (Task x)
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (x.HasError) return;

            // The list view is built only after both the tower info and the masters have loaded,
            // since RefreshView needs the master list.
            towerView = NGUIRoot.InstantiateGetComponent<TowerListView>(towerListView.gameObject);
            towerView.Initialize(this, Model);

            var towerMaster = GameModel.Current.Master.GetTowerMaster();
            towerView.RefreshView(towerMaster);

            // The flag is still true while OnShowTowerFloorListView reads it and is cleared only
            // after both views are opened; in this path the scene ready notice comes from
            // OnShowTowerUnitView's completion instead of the else branch.
            if (towerModel.IsTowerUnitView)
            {
                // タワー挑戦編成画面から戻ってきた時は、直接編成画面に遷移する
                var towerMasters = GameModel.Current.Master.GetTowerMaster();
                var towerModel_ = towerMasters.Find(y => y.TowerId == towerModel.SelectedTowerId);
                OnShowTowerFloorListView(towerModel_);
                OnShowTowerUnitView(towerModel.SelectedFloorId);

                towerModel.IsTowerUnitView = false;
            }
            else
            {
                GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
            }
        });});
        
        // Both chat handlers are removed again through AddDisposable, so they do not stay attached
        // to the shared GameModel.
        GameModel.Current.ChatOpened += OnChatOpen;
        GameModel.Current.ChatClosed += OnChatClose;
        AddDisposable(delegate()
        {
            GameModel.Current.ChatOpened -= OnChatOpen;
            GameModel.Current.ChatClosed -= OnChatClose;
        });

        // Report playback and list visibility can also be triggered from the web view, reusing the
        // same handlers as the in-scene buttons.
        towerWebViewController.PlayTowerBattle += PlayBattleReport;
        towerWebViewController.ActivateTowerListView += ActivateTowerListView;
    }

    public void OnChatOpen()
    {
        // Needs towerView to exist, which holds only after the masters have loaded; OnChatClose
        // shows both views again.
        towerView.gameObject.SetActive(false);
        if (towerUnitView != null)
        {
            towerUnitView.gameObject.SetActive(false);
        }

        towerWebViewController.OnChatOpen();
    }

    public void OnChatClose()
    {
        towerView.gameObject.SetActive(true);

        if (towerUnitView != null)
        {
            towerUnitView.gameObject.SetActive(true);
        }

        towerWebViewController.OnChatClose();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.IsReportVisible = false;
    }
    
    /// <summary>タワー階層情報の表示</summary>
    public void OnShowTowerFloorListView(TowerMaster data)
    {
        if (isWebViewOpening)
        {
            return;
        }
        
        GameModel.Current.IndicatorController.BeginIndicator();
        
        // 上部の階層一覧を展開する
        var spring = TweenPosition.Begin(towerView.FloorListView.gameObject, 0.25f, new Vector3(0, 0, 0));
        spring.method = UITweener.Method.EaseOut;

        // The indicator begun above stays on until the 0.25 second slide to the origin finishes.
        spring.SetOnFinished(() => { GameModel.Current.IndicatorController.EndIndicator(); });
        
        // The cleared level of this tower is passed to the floor list together with the
        // return-from-formation flag.
        var towerFloorClearedLevel = Model.GetTowerClearedLevel(data.TowerId);
        towerView.FloorListView.RefreshView(data, towerFloorClearedLevel, towerModel.IsTowerUnitView);
    }

    public void OnShowTowerListView()
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        
        // 上部の階層一覧を収束
        var spring = TweenPosition.Begin(towerView.FloorListView.gameObject, 0.25f, new Vector3(0, 500f, 0));
        spring.method = UITweener.Method.EaseIn;

        spring.SetOnFinished(() => { GameModel.Current.IndicatorController.EndIndicator(); });
    }

    public void OnShowTowerUnitView(int floorId)
    {
        // The indicator starts after the isWebViewOpening check, so an early return does not
        // start it.
        if (isWebViewOpening)
        {
            return;
        }
        
        GameModel.Current.IndicatorController.BeginIndicator();
        
        // -1 stands for no previous tower when CardModel.FloorId is null.
        var beforeTowerId = -1;
        var currentTowerId = -1;
        TowerMaster beforeTowerMaster = null;
        if (CardModel.FloorId != null)
        {
            // タワー挑戦編成画面から戻ってきた時はスルー
            beforeTowerId = GameModel.Current.Master.GetTowerMasterFromFloorId((int)CardModel.FloorId).TowerId;
        }

        if (beforeTowerMaster == null)
        {
            beforeTowerMaster = GameModel.Current.Master.GetTowerMasterFromFloorId(floorId);
        };
        
        // beforeTowerMaster is looked up from the new floorId, so currentTowerId is the tower of
        // the floor being opened.
        currentTowerId = beforeTowerMaster.TowerId;
        
        // FloorId is overwritten only after the previous tower was read from it, so the check
        // below compares the old tower with the new one.
        CardModel.FloorId = floorId;
        var floor = GameModel.Current.Master.GetTowerFloorMasterFromFloorId(floorId);

        // 前回のタワーと別のタワーを選択した場合は、カードキャッシュを削除し、カード取得を行う
        // もしくは、挑戦後直接戻ってきた場合も
        // イベントカードのタワーを戻ったとき
        if (beforeTowerId != currentTowerId || CardModel.Cards.UpdateTime < GameModel.Current.Card.Cards.UpdateTime || isTroopLastTime == true|| floor.UserTroop != null)
        {
            CardModel.Cards.Invalidate();
        }
        // Example: opening a floor with a troop invalidates the cache and sets this true, so
        // opening an ordinary floor next invalidates once more and then sets it false.
        isTroopLastTime = floor.UserTroop != null ? true : false;
        
        // LoadIfInvalid reloads only after an invalidation, so reopening a floor of the same tower
        // with no newer card data reuses the cached cards.
        var task = new Task(CardModel.Cards.LoadIfInvalid());
        var task3 = task.OnComplete(delegate(Task t)
        {
            GameModel.Current.IndicatorController.EndIndicator();
            if (t.HasError) return;
            GameModel.Current.IndicatorController.BeginIndicator();
            // The unit view is created once and kept; after OnBattlePlayBackEnd destroys it,
            // Unity's null check is true again and the next call rebuilds it with the current
            // tower and floor.
            if (towerUnitView == null)
            {
                var obj = Resources.Load("Tower/Prefabs/TowerUnitView") as GameObject;
                towerUnitView = EZGUIOverlayCamera.InstantiateGetComponent<TowerUnitView>(obj);
                towerUnitView.Initialize(this, Model, beforeTowerMaster, floor);
            }
            GameModel.Current.IndicatorController.EndIndicator();

            GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        });
        GameModel.Current.StartTask(task3);
    }
    
    /// <summary>
    /// タワーの戦闘ログ一覧を開く
    /// </summary>
    public void OnShowTowerReport()
    {
        isWebViewOpening = true;
        // 3秒ディレイ
        Observable.Return(UniRx.Unit.Default)
            .Delay(TimeSpan.FromMilliseconds(3000))
            .Subscribe(_ =>
            {
                isWebViewOpening = false;
            });
        // The web view opens at once; the flag only throttles floor and unit view requests during
        // the delay.
        towerWebViewController.OpenWebViewOfTowerReportList();
    }

    /// <summary>
    /// 鍵購入ボタンをタップした
    /// </summary>
    public void OnKeyButton(bool useCp)
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        Model.RecoveryTowerStaminaAsync(useCp).OnComplete(delegate(Task<RecoveryTowerStaminaResponse> x)
        {
            GameModel.Current.IndicatorController.EndIndicator();
            
            if (x.HasError)
            {
                return;
            }
            // The returned stamina becomes the new starting value and the recovery time is
            // cleared, then the user's coupon and point balances are replaced with the returned
            // ones.
            Model.StartRecoveredStamina = x.Result.Stamina;
            Model.StartRecoveredTime = null;
            
            var userModel = GameModel.Current.Models.User;
            
            userModel.UserCoupon = x.Result.UserCoupon;
            userModel.UserPoint = x.Result.UserPoint;
        });
    }

    /// <summary>
    /// 階層に挑戦する
    /// </summary>
    /// <param name="floorId">挑戦する階層ID</param>
    public void OnChallengeFloor(int floorId)
    {
        GameModel.Current.IndicatorController.BeginIndicator();

        // The floor is recorded before the request, so it is set even when the challenge fails.
        Model.SetLastChallengeFloorId(floorId);

        // 再生表示
        Model.ChallengeTowerAsync(floorId, Model.Stamina).OnComplete(
            delegate(Task<ChallengeTowerResponse> x)
            {
                GameModel.Current.IndicatorController.EndIndicator();

                if (x.HasError)
                {
                    return;
                }

                // A successful challenge plays its report the same way as a report chosen in the
                // web view.
                PlayBattleReport(x.Result.ReportId, x.Result.RetMode);
            }
        );
    }

    private void PlayBattleReport(int reportId, string retMode)
    {
        GameModel.Current.IndicatorController.BeginIndicator();
        var battleReportTask = GameModel.Current.TowerBattleReport.GetTowerBattleReport(reportId);
        battleReportTask.OnComplete(delegate(Task<GetTowerBattleReportResponse> t)
        {   
            GameModel.Current.IndicatorController.EndIndicator();
            
            // Only a report fetched without error hides the list, closes the general web view and
            // starts playback; on error the indicator just ends.
            if (t.Error == null)
            {
                ActivateTowerListView(false);
                GameModel.Current.WebViewController.Close();

                battlePlaybackView.PlayReport(
                    t.Result,
                    () =>
                    {
                        // After playback the report's detail page opens, then the unit view is
                        // removed and the lists are refreshed.
                        towerWebViewController.OpenWebViewOfTowerReportDetail(reportId,retMode);
                        OnBattlePlayBackEnd();
                    });
            }
        });
    }

    private void OnBattlePlayBackEnd()
    {
        if (towerUnitView == null)
        {
            CustomDebug.Log("towerUnitViewがnullです");
        }
        else
        {
            UnityEngine.Object.Destroy(towerUnitView.gameObject);
        }

        // Refetches tower info, then refreshes the tower list and the floor list, passing null as
        // the tower and false as the return-from-formation flag.
        if (towerView.FloorListView == null)
        {
            CustomDebug.Log("towerView.FloorListViewがnullです");
        }
        else
        {
            // 階層一覧にも更新をかける
            Model.GetTowerInfoAsync().OnComplete(delegate(Task<GetTowerInfoResponse> x)
            {
                if (x.HasError) return;
            
                towerView.RefreshView(GameModel.Current.Master.GetTowerMaster());
                towerView.FloorListView.RefreshView(null, Model.GetTowerClearedLevel(Model.SelectedTowerId), false);
            });
        }
    }

    /// <summary>
    /// 報酬一覧表示
    /// </summary>
    public void OnRewardDetail(TowerFloorMaster data)
    {
        // At most one reward view exists at a time; a call while one is open, or with null data,
        // does nothing.
        if (rewardView == null && data != null)
        {
            rewardView = NGUIRoot.InstantiateGetComponent<TowerRewardListView>(towerRewardListView);
            rewardView.Open(this, data.FloorName , data.TowerReward);
        }
    }

    public void OnRewardDetailClose()
    {
        if (rewardView != null)
        {
            Destroy(rewardView.gameObject);
        }
        // Rebuilds the tower view's draw calls right away once the overlay is gone.
        NGUITools.ImmediatelyCreateDrawCalls(towerView.gameObject);
    }

    /// <summary>
    /// 階層一覧の表示状態を切り替える
    /// </summary>
    private void ActivateTowerListView(bool isActive)
    {
        towerView.gameObject.SetActive(isActive);
    }

    public bool IsWebViewOpening()
    {
        return isWebViewOpening;
    }
}
