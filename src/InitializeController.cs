/*
 * Runs the game's start-up sequence through the shared GameModel.Current. Awake sets screen and
 * frame rate, initialises config, KPI, sound, the game system manager and the web view model, then
 * turns analytics on. Start clears saved login keys when the stored client version is missing or
 * differs, saves the current version, wires API logging, asks for a push device token, sets up
 * analytics and picks the first scene. Start depends on Awake having run first, for example for
 * IsGoogleAnalyticsEnabled.
 */
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.IteratorTasks.Toolkit.Path;
using Solleren.IteratorTasks.Toolkit;
using Solleren.TSS.Models;


public class InitializeController : MonoBehaviour
{
    /// <summary>
    /// ゲーム起動時の初期化を行うクラス
    /// </summary>

    [SerializeField]
    private ConfigReader configReader;

    [SerializeField]
    private GoogleAnalyticsV4 googleAnalyticsV4Prefab = null;

    [SerializeField]
    private string nextSceneName = "ForceLogin";

    /// <summary>
    /// Unity calls Awake before Start. The last line sets the analytics flag that Start's analytics
    /// branch reads.
    /// </summary>
    private void Awake()
    {
        Screen.fullScreen = false; // 画面を小さくしてる
        Application.targetFrameRate = 30; // 実機での画面リフレッシュレート指定

        configReader.Initialize();

        GameModel.Current.KpiDriver.Init();

        SoundController.Initialize();

        // CreateInstance has to come before Instance is read on the next line.
        GameSystemManager.CreateInstance();
        GameSystemManager.Instance.Initialize(GameModel.Current);
        GameModel.Current.WebView = new WebViewModel(GameModel.Current);

        GameModel.Current.IsGoogleAnalyticsEnabled = true;
        
    }

    private void Start()
    {
        // Example: stored "1.0.0" against config "1.0.1" deletes both login keys, so the scene
        // check below takes the else branch.
        if (PlayerPrefs.HasKey("ClientVersion"))
        {
            string clientVersion = PlayerPrefs.GetString("ClientVersion");


            //もし、保存済みのバージョンが、クライアントバージョンと異なれば、
            //新規クライアントダウンロードとして判断後、Loginからやり直させる。
            if (GameModel.Current.Config.ClientVersion != clientVersion)
            {
                PlayerPrefs.DeleteKey("IsLogin");
                PlayerPrefs.DeleteKey("LoginWorldId");
            }
        }
        else
        {
            // A missing stored version, as on first launch, is handled the same as a version
            // change.
            PlayerPrefs.DeleteKey("IsLogin");
            PlayerPrefs.DeleteKey("LoginWorldId");
        }
        // The current version is written on every start so that the next launch compares against
        // it. Save writes the change to disk straight away.
        PlayerPrefs.SetString("ClientVersion", GameModel.Current.Config.ClientVersion);
        PlayerPrefs.Save();

        GameModel.Current.SceneChanger.AdjustScreen(SceneChanger.SceneChangeScreenType.BlackScreen);

        GameModel.Current.KpiDriver.LogEvent("ApplicationStart");

        GameModel.Current.Api.Logger = CustomDebug.Log;
        GameModel.Current.Api.TimingLogger = Logging.CommonTimingLogger.Create();

        GameModel.Current.PushNotification.Clear();
        // The token is only requested while none is set. If the request fails (Error is non-null),
        // the token stays null.
        if (GameModel.Current.LoginInfo.DeviceToken == null)
        {
            GameModel.Current.PushNotification.GetDeviceToken().OnComplete(t =>
                {
                    if (t.Error == null)
                    {
                        Debug.Log("Device Token=" + t.Result);
                        GameModel.Current.LoginInfo.DeviceToken = t.Result;
                    }
                });
        }

        // Google Analytics用の初期化
        if (GameModel.Current.IsGoogleAnalyticsEnabled == true)
        {
            bool isDebugMode = GameModel.Current.Config.GoogleAnalyticsSetting.IsDebugMode;
            string gaPropertyId = GameModel.Current.Config.GoogleAnalyticsSetting.PropertyId;
            string clientVersionCurrent = GameModel.Current.Config.ClientVersion;
            
            // These fields are set on the prefab before Instantiate, so the new instance starts
            // with them.
            googleAnalyticsV4Prefab.androidTrackingCode = gaPropertyId;
            googleAnalyticsV4Prefab.IOSTrackingCode = gaPropertyId;
            googleAnalyticsV4Prefab.otherTrackingCode = gaPropertyId;
            googleAnalyticsV4Prefab.productName = Application.productName;
            googleAnalyticsV4Prefab.bundleIdentifier = Application.bundleIdentifier;
            googleAnalyticsV4Prefab.bundleVersion = clientVersionCurrent;
            googleAnalyticsV4Prefab.dispatchPeriod = 5; //デフォルト：120
            googleAnalyticsV4Prefab.sampleFrequency = 100;
            googleAnalyticsV4Prefab.logLevel = GoogleAnalyticsV4.DebugMode.WARNING;
            googleAnalyticsV4Prefab.anonymizeIP = false;
            googleAnalyticsV4Prefab.UncaughtExceptionReporting = true;
            googleAnalyticsV4Prefab.sendLaunchEvent = true;
            googleAnalyticsV4Prefab.dryRun = isDebugMode;
            googleAnalyticsV4Prefab.sessionTimeout = 1800;
            googleAnalyticsV4Prefab.enableAdId = true;

            GoogleAnalyticsV4 ga = Instantiate(googleAnalyticsV4Prefab);
            GoogleAnalyticsV4.getInstance().LogScreen(Application.loadedLevelName);
        }

        // Going to WorldSelection needs both keys and IsLogin equal to "true". A missing key sends
        // the player to nextSceneName ("ForceLogin" by default) instead.
        if( PlayerPrefs.HasKey( "IsLogin" ) && PlayerPrefs.HasKey( "LoginWorldId" ) )
        {
            string isLogin = PlayerPrefs.GetString( "IsLogin" );
            if( isLogin == "true" )
            {
                GameModel.Current.SceneChanger.Change("WorldSelection");
            }
        }
        else
            ChangeScene();
    }

    /// <summary>
    /// 初期化処理が終わった後遷移する次のシーンに飛ばす
    /// </summary>
    private void ChangeScene()
    {
        GameModel.Current.SceneChanger.Change(nextSceneName, SceneChanger.SceneChangeScreenType.BlackScreen);
    }
}
