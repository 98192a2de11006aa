using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// ゲーム全体のモデル. 設定, 通信, 端末機能, 各子モデルをまとめて保持するシングルトン.
    /// 端末側のサービス(シーン, フェード, ダイアログ, タスク実行...)は IGameModelInitializer で外から渡される.
    /// </summary>
    public partial class GameModel : IGameModelInitializer
    {
        #region シングルトン

        static GameModel _current;

        /// <summary>
        /// 現在のゲーム. 最初に参照された時に作られる.
        /// </summary>
        public static GameModel Current
        {
            get
            {
                if (_current == null)
                {
                    _current = new GameModel();
                    _current.CreateChildModels();
                }
                return _current;
            }
        }

        GameModel()
        {
            Config = new ConfigData();
            LoginInfo = new LoginInfo();
            HtmlData = new HtmlUseData();
        }

        #endregion

        #region 設定

        /// <summary>
        /// ConfigReader が読み込む設定値
        /// </summary>
        public class ConfigData
        {
            public List<string> BaseURL { get; set; }
            /// <summary>BaseURL の中で使うもの</summary>
            public int CurrentBaseUrlIndex { get; set; }
            public string NoticeURL { get; set; }
            public string StoreURL { get; set; }
            public string Language { get; set; }
            public string AssetVersion { get; set; }
            public string BuildFileName { get; set; }
            public string BundleVersion { get; set; }
            public string BuildNumber { get; set; }
            public string ClientVersion { get; set; }
            /// <summary>バイナリのバージョン(ビルド番号付きのクライアントバージョン)</summary>
            public string BinaryVersion
            {
                get { return string.IsNullOrEmpty(BuildNumber) ? ClientVersion : ClientVersion + "." + BuildNumber; }
            }
            public bool IsStealthLoginEnabled { get; set; }
            public PartyTrackSettingData PartyTrackSetting { get; set; }
            public GoogleAnalyticsSettingData GoogleAnalyticsSetting { get; set; }

            public ConfigData()
            {
                BaseURL = new List<string>();
            }

            /// <summary>PartyTrack の設定</summary>
            public class PartyTrackSettingData
            {
                public int AppId { get; private set; }
                public string AppKey { get; private set; }
                public bool IsDebug { get; private set; }

                public PartyTrackSettingData(int appId, string appKey, string isDebug)
                {
                    AppId = appId;
                    AppKey = appKey;
                    IsDebug = string.Equals(isDebug, "true", StringComparison.OrdinalIgnoreCase);
                }
            }

            /// <summary>Google Analytics の設定</summary>
            public class GoogleAnalyticsSettingData
            {
                public string PropertyId { get; private set; }
                public bool IsDebugMode { get; private set; }

                public GoogleAnalyticsSettingData(string propertyId, bool debugMode)
                {
                    PropertyId = propertyId;
                    IsDebugMode = debugMode;
                }
            }
        }

        public ConfigData Config { get; private set; }

        #endregion

        #region 子モデル

        /// <summary>
        /// ワールドごとに作り直されるモデル群
        /// </summary>
        public class ChildModels : IDisposable
        {
            public UserModel User { get; private set; }
            public MasterModel Master { get; private set; }
            public CardModel Card { get; private set; }
            public WorldMapModel WorldMap { get; private set; }
            public CityModel City { get; private set; }
            public DungeonModel Dungeon { get; private set; }
            public SkillStockModel SkillStock { get; private set; }
            public TowerModel Tower { get; private set; }
            public TowerCardModel TowerCard { get; private set; }
            public TowerNpcCardModel TowerNpcCard { get; private set; }
            public BaseCaptureModel BaseCaptureModel { get; private set; }
            public WarModel War { get; private set; }
            public WarMapModel WarMap { get; private set; }
            public WarMapModel StrifeMap { get; private set; }
            public StrifeModel Strife { get; private set; }
            public LotModel Lot { get; private set; }
            public DuelModel Duel { get; private set; }
            public DuelCardModel DuelCard { get; private set; }
            public DuelCardModel ChainDuelCard { get; private set; }
            public UnionModel Union { get; private set; }
            public AssistModel Assist { get; private set; }
            public TakeOverModel TakeOver { get; private set; }
            public EventWorldTakeOverModel EventTakeOver { get; private set; }
            public VillageCardModel VillageCard { get; private set; }
            public CpCharger CpCharger { get; private set; }
            public ChatModel Chat { get; private set; }
            public PictureBoxModel PictureBox { get; private set; }
            public ProfileModel Profile { get; private set; }
            public PossessionItemModel PossessionItem { get; private set; }
            public MedalPrizeModel MedalPrize { get; private set; }
            public LimitedItemModel LimitedItem { get; private set; }
            public ResidentLimitedItemModel ResidentItem { get; private set; }
            public PushNotificationSettingModel PushNotificationSetting { get; private set; }
            public OfferModel Offer { get; private set; }
            public CollaboModel Collabo { get; private set; }
            public AdviceModel Advice { get; private set; }
            public BattleReportModel BattleReport { get; private set; }
            public TowerBattleReportModel TowerBattleReport { get; private set; }
            public LoginBonusModel LoginBonus { get; private set; }

            /// <summary>
            /// 子モデルを作る. 後のモデルのコンストラクタが前のモデルを参照できるよう, 順に代入する.
            /// </summary>
            internal void Create(GameModel game)
            {
                User = new UserModel(game);
                Master = new MasterModel(game);
                Card = new CardModel(game);
                WorldMap = new WorldMapModel(game);
                City = new CityModel(game);
                Dungeon = new DungeonModel(game);
                SkillStock = new SkillStockModel(game);
                Tower = new TowerModel(game);
                TowerCard = new TowerCardModel(game);
                TowerNpcCard = new TowerNpcCardModel(game);
                BaseCaptureModel = new BaseCaptureModel(game);
                WarMap = new WarMapModel(game);
                StrifeMap = new WarMapModel(game);
                War = new WarModel(game);
                Strife = new StrifeModel(game);
                Lot = new LotModel(game);
                Duel = new DuelModel(game);
                DuelCard = new DuelCardModel(game, false);
                ChainDuelCard = new DuelCardModel(game, true);
                Union = new UnionModel(game);
                Assist = new AssistModel(game);
                TakeOver = new TakeOverModel(game);
                EventTakeOver = new EventWorldTakeOverModel(game);
                VillageCard = new VillageCardModel(game);
                CpCharger = new CpCharger(game);
                Chat = new ChatModel(game);
                PictureBox = new PictureBoxModel(game);
                Profile = new ProfileModel(game);
                PossessionItem = new PossessionItemModel(game);
                MedalPrize = new MedalPrizeModel(game);
                LimitedItem = new LimitedItemModel(game);
                ResidentItem = new ResidentLimitedItemModel(game);
                PushNotificationSetting = new PushNotificationSettingModel(game);
                Offer = new OfferModel(game);
                Collabo = new CollaboModel(game);
                Advice = new AdviceModel(game);
                BattleReport = new BattleReportModel(game);
                TowerBattleReport = new TowerBattleReportModel(game);
                LoginBonus = new LoginBonusModel(game);
            }

            public void Dispose()
            {
                // ModelBase を継承したものは更新登録やイベントを解除する
                foreach (var p in typeof(ChildModels).GetProperties())
                {
                    var model = p.GetValue(this, null) as IDisposable;
                    if (model != null)
                        model.Dispose();
                }
            }
        }

        ChildModels _models;

        /// <summary>現在の子モデル群</summary>
        public ChildModels Models { get { return _models; } }

        /// <summary>子モデル群が作り直された時 (game, 古いモデル, 新しいモデル)</summary>
        public event Action<GameModel, ChildModels, ChildModels> ModelChanged;

        /// <summary>
        /// 子モデルを作り直す. ワールドの切り替えや引継ぎの前に呼ぶ.
        /// </summary>
        public void CreateChildModels()
        {
            var oldModels = _models;
            _models = new ChildModels();
            _models.Create(this);

            if (oldModels != null)
                oldModels.Dispose();

            // 作り直したモデルにも定期更新を登録させる
            if (_updater != null && UpdaterChanged != null)
                UpdaterChanged(_updater);

            if (ModelChanged != null)
                ModelChanged(this, oldModels, _models);
        }

        public UserModel User { get { return _models.User; } }
        public MasterModel Master { get { return _models.Master; } }
        public CardModel Card { get { return _models.Card; } }
        public WorldMapModel WorldMap { get { return _models.WorldMap; } }
        public CityModel City { get { return _models.City; } }
        public DungeonModel Dungeon { get { return _models.Dungeon; } }
        public SkillStockModel SkillStock { get { return _models.SkillStock; } }
        public TowerModel Tower { get { return _models.Tower; } }
        public TowerCardModel TowerCard { get { return _models.TowerCard; } }
        public TowerNpcCardModel TowerNpcCard { get { return _models.TowerNpcCard; } }
        public BaseCaptureModel BaseCaptureModel { get { return _models.BaseCaptureModel; } }
        public WarModel War { get { return _models.War; } }
        public WarMapModel WarMap { get { return _models.WarMap; } }
        public WarMapModel StrifeMap { get { return _models.StrifeMap; } }
        public StrifeModel Strife { get { return _models.Strife; } }
        public LotModel Lot { get { return _models.Lot; } }
        public DuelModel Duel { get { return _models.Duel; } }
        public DuelCardModel DuelCard { get { return _models.DuelCard; } }
        public DuelCardModel ChainDuelCard { get { return _models.ChainDuelCard; } }
        public UnionModel Union { get { return _models.Union; } }
        public AssistModel Assist { get { return _models.Assist; } }
        public TakeOverModel TakeOver { get { return _models.TakeOver; } }
        public EventWorldTakeOverModel EventTakeOver { get { return _models.EventTakeOver; } }
        public VillageCardModel VillageCard { get { return _models.VillageCard; } }
        public CpCharger CpCharger { get { return _models.CpCharger; } }
        public ChatModel Chat { get { return _models.Chat; } }
        public PictureBoxModel PictureBox { get { return _models.PictureBox; } }
        public ProfileModel Profile { get { return _models.Profile; } }
        public PossessionItemModel PossessionItem { get { return _models.PossessionItem; } }
        public MedalPrizeModel MedalPrize { get { return _models.MedalPrize; } }
        public LimitedItemModel LimitedItem { get { return _models.LimitedItem; } }
        public ResidentLimitedItemModel ResidentItem { get { return _models.ResidentItem; } }
        public PushNotificationSettingModel PushNotificationSetting { get { return _models.PushNotificationSetting; } }
        public OfferModel Offer { get { return _models.Offer; } }
        public CollaboModel Collabo { get { return _models.Collabo; } }
        public AdviceModel Advice { get { return _models.Advice; } }
        public BattleReportModel BattleReport { get { return _models.BattleReport; } }
        public TowerBattleReportModel TowerBattleReport { get { return _models.TowerBattleReport; } }
        public LoginBonusModel LoginBonus { get { return _models.LoginBonus; } }

        /// <summary>WebView で開くページの状態</summary>
        public WebViewModel WebView { get; set; }

        /// <summary>Web ページとやり取りする値</summary>
        public HtmlUseData HtmlData { get; private set; }

        public LoginInfo LoginInfo { get; private set; }

        #endregion

        #region IGameModelInitializer

        IUpdater _updater;
        ISceneChanger _sceneChanger;
        IFader _fader;
        ICommonObject _commonObject;
        IDialogManager _dialog;
        ITaskScheduler _scheduler;
        INativeHook _hook;

        /// <summary>定期更新の登録先が変わった時</summary>
        public event Action<IUpdater> UpdaterChanged;

        /// <summary>キャッシュを保存するフォルダ</summary>
        public string DataPath { get; private set; }

        void IGameModelInitializer.SetDataPath(string dataPath) { DataPath = dataPath; }

        void IGameModelInitializer.SetUpdater(IUpdater updater)
        {
            _updater = updater;
            if (UpdaterChanged != null)
                UpdaterChanged(updater);
        }

        /// <summary>シーンの履歴. シーン切り替えクラスが作り直されても引き継ぐ</summary>
        readonly Stack<string> _sceneStack = new Stack<string>();

        void IGameModelInitializer.SetScene(ISceneChanger scene)
        {
            _sceneChanger = scene;
            if (scene != null)
                scene.SetStaticState(_sceneStack);
        }
        void IGameModelInitializer.SetFader(IFader fader) { _fader = fader; }
        void IGameModelInitializer.SetCommonObject(ICommonObject common) { _commonObject = common; }
        void IGameModelInitializer.SetDialogManager(IDialogManager manager) { _dialog = manager; }
        void IGameModelInitializer.SetTaskScheduler(ITaskScheduler scheduler) { _scheduler = scheduler; }
        void IGameModelInitializer.SetNativeHook(INativeHook hook) { _hook = hook; }

        /// <summary>通常(合戦・ストライフ・ダンジョン以外)のシーンか</summary>
        public bool IsOrdinary() { return !IsWar() && !IsStrife() && !IsDungeon(); }

        /// <summary>合戦のシーンか</summary>
        public bool IsWar() { return IsWarScene() && (War == null || !War.IsStrife); }

        /// <summary>ストライフのシーンか</summary>
        public bool IsStrife() { return IsWarScene() && War != null && War.IsStrife; }

        /// <summary>ダンジョンのシーンか</summary>
        public bool IsDungeon()
        {
            switch (GetCurrentSceneName())
            {
                case "Dungeon":
                case "DungeonDeck":
                case "DungeonRewards":
                case "DungeonAllianceInfo":
                case "AreaDungeon":
                    return true;
                default:
                    return false;
            }
        }

        bool IsWarScene()
        {
            switch (GetCurrentSceneName())
            {
                case "WarInformation":
                case "StrifeInformation":
                case "WarMap":
                case "WarDeck":
                case "WarCardSelector":
                case "WarRecord":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>CommonObject が一度初期化を終えたか</summary>
        public bool IsInitialized { get; set; }

        /// <summary>端末にキャッシュを保存するか</summary>
        public bool IsStorageCacheUsed { get; set; }

        /// <summary>アプリが前面にあるか</summary>
        public bool IsAppActive { get; set; }

        public ISceneChanger SceneChanger { get { return _sceneChanger; } }
        public IFader Fader { get { return _fader; } }
        public IDialogManager Dialog { get { return _dialog; } }
        public ITaskScheduler Scheduler { get { return _scheduler; } }
        public INativeHook HookController { get { return _hook; } }

        #endregion

        #region 端末機能

        GameObject _platformObject;
        IIndicatorController _indicatorController;
        IWebViewController _webViewController;
        IStoreController _storeController;
        IPushNotification _pushNotification;
        IClipBoardController _clipBoardController;
        IGoogleAnalyticsController _googleAnalyticsController;
        IKpiDriver _kpiDriver;
        ILimitedItemController _limitedItemController;
        ILoginBonusController _loginBonusController;
        TipsController _tips;
        ChargeItemPopupController _chargeItemPopupController;

        /// <summary>
        /// 端末機能のコンポーネントを載せる, シーンをまたいで残るオブジェクト
        /// </summary>
        T AddPlatformComponent<T>() where T : Component
        {
            if (_platformObject == null)
            {
                _platformObject = new GameObject("GameModel");
                UnityEngine.Object.DontDestroyOnLoad(_platformObject);
            }
            return _platformObject.AddComponent<T>();
        }

        public IIndicatorController IndicatorController
        {
            get
            {
                if (_indicatorController == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    _indicatorController = AddPlatformComponent<AndroidIndicatorController>();
#else
                    _indicatorController = new EditorIndicatorController();
#endif
                }
                return _indicatorController;
            }
        }

        public IWebViewController WebViewController
        {
            get
            {
                if (_webViewController == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    _webViewController = AddPlatformComponent<AndroidWebViewController>();
#else
                    _webViewController = new EditorWebViewController();
#endif
                }
                return _webViewController;
            }
        }

        public IStoreController StoreController
        {
            get
            {
                if (_storeController == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    _storeController = AddPlatformComponent<AndroidStoreController>();
#else
                    _storeController = new EditorStoreController();
#endif
                }
                return _storeController;
            }
        }

        public IPushNotification PushNotification
        {
            get
            {
                if (_pushNotification == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    _pushNotification = AddPlatformComponent<AndroidPushNotification>();
#else
                    _pushNotification = new EditorPushNotification();
#endif
                }
                return _pushNotification;
            }
        }

        public IClipBoardController ClipBoardController
        {
            get
            {
                if (_clipBoardController == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    _clipBoardController = AddPlatformComponent<AndroidClipBoardController>();
#else
                    _clipBoardController = new EditorClipBoardController();
#endif
                }
                return _clipBoardController;
            }
        }

        public IGoogleAnalyticsController GoogleAnalyticsController
        {
            get
            {
                if (_googleAnalyticsController == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    _googleAnalyticsController = AddPlatformComponent<AndroidGoogleAnalyticsController>();
#else
                    _googleAnalyticsController = new EditorGoogleAnalyticsController();
#endif
                }
                return _googleAnalyticsController;
            }
        }

        /// <summary>Google Analytics へ送るか</summary>
        public bool IsGoogleAnalyticsEnabled { get; set; }

        /// <summary>KPI の送り先. 端末では PartyTrack とログの両方に送る</summary>
        public IKpiDriver KpiDriver
        {
            get
            {
                if (_kpiDriver == null)
                {
#if UNITY_ANDROID && !UNITY_EDITOR
                    var driver = new AggregatedKpiDriver();
                    driver.Drivers.Add(new PartyTrackDriver());
                    driver.Drivers.Add(new DefaultKpiDriver());
                    _kpiDriver = driver;
#else
                    _kpiDriver = new DefaultKpiDriver();
#endif
                }
                return _kpiDriver;
            }
        }

        /// <summary>オファーウォールを使えるか</summary>
        public bool IsOfferEnabled
        {
            get
            {
#if UNITY_ANDROID && !UNITY_EDITOR
                return true;
#else
                return false;
#endif
            }
        }

        public ILimitedItemController LimitedItemController
        {
            get
            {
                if (_limitedItemController == null)
                    _limitedItemController = new LimitedItemController();
                return _limitedItemController;
            }
        }

        public ILoginBonusController LoginBonusController
        {
            get
            {
                if (_loginBonusController == null)
                    _loginBonusController = new LoginBonusController();
                return _loginBonusController;
            }
        }

        public TipsController Tips
        {
            get
            {
                if (_tips == null)
                    _tips = new TipsController();
                return _tips;
            }
        }

        public ChargeItemPopupController ChargeItemPopupController
        {
            get
            {
                if (_chargeItemPopupController == null)
                    _chargeItemPopupController = new ChargeItemPopupController();
                return _chargeItemPopupController;
            }
        }

        /// <summary>
        /// 画面の縦横比が 16:9 より横長か
        /// </summary>
        public bool isWideDisplay()
        {
            return Screen.height > 0 && (float)Screen.width / Screen.height > 16f / 9f;
        }

        #endregion

        #region 通信先

        APIInterface _api;
        AssetLoader _assetLoader;

        /// <summary>サーバーとの通信</summary>
        public APIInterface Api
        {
            get
            {
                if (_api == null)
                {
                    _api = new API(CentralBaseURL);
                }
                return _api;
            }
        }

        /// <summary>WebView で開くページの基点</summary>
        public string HtmlBaseURL { get; set; }

        /// <summary>ヘルプの遷移先</summary>
        public string TargetHelpURL { get; set; }

        /// <summary>クエスト画面で開くクエスト</summary>
        public string URLQuestID { get; set; }

        /// <summary>設定で選ばれている中央サーバーの URL</summary>
        string CentralBaseURL
        {
            get
            {
                var urls = Config.BaseURL;
                if (urls == null || urls.Count == 0)
                    return string.Empty;
                var index = Mathf.Clamp(Config.CurrentBaseUrlIndex, 0, urls.Count - 1);
                return urls[index].TrimEnd('/');
            }
        }

        /// <summary>
        /// API と Web ページの基点を中央サーバーに戻す
        /// </summary>
        public void ResetHtmlAndAPIBaseURL()
        {
            Api.BaseUrl = CentralBaseURL;
            HtmlBaseURL = CentralBaseURL;
        }

        /// <summary>
        /// 通信先とアセットの取得先を中央サーバーに戻す (タイトルに戻った時)
        /// </summary>
        public void ResetURLs()
        {
            ResetHtmlAndAPIBaseURL();
            _assetLoader = null;
        }

        /// <summary>アセットの取得</summary>
        public AssetLoader AssetLoader
        {
            get
            {
                if (_assetLoader == null)
                {
                    var url = World != null && !string.IsNullOrEmpty(World.AssetUrl) ? World.AssetUrl : HtmlBaseURL;
                    _assetLoader = new AssetLoader(() => DataPath, () => GetWorldId(), "asset", url, DownloadBytes);
                }
                return _assetLoader;
            }
        }

        /// <summary>URL の内容をそのまま取得するタスク</summary>
        static Task<byte[]> DownloadBytes(string url)
        {
            return new Task<byte[]>((Action<byte[]> success) => DownloadBytes(url, success));
        }

        static IEnumerator DownloadBytes(string url, Action<byte[]> success)
        {
            var www = new WWW(url);
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
                throw new RpcoderException(RpcoderError.TIMEOUT, www.error, null);
            success(www.bytes);
        }

        #endregion

        #region 時刻

        /// <summary>サーバー時刻 - 端末時刻</summary>
        public TimeSpan TimeDifferenceWithServer { get; private set; }

        /// <summary>最後に受け取ったサーバー時刻</summary>
        public DateTime ServerTime { get; private set; }

        /// <summary>最後の同期通信を始めた時刻</summary>
        public DateTime RequestStartTime { get; private set; }

        /// <summary>最後の同期通信で応答が返るまでの時間</summary>
        public TimeSpan RequestTime { get; private set; }

        /// <summary>最後の同期通信で応答を反映し終えるまでの時間</summary>
        public TimeSpan ResponseTime { get; private set; }

        /// <summary>サーバーに合わせた現在時刻</summary>
        public DateTime Now
        {
            get { return DateTime.Now + TimeDifferenceWithServer; }
        }

        /// <summary>サーバー時刻を受け取り, 端末との差を覚える</summary>
        void SetServerTime(string serverTime)
        {
            DateTime time;
            if (string.IsNullOrEmpty(serverTime) || !DateTime.TryParse(serverTime, out time))
                return;
            ServerTime = time;
            TimeDifferenceWithServer = time - DateTime.Now;
        }

        #endregion
    }
}
