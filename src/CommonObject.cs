using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.UI.TSSNGUI;
using Solleren.TSS.Views;
using LitJson.Solleren;
using Solleren.IteratorTasks;
using EZGUI;
using Logging;
using UniRx;

/// <summary>
/// 基本動作を担うオブジェクト.
/// </summary>
public class CommonObject : EventDrivenBehavior, IUpdater, ICommonObject
{
    [SerializeField]
    Vector3 FooterPosition = new Vector3(0, -130, 150);

    [SerializeField]
    Camera FooterCamera = null;

    [SerializeField]
    GameObject FooterPrefab = null;

    /// <summary>コミュニティサイトのWebViewClosePanelのリソースパス.</summary>
    private const string WebViewClosePanelPrefabPath = "Common/Prefabs/WebViewClosePanel";
    
    /// <summary>
    /// コミュニティサイトのWebViewClosePanel.
    /// </summary>
    EZGUI.UIPanel webViewClosePanel;

    /// <summary>
    /// 課金促進ポップアップ.
    /// </summary>
    ShopNotEnoughCPPopupWindow shopNotEnoughCPPopupWindow;

    Footer footer;
    public event Action ChatOpened
    {
        add
        {
            if (footer == null)
                return;

            footer.ChatOpened += value;
        }
        remove
        {
            if (footer == null)
                return;

            footer.ChatOpened -= value;
        }
    }

    public event Action ChatClosed
    {
        add
        {
            if (footer == null)
                return;

            footer.ChatClosed += value;
        }
        remove
        {
            if (footer == null)
                return;

            footer.ChatClosed -= value;
        }
    }

    [SerializeField]
    GameObject debugDisplayPrefab = null;

    List<UpdateCondition> updates = new List<UpdateCondition>();

    IPurchaseAnywhereController _purchaseAnywhereController;
    
    /// <summary>
    /// 画面外から購入を取りさばく管理クラス.
    /// </summary>
    public IPurchaseAnywhereController PurchaseAnywhereController
    {
        get
        {
            if (_purchaseAnywhereController == null)
            {
                if (NGUIRoot.Instance.IsNGUIViewOpen)
                {
					_purchaseAnywhereController =
                    EZGUIOverlayCamera.InstantiateGetComponent<PurchaseAnywhereController>
                        ("PurchaseAnywhere/Prefabs/PurchaseAnywhereController", true);
                }
                else
                {
    				_purchaseAnywhereController =
                    Utility.InstantiateGetComponent<PurchaseAnywhereController>(null, "PurchaseAnywhere/Prefabs/PurchaseAnywhereController");
                }
            }

            return _purchaseAnywhereController;
        }
    }
    
    Solleren.TSS.Views.CoroutineTaskScheduler _scheduler;

    IDisposable IUpdater.RegisterIntervalUpdate(int interval, Action update)
    {
        return RegisiterIntervalUpdate(interval, update);
    }

    /// <summary>
    /// プロジェクト初期化時に呼び出されます.
    /// 初期化に必要な処理を一箇所に集約しています.
    /// 各オブジェクトでAwake時に呼び出されていた処理はこのメソッドで提供します.
    /// </summary>
    void Awake()
    {
        var logger = CommonErrorLogger.Create();

        var gaLogger = GoogleAnalyticsLogger.Create();

        var model = GameModel.Current;

        var log_subject =
            GetExceptionLogStream()
            .Take(1)
            .Publish()
            .RefCount();

        log_subject
            .Subscribe(log => logger.SendLog(log))
            .AddTo(this);

        log_subject
            .Subscribe(log => gaLogger.SendLog(log))
            .AddTo(this);

        var termDefinition = this.GetComponent<TermDefinition>();
        termDefinition.Initialize();

        var webhookCon = this.GetComponent<WebHookController>();
        webhookCon.Initialize();

        model.IsStorageCacheUsed = ! IsWeb;

        var initializer = (IGameModelInitializer)model;

        initializer.SetCommonObject(this);
        initializer.SetDialogManager(DialogManager.Instance);

        this.InitTask();
        initializer.SetUpdater(this);

        initializer.SetDataPath(Application.temporaryCachePath);
        
        if (! model.IsInitialized &&
            0 < mockInitializerClassNames.Count)
        {
            GameSystemManager.CreateInstance();
            GameSystemManager.Instance.Initialize(GameModel.Current);
            GameModel.Current.WebView = new WebViewModel(GameModel.Current);

            Load("AssetMockInitializer");
            foreach(var name in mockInitializerClassNames)
            {
                Load(name);
            }
        }
        
        // EditorTestUtilityを用いて擬似的にイベントロジックを作成した状態でスプラッシュからゲーム開始した場合にデバッグ表示を出力できるように変更
        if (Debug.isDebugBuild && debugDisplayPrefab != null)
        {
            var debugObj = (GameObject)Instantiate(debugDisplayPrefab);
            SetDebugObjectPosition(debugObj);
        }

        var hook = GameModel.Current.HookController;
        hook.MessageReceived += HookReceived;

        this.AddDisposable(hook, x => { x.MessageReceived -= HookReceived; });

        CreateFooter();
        
        model.IsInitialized = true;
    }

    private IObservable<string> GetExceptionLogStream()
    {
        return Observable
            .FromEvent<Application.LogCallback, Tuple<string, string, LogType>>(
            x => (log, stack, type) => x(Tuple.Create(log, stack, type)),
            x => Application.logMessageReceived += x,
            x => Application.logMessageReceived -= x)
            .Where(t => t.Item3 == LogType.Exception)
            .Select(t => t.Item1 + "\n\n" + t.Item2);
    }

    private List<string> JsonToStringList(JsonData json)
    {
        List<string> list = new List<string>();
        for (int i = 0; i < json.Count; i++)
        {
            list.Add((string)json[i]);
        }
        return list;
    }

    private void HookReceived(string _HookMethodName, string _value)
    {
        switch(_HookMethodName)
        {
            case "AndroidPurchaseSignData":
                {
                    if (GameModel.Current.LoginInfo.IsLogin)
                    {
                        try
                        {
                            // ハッキングを防ぐため、ネイティブコードからの戻り値として改竄できない形式で受け取ることを前提として、ここで初めてJsonに変換する
                            var json = JsonMapper.ToObject(_value);
                            List<string> data = JsonToStringList(json["data"]);
                            List<string> sign = JsonToStringList(json["signatures"]);
                            if (data.Count != 0 && data.Count == sign.Count)
                            {
                                GameModel.Current.CpCharger.ChargeCpForGooglePlay(data,sign);
                            }
                            else
                            {
                                GameModel.Current.IndicatorController.EndIndicator();
                            }
                        }
                        catch
                        {
                            GameModel.Current.IndicatorController.EndIndicator();
                        }
                    }
                }
                break;
            case "AndroidItemAlreadyOwned":
                {
                    GameModel.Current.ShowOkDialog(TermDefinition.Instance.MoveConfirmPayment);
                }
                break;
            case "AndroidDialogCallBack":
                {
                    if (GameModel.Current.LoginInfo.IsLogin == true && _value == "yes")
                    {
                        GameModel.Current.SceneChanger.Clear();
                        GameModel.Current.SceneChanger.Change("Title");
                    }
                }
                break;
            case "WebViewLoadError":
                {
                #if UNITY_ANDROID
                    if (webViewClosePanel != null)
                        webViewClosePanel.GetComponent<WebViewClosePanel>().LockPanel();
                #endif
                }
                break;
        }
    }
    
    private void SetDebugObjectPosition(GameObject debugObj)
    {
        GameObject ngui = null;
        ngui = GameObject.Find("GUICamera");
        if (ngui == null)
            ngui = GameObject.Find("MainCamera");

        if (ngui != null)
        {
            debugObj.gameObject.layer = LayerMask.NameToLayer("GUI");
            Vector3 pos = ngui.transform.position;
            debugObj.transform.position = new Vector3(pos.x, pos.y, pos.z + 2);
        }
    }

    void CreateFooter()
    {
        if (FooterPrefab != null)
        {
            GameObject fooObj;
            if (FooterCamera != null)
            {
                fooObj = Instantiate(FooterPrefab);
                fooObj.transform.parent = FooterCamera.transform;
                fooObj.transform.localPosition = FooterPosition;
            }
            else
            {
                fooObj = Instantiate(FooterPrefab, FooterPosition, Quaternion.identity) as GameObject;
            }
            
            footer = fooObj.GetComponent<Footer>();
        }
    }
    
    void Start()
    {
        ((IGameModelInitializer)GameModel.Current).SetCommonObject(this);
        ((IGameModelInitializer)GameModel.Current).SetDialogManager(DialogManager.Instance);

        if (GameModel.Current.User != null && GameModel.Current.LoginInfo.IsLogin)
            GameModel.Current.User.UpdateTutorialCompleted();
    }

    void OnDisable()
    {
        ((IGameModelInitializer)GameModel.Current).SetCommonObject(null);
        ((IGameModelInitializer)GameModel.Current).SetTaskScheduler(null);
        ((IGameModelInitializer)GameModel.Current).SetDialogManager(null);

        DialogManager.ClearInstance();
    }

    void Update()
    {
        UpdaterUpdate();
        DialogManager.Instance.UpdateDialog();

        CheckEscapeGame();
        UpdateTask();
    }

    void CheckEscapeGame()
    {
        //エスケープキー入力チェック
        if (Application.platform == RuntimePlatform.Android &&
            Input.GetKeyUp(KeyCode.Escape) &&
            !GameModel.Current.SceneChanger.IsFadeOut)
        {
            // チュートリアル中はゲームエスケープ出来なくする
            if (GameModel.Current.LoginInfo.IsLogin &&
                GameModel.Current.User != null &&
                GameModel.Current.User.IsTutorial)
                return;

            if (Application.loadedLevelName == "Title")
            {
                // タイトル画面ではゲームを終了する
                GameModel.Current.WebViewController.ShowGameExitDialog(
                    TermDefinition.Instance.GameEscapeDialogTitle,
                    TermDefinition.Instance.GameEscapeDialogMessage,
                    TermDefinition.Instance.Accept,
                    TermDefinition.Instance.Decline);
            }
            else
            {
                if (IsChatOpen)
                {
                    // チャットウィンドウが開いた状態の場合は閉じる
                    footer.CloseChat();
                    return;
                }

                // WebView開いた状態の場合はWebView内のブラウザをGoBackする
                if (GameModel.Current.WebViewController.IsOpenWebPage)
                {
                    if (GameModel.Current.WebViewController.WebViewGoBack())
                        return;
                }
                else if (!GameModel.Current.LoginInfo.IsLogin)
                {
                    if (Application.loadedLevelName != "Option" &&
                        Application.loadedLevelName != "WorldSelection")
                        return;
                }

                // Esc可能で且つ、バックが実行出来る場合はバック動作をする
                if (!GameModel.Current.OnEscaped() && !GameModel.Current.SceneChanger.Back())
                {
                    // Esc可能で且つ、バック動作できない場合はタイトルに戻る
                    GameModel.Current.WebViewController.ShowReturnTitleDialog(
                        TermDefinition.Instance.ConfirmationDialogTitle,
                        TermDefinition.Instance.ReturnTitleDialogMessage,
                        TermDefinition.Instance.Accept,
                        TermDefinition.Instance.Decline);
                }
            }
        }
    }

    private static bool IsWeb
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsWebPlayer:
                case RuntimePlatform.OSXWebPlayer:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// WebViewClosePanel付きでWebViewを開く.
    /// </summary>
    /// <param name="url">URL.</param>
    /// <param name="closeCallBack">通常は、WebView closePanel で DestroyOnHide = true で実装.</param>
    public void OpenWithWebViewClosePanel(string url, Action closeCallBack)
    {
        WebViewClosePanelInitialize(closeCallBack, true);

        GameModel.Current.WebViewController.Close();
        webViewClosePanel.BringIn();
        GameModel.Current.WebViewController.Open(url);
    }
    
    void WebViewClosePanelInitialize(Action closeCallBack, bool enablesCloseButton)
    {
        if (webViewClosePanel != null)
            Utility.SafeDelete(webViewClosePanel.gameObject);

        var source = Resources.Load(WebViewClosePanelPrefabPath) as GameObject;

        // EZGUIとNGUIの描画を分けている
        webViewClosePanel = NGUIRoot.Instance.IsNGUIViewOpen ?
            EZGUIOverlayCamera.InstantiateGetComponent<EZGUI.UIPanel>(source, true) :
            Utility.InstantiateGetComponent<EZGUI.UIPanel>(null, source);

        var closePanel = webViewClosePanel.gameObject.GetComponent<WebViewClosePanel>();
        closePanel.SetCloseButtonActive(enablesCloseButton);
        closePanel.SetCloseCallback(closeCallBack);

        if (!enablesCloseButton)
            SetOnWebViewColliderCloseAction();
    }

    /// <summary>
    /// SetCloseButton状態のWebView表示時にWebViewをCloseした際のWebViewClosePanelに対しての処理を定義する.
    /// </summary>
    void SetOnWebViewColliderCloseAction()
    {
        GameModel.Current.WebViewController.Closed += OnWebViewColliderClose;
    }

    /// <summary>
    /// SetCloseButton状態のWebView表示時にWebViewをCloseした際のWebViewClosePanelに対しての処理.
    /// </summary>
    void OnWebViewColliderClose()
    {
        Utility.SetActive(webViewClosePanel.gameObject, false);

        GameModel.Current.WebViewController.Closed -= OnWebViewColliderClose;
    }
    
    
    /// <summary>
    /// 購入促進ポップアップを表示；Descriptionなし.
    /// </summary>
    /// <param name="chargeItemId">充填アイテムID.</param>
    /// <param name="price">支払価格(Cp).</param>
    /// <param name="changesScene">充填画面への遷移をするか否か.</param>
    /// <param name="showOfferButton">オファーボタンを表示するか否か.</param>
    public void OpenShopNotEnoughCPPopupWindow(int chargeItemId, int price, bool changesScene, bool showOfferButton)
    {
        OpenShopNotEnoughCPPopupWindow(chargeItemId, price, changesScene, showOfferButton, null);
    }
    
    /// <summary>
    /// 購入促進ポップアップを表示；Descriptionあり.
    /// </summary>
    /// <param name="chargeItemId">充填アイテムID.</param>
    /// <param name="price">支払価格(Cp).</param>
    /// <param name="changesScene">充填画面への遷移をするか否か.</param>
    /// <param name="showOfferButton">オファーボタンを表示するか否か.</param>
    public void OpenShopNotEnoughCPPopupWindow(int chargeItemId, int price, bool changesScene, bool showOfferButton, Action closeAction, string confirmMessage = null)
    {
        if(shopNotEnoughCPPopupWindow == null)
        {
            var source = Resources.Load("Common/Prefabs/ShopNotEnoughCPPopupWindow") as GameObject;

            shopNotEnoughCPPopupWindow = NGUIRoot.Instance.IsNGUIViewOpen ?
                    EZGUIOverlayCamera.InstantiateGetComponent<ShopNotEnoughCPPopupWindow>(source, true) :
                    Utility.InstantiateGetComponent<ShopNotEnoughCPPopupWindow>(null, source);
        }
        shopNotEnoughCPPopupWindow.Show(chargeItemId, price, changesScene, showOfferButton, closeAction, confirmMessage);
    }

    /// <summary>
    /// チャットを開いているかどうか.
    /// </summary>
    public bool IsChatOpen
    {
        get
        {
            return footer != null && footer.IsChatOpen;
        }
    }

    /// <summary>
    /// チャットを開く
    /// </summary>
    /// <param name="active">チャットを開くかのフラグ.</param>
    public void OpenChat(bool active)
    {
        if(active)
            footer.OpenChat();
        else
            footer.CloseChat();
    }

    /// <summary>
    /// ファード無でのチャットを閉じる
    /// </summary>
    public void CloseChatImmediately()
    {
        if (footer != null)
            footer.CloseChatImmediately();
    }
    
    /// <summary>
    /// 連合チャットを開く
    /// </summary>
    /// <param name="identifierID">連合ID</param>
    public void OpenFriendlyAllianceChat(int identifierID)
    {
        footer.OpenFriendlyAllianceChat(identifierID);
    }
    
    /// <summary>
    /// チャットアイコンのボタンを有効にするかどうか
    /// </summary>
    public void EnableChatButton(bool enable)
    {
        if (footer != null)
            footer.EnableChatButton(enable);
    }

    private void InitTask()
    {
        _scheduler = new CoroutineTaskScheduler(StartCoroutine);
        
        ((IGameModelInitializer)GameModel.Current).SetTaskScheduler(_scheduler);
    }

    private void UpdateTask()
    {
        _scheduler.CheckShutdownTimeout();
    }

    private void UpdaterUpdate()
    {
        foreach (var u in updates)
        {
            if (u.Interval <= u.Current)
            {
                u.Current = 0;
                u.Update();
            }
            u.Current++;
        }
    }

    private IDisposable RegisiterIntervalUpdate(int interval, Action update)
    {
        var cond = new UpdateCondition { Interval = interval, Update = update };
        updates.Add(cond);

        return new  ActionDisposer(() => updates.Remove(cond));
    }

    class UpdateCondition
    {
        public int Interval;
        public int Current;
        public System.Action Update;
    }

    // テストデータを作成コンポーネント作成.
    static readonly Dictionary<string, Func<IMockInitializer>> MockInitializers =
        new Dictionary<string, Func<IMockInitializer>>()
        {
            { "MapMockInitializer"          , () => new MapMockInitializer()},
            { "WarMapMockInitializer"       , () => new WarMapMockInitializer()},
            { "CityMockInitializer"         , () => new CityMockInitializer()},
            { "CardMockInitializer"         , () => new CardMockInitializer()},
            { "WorldSelectionMockInitializer", () => new WorldSelectionMockInitializer()},
            { "DungeonMockInitializer"      , () => new DungeonMockInitializer()},
            { "DuelMockInitializer"         , () => new DuelMockInitializer()},
            { "AssetMockInitializer"        , () => new AssetMockInitializer()},
            { "ChargeCPMockInitializer"     , () => new ChargeCPMockInitializer()},
            { "NoticeUpdateMockInitializer" , () => new NoticeUpdateMockInitializer()},
            { "ShopMockInitializer"         , () => new ShopMockInitializer()},
            { "TakeOverMockInitializer"     , () => new TakeOverMockInitializer()},
            { "TitleMockInitializer"        , () => new TitleMockInitializer()},
            { "OfferMockInitializer"        , () => new OfferMockInitializer()},
            { "MedalPrizeMockInitializer"   , () => new MedalPrizeMockInitializer()},
            { "WarMockInitializer"          , () => new WarMockInitializer()},
            { "LotMockInitializer"          , () => new LotMockInitializer()},
            { "PresentBoxMockInitializer"   , () => new PresentBoxMockInitializer()},
            { "ReportMockInitializer"       , () => new ReportMockInitializer()},
            { "TowerReportMockInitializer"  , () => new TowerReportMockInitializer()},
            { "StrifeMockInitializer"       , () => new StrifeMockInitializer()},
            // 陥落情報閲覧処理
            { "BaseCaptureMockInitializer"  , () => new BaseCaptureMockInitializer()},
            // 追加フレームワーク
            { "PushNotificationSettingMockInitializer", () => new PushNotificationSettingMockInitializer()},
            { "ChatMockInitializer"         , () => new ChatMockInitializer()},
            { "PurchaseAnywhereMockInitializer", () => new PurchaseAnywhereMockInitializer()},
            { "ClientProfileMockInitializer", () => new ClientProfileMockInitializer()},
            { "PossessionItemMockInitializer", () => new PossessionItemMockInitializer()},
            // FieldPosition
            { "AssistMockInitializer" , () => new AssistMockInitializer()},
            // エリアダンジョン
            { "AreaDungeonMockInitializer" , () => new AreaDungeonMockInitializer()},
            // 報酬内容確認機能
            { "RewardSettingsMockInitializer" , () => new RewardSettingsMockInitializer()},
            // 城守山警備戦
            { "WarScoreMockInitializer" , () => new WarScoreMockInitializer()},
            // TOPページスキップ
            { "RecommendedAllianceProfileMockInitializer" , () => new RecommendedAllianceProfileMockInitializer()},
            // ログインボーナス機能
            { "LoginBonusMockInitializer" , () => new LoginBonusMockInitializer()},
            // PanelQuest機能
            { "PanelQuestMockInitializer" , () => new PanelQuestMockInitializer()},
            { "DungeonAllianceInfoMockInitializer" , () => new DungeonAllianceInfoMockInitializer()},
            { "TowerMockInitializer" , () => new TowerMockInitializer()},
        };

    [SerializeField]
    List<string> mockInitializerClassNames;

    void Load(string name)
    {
        Func<IMockInitializer> init;
        if (MockInitializers.TryGetValue(name, out init))
        {
            if (init != null)
            {
                var o = init();
                MockInitializers.Remove(name);

                o.InitializeMock();
            }
        }
    }

    /// <summary>アプリ終了時に呼ばれます</summary>
    void OnApplicationQuit()
    {
        GameModel.Current.KpiDriver.StopSession();
    }

    /// <summary>アプリのサスペンド状態から復帰した時に1回呼ばれます<br>
    /// pause=true, pause=false の順番に呼ばれる事を前提とする</summary>	
    void OnApplicationPause(bool pause)
    {
        CustomDebug.Log("OnApplicationPause:" + pause);

        if (pause)
        {
            // Pause処理
            GameModel.Current.SuspendTasks();
            SoundController.SuspendGameBgm();

            GameModel.Current.WebViewController.IsPrevActive =
             GameModel.Current.WebViewController.IsActive;
            GameModel.Current.WebViewController.SetWebViewActive(false);
            GameModel.Current.IsAppActive = false;
            // Push通知情報のクリアーと必要ならユーザに表示を行う
            GameModel.Current.PushNotification.Clear();

            // KPI集計処理の終了
            GameModel.Current.KpiDriver.StopSession();
        }
        else
        {
            // UnPause処理
            SoundController.ResumeGameBgm();

            // KPI集計処理の開始
            GameModel.Current.KpiDriver.StartSession();

            var prevActive = GameModel.Current.WebViewController.IsPrevActive;
            GameModel.Current.WebViewController.SetWebViewActive(true);
            GameModel.Current.WebViewController.SetWebViewActive(prevActive);
            GameModel.Current.ResumeTasks();

            #region マルチワールド用の処理
            int WorldId = 0;
            string SceneName = string.Empty;
            bool isPushNotification  = false;
            #endregion

            GameModel.Current.PushNotification.Clear();

            CustomDebug.Log("_IsLogin():" + _IsLogin());

            if (_IsLogin())
            {
                CustomDebug.Log("isPushNotification:" + isPushNotification);

                if (isPushNotification)
                {
                    // Pushをクリックして起動した場合はそのWorldに自動で切り替える
                    OnPushNotificationResume(WorldId, SceneName);
                }
                else
                {
                    GameModel.Current.User.IsKeyQuestBalloonShowed = false;
                    // UserDataを更新する
                    var task = GameModel.Current.Synchronize();

                    if (GameModel.Current.GetCurrentSceneName() == "Map")
                    {
                        // マップ画面も再取得する
                        task.OnComplete(t =>
                        {
                            if (t.Error == null)
                            {
                                GameModel.Current.WorldMap.GetMap(false);
                            }
                        });
                    }

                    GameModel.Current.StartTask(task);
                }
            }

            GameModel.Current.IsAppActive = true;
        }
    }

    private bool _IsLogin()
    {
        return
          GameModel.Current.LoginInfo.IsLogin &&
          GameModel.Current.Scheduler != null &&
          !GameModel.Current.Scheduler.IsShuttingDown &&
          !GameModel.Current.Scheduler.IsSuspend;

    }

    private void OnPushNotificationResume(int worldId , string sceneName)
    {
        if (worldId  == 0)
        {
            // 指定なしの場合は通知を無視
            return;
        }
        if (worldId != GameModel.Current.World.WorldId)
        {
            // 別ワールドの場合は切り替えを行う
            GameModel.Current.IndicatorController.BeginIndicator();
            if (GameModel.Current.GameWorlds == null)
                return;
            
            GameWorld world = GameModel.Current.GameWorlds.Find(x => x.WorldId == worldId);
            if (world != null)
            {
                GameModel.Current.SwitchWorld(world).OnComplete(t =>
			    {
				    if (t.Error == null)
				    {
                    	GameModel.Current.SceneChanger.Change(sceneName);
                	}
					else
					{
						GameModel.Current.SceneChanger.Change("Title");
					}
                });
            }
            else
            {
                GameModel.Current.SceneChanger.Change("Title");
            }
        }
        else
        {
			GameModel.Current.SceneChanger.Change(sceneName);
		}
    }
}
