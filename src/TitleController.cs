/*
 * Runs the title screen: it builds the title view, resets session state, shows the notice page
 * when the server's notice date has changed, and turns the start and account buttons into a login.
 * Start wires the view's buttons and subscribes to hook messages from web views; OnDisable removes
 * that subscription. A login goes from the start button or a "SetLoginToken" hook message into
 * LoginRequest, which sets IsLoginRequest so a second token cannot start another login while one
 * is running. A successful login goes to GameStart, which saves the token and leads either to the
 * agreement page or to the world selection scene.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models.Tasks;

public class TitleController : EventDrivenBehavior
{
    public const string keyNoticeUpdateDate = "NoticeUpdateDate";

    [SerializeField]
    private GameObject titleViewPrefab;
    private TitleView titleView = null;

    private bool IsLoginRequest = false;

    /// <summary>
    /// Runs before Start, so titleView exists by the time Start wires its buttons and calls Begin
    /// on it.
    /// </summary>
    private void Awake ()
    {
        GameModel.Current.SceneChanger.AdjustScreen();
        GameModel.Current.Logout();
        // The view is created in code from the serialized prefab and placed in front in the
        // primary panel under the NGUI root.
        this.titleView = NGUIUtility.PushFrontChildWidget<TitleView>(NGUIUtility.GetPrimaryPanel(NGUIUtility.Root), this.titleViewPrefab);
        this.titleView.Initialize(GameModel.Current.Config.BinaryVersion, Debug.isDebugBuild);
    }

    private void Start()
    {
        GameModel.Current.ResetURLs();
        GameModel.Current.AssetLoader.Reset();

        GameModel.Current.KpiDriver.LogEvent("Installed");
        GameModel.Current.KpiDriver.TargetComplete(KpiAction.Installed);
        GameModel.Current.KpiDriver.ActionComplete(KpiAction.Installed);

        GameModel.Current.Logout();

        // The indicator is ended in the notice update callback, on success and on error alike.
        GameModel.Current.IndicatorController.BeginIndicator();
        // Every hook message goes to OnMessageReceived until OnDisable removes this handler.
        GameModel.Current.HookController.MessageReceived += this.OnMessageReceived;
        GameModel.Current.PushNotification.Clear();

        // The token is only fetched while none is stored, and it is stored only when the task ends
        // without an error; a failed fetch leaves it null.
        if (GameModel.Current.LoginInfo.DeviceToken == null)
        {
            // デバイストークン取得開始
            GameModel.Current.PushNotification.GetDeviceToken()
                .OnComplete(t=> {
                    if (t.Error == null)
                    {
                        Debug.Log("Device Token=" + t.Result);
                        GameModel.Current.LoginInfo.DeviceToken = t.Result;
                    }
                });
        }

        this.titleView.startButton.SetOnClickDelegate(this.OnStartButton);
        this.titleView.optionButton.SetOnClickDelegate(this.OnOptionButton);
        this.titleView.newsButton.SetOnClickDelegate(this.OnNoticeButton);
        this.titleView.accountButton.SetOnClickDelegate(OnAccountButton);
        // Compares the server's notice update date with the last date saved on the device and
        // opens the notice page only when they differ.
        GetNoticeUpdateDate ().OnComplete (res => {
            GameModel.Current.IndicatorController.EndIndicator ();
            if (res.Error != null) {
                // エラー済
                return;
            }
            var result = res.Result;

            // On first run the key is seeded with an empty string, so any non-empty date from the
            // server counts as new and the notice opens once.
            if (!PlayerPrefs.HasKey (keyNoticeUpdateDate)) {
                PlayerPrefs.SetString (keyNoticeUpdateDate, string.Empty);
                PlayerPrefs.Save ();
            }
            Debug.Log ("key" + PlayerPrefs.GetString (keyNoticeUpdateDate));
            Debug.Log ("result" + result.UpdateDate);
            if (result.UpdateDate != PlayerPrefs.GetString (keyNoticeUpdateDate)) {
                // The new date is saved first, so the notice does not open again on later visits
                // until the server date changes.
                PlayerPrefs.SetString (keyNoticeUpdateDate, result.UpdateDate);
                // 確認日時の上書き処理
                PlayerPrefs.SetString ("KeyCheckedNewsDt", DateTime.UtcNow.AddHours (9.0).ToString ("yyyy-MM-dd HH:mm:ss"));
                PlayerPrefsUtil.SetBool ("KeyNewNewsIcon", false);
                PlayerPrefs.Save ();

                // Adding the current tick count makes each request URL different.
                GameModel.Current.OpenWithWebViewClosePanel (GameModel.Current.Config.NoticeURL + "?time_stamp=" + DateTime.Now.Ticks, null);
            }
        });

        GameModel.Current.KpiDriver.LogEvent("TitleStart");

        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
        // If a fade is still running or the screen is hidden, Begin waits for the fader's
        // callback; otherwise the title animation starts at once.
        if ( GameModel.Current.Fader.IsFadeIn || GameModel.Current.Fader.IsHided)
        {
            GameModel.Current.Fader.SetFadeCallback(null, this.titleView.Begin);
        }
        // すでにシーンが表示され終わっている時はスキップ
        else
        {
            this.titleView.Begin();
        }
    }

    protected override void OnDestroy ()
    {
        base.OnDestroy ();

        this.titleView.optionButton = null;
        this.titleView.accountButton = null;
        this.titleView.newsButton = null;
    }

    /// <summary>
    /// Starts the request through GameModel and returns the same task so the caller can attach its
    /// completion handler.
    /// </summary>
    Task<GetNoticeUpdateDateResponse> GetNoticeUpdateDate()
    {
        var future = ApiExtensions.GetNoticeUpdateDateAsync(GameModel.Current.Api);
        GameModel.Current.StartTask(future);

        return future;
    }

    private void OnStartButton(NGUIButton button)
    {
        // When Noncompliant is true, the login waits until the player confirms the warning dialog
        // with OK.
        if (Constants.Noncompliant())
        {
            // 警告なら後の処理は後に実行する
            GameModel.Current.ShowDialog(TermDefinition.Instance.NoncompliantWarning, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, (arg) =>
            {
                GameModel.Current.CloseDialog();
                _OnStartButton();
            }));
        }
        else
        {
            _OnStartButton();
        }
    }

    /// <summary>
    /// With no stored token, the player confirms starting a new game and the login is sent with a
    /// null token; with a stored token, the login starts at once.
    /// </summary>
    private void onStartLogin()
    {
        var loginToken = GameModel.Current.LoginInfo.LoginToken;
        // 初回ログイン
        if (string.IsNullOrEmpty(loginToken))
        {
            GameModel.Current.ShowDialog(TermDefinition.Instance.NewGameStartMessage,
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Begining, (arg) =>
                {
                    // htmlURLとAPIの切り替え
                    GameModel.Current.ResetHtmlAndAPIBaseURL();
                    LoginRequest(null);
                    GameModel.Current.IndicatorController.BeginIndicator();
                    GameModel.Current.CloseDialog();
                }),
                new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, arg => {
                    GameModel.Current.CloseDialog();
                }), CommonDialogWindow.DialogSize.Large);

            return;
        }

        // 通常ログイン
        GameModel.Current.ResetHtmlAndAPIBaseURL();
        LoginRequest(loginToken);
        GameModel.Current.IndicatorController.BeginIndicator();
    }

    // タイトルのスタートボタン
    private void _OnStartButton()
    {
        // Clears any earlier in-flight flag so a start press always gets through, even after a
        // login that did not reset it.
        this.IsLoginRequest = false;
        this.onStartLogin();
    }

    private void LoginRequest(string loginToken)
    {
        // While true, OnMessageReceived ignores "SetLoginToken" messages, so one login cannot be
        // started twice.
        this.IsLoginRequest = true;
        GameModel.Current.StartTask(GameModel.Current.Login (loginToken)
            .OnComplete(
                t =>
                {
                    // The indicator is closed whether the login succeeded or not, but GameStart
                    // runs only when a result came back with no error.
                    UserLoginGameOAuthResponse response = null;
                    if (t.Error == null)
                    {
                        response = t.Result;
                    }
                    GameModel.Current.IndicatorController.EndIndicator();
                    if (response != null)
                    {
                        this.GameStart(response);
                    }
                }
            ).OnError<RpcoderException>(
                // ログインエラー処理
                error =>
                {
                    // アプリアップデートが必要なエラーの場合はプラットフォームセレクトに戻らない
                    if (error.ErrorType != "UPDATE")
                    {
                        // For any RpcoderException whose ErrorType is not "UPDATE", the web view
                        // closes and the flag is cleared so the player can try again.
                        this.ShowPlatformSelectPanel ();
                    }
                })
        );
    }

    private void GameStart(UserLoginGameOAuthResponse response)
    {
        // Nothing happens when the response carries an empty token.
        if (!string.IsNullOrEmpty(response.LoginToken))
        {
            GameModel.Current.LoginInfo.LoginToken = response.LoginToken;
			GameModel.Current.LoginInfo.FirstOwnerID = response.FirstOwnerId;
			// FirstOwnerId and IsActivated (as 1 or 0) are also written to PlayerPrefs and saved,
			// so they persist past this session.
			PlayerPrefs.SetString("FirstOwnerId", response.FirstOwnerId);
            PlayerPrefs.SetInt("IsActivated", response.IsActivated ? 1 : 0);
            PlayerPrefs.Save();

            GameModel.Current.KpiDriver.LogEvent("LoginComplete");
            GameModel.Current.LoginInfo.IsActivated = response.IsActivated;
            GameModel.Current.KpiDriver.TargetComplete(KpiAction.TapToStart);
            GameModel.Current.KpiDriver.ActionComplete(KpiAction.TapToStart);
            // With AgreementFlg false the agreement page opens with the login token;
            // OnMessageReceived moves on to the "Opening" scene only when an "Agreement" message
            // with value "true" arrives.
            if (!response.AgreementFlg)
            {
                GameModel.Current.KpiDriver.LogEvent("AgreementStart");
                GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.HtmlBaseURL + "/world/login_agreement.php?login_token=" + response.LoginToken, null);
            }
            else
            {
                // ゲーム開始
                GameModel.Current.SceneChanger.Change("WorldSelection");
            }
        }
    }

    private void ShowPlatformSelectPanel()
    {
        GameModel.Current.WebViewController.Close();
        this.IsLoginRequest = false;
        // With no stored token the panel stays closed; with one, it opens without clearing the web
        // cache.
        if (!string.IsNullOrEmpty(GameModel.Current.LoginInfo.LoginToken))
        {
            this.titleView.OpenPlatformSelectPanel(false);
        }
    }

    private void OnMessageReceived(string _HookMethodName, string _value)
    {
        switch (_HookMethodName)
        {
            // A non-empty value logs in with that token unless a login is already in flight; an
            // empty value shows an error dialog and then reopens the platform panel with the cache
            // cleared.
            case "SetLoginToken":
                if (!string.IsNullOrEmpty(_value))
                {
                    if (!this.IsLoginRequest)
                    {
                        GameModel.Current.LoginInfo.LoginToken = _value;
                        LoginRequest(_value);
                        GameModel.Current.IndicatorController.BeginIndicator();
                    }
                }
                else
                {
                    GameModel.Current.ShowDialog(TermDefinition.Instance.NotExsistAcountMessage,
                        new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (arg) =>
                        {
                            GameModel.Current.CloseDialog();
                            this.titleView.OpenPlatformSelectPanel(true);
                        }));
                }
                break;
            case "WebViewClose":
                this.titleView.ClosePlatformWebView();
                break;
            // Any value other than "true" only clears the in-flight flag, so a later token can
            // start a new login.
            case "Agreement":
                if (_value == "true")
                {
                    GameModel.Current.KpiDriver.LogEvent("AgreementEnd");
                    SoundManager.Instance.StopAndFadeAll();
                    GameModel.Current.SceneChanger.Change("Opening");
                }
                else
                {
                    this.IsLoginRequest = false;
                }
                break;
        }
    }

    private void OnAccountButton(NGUIButton button)
    {
        string _Message = string.Empty;

        // Only the message text depends on whether a token is stored; both paths continue into the
        // platform selection panel with the web cache cleared.
        if (!string.IsNullOrEmpty(GameModel.Current.LoginInfo.LoginToken))
        {
            // ログイン済みプレイヤーの場合
            _Message = TermDefinition.Instance.AlreadyLoginActivationAuthMessage;
        }
        else
        {
            // 未ログインプレイヤーの場合
            _Message = TermDefinition.Instance.NewLoginActivationAuthMessage;
        }

        GameModel.Current.ShowDialog(_Message,
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Progresses, (arg) =>
            {
                GameModel.Current.CloseDialog();
                this.titleView.OpenPlatformSelectPanel(true);
            }),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, (arg) =>
            {
                GameModel.Current.CloseDialog();
            }), CommonDialogWindow.DialogSize.Large);
    }

    private void OnOptionButton(NGUIButton button)
    {
        GameModel.Current.SceneChanger.Change("Option");
    }

    private void OnNoticeButton(NGUIButton button)
    {
        // Unlike the check in Start, this marks the notice as read without updating the saved
        // notice update date.
        PlayerPrefs.SetString("KeyCheckedNewsDt", DateTime.UtcNow.AddHours(9.0).ToString("yyyy-MM-dd HH:mm:ss"));
        PlayerPrefsUtil.SetBool("KeyNewNewsIcon", false);
        GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.Config.NoticeURL + "?time_stamp=" + DateTime.Now.Ticks, null);
    }

    // OnDisableする場合はもれなく登録解除しましょう。
    private void OnDisable ()
    {
        GameModel.Current.WebViewController.Close();
        GameModel.Current.HookController.MessageReceived -= this.OnMessageReceived;
    }
}
