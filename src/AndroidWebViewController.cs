using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using Assets.Scripts.Common;
using LitJson.Solleren;
using UnityEngine;

/// <summary>
/// Android WebView操作クラス
/// </summary>
internal class AndroidWebViewController : AndroidControllerBase, IWebViewController
{
    /// <summary>インスタンス</summary>
    private UniWebView uniWebView;

    /// <summary>
    /// WebページOpenイベント
    /// </summary>
    public event Action Opened = null;

    /// <summary>
    /// WebページCloseイベント
    /// </summary>
    public event Action Closed = null;

    /// <summary>
    /// ウィンドウが開いているかどうか
    /// </summary>
    public bool IsOpenWebPage
    {
        get
        {
            return this.uniWebView != null && Utility.IsActive(this.uniWebView.gameObject);
        }
    }

    /// <summary>表示状態</summary>
    private bool _isActive = true;

    /// <summary>表示状態</summary>
    public bool IsActive { get { return this._isActive; } private set { this._isActive = value; } }

    /// <summary>前回の表示状態</summary>
    private bool _isPrevActive = true;

    /// <summary>前回の表示状態</summary>
    public bool IsPrevActive { get { return this._isPrevActive; } set { this._isPrevActive = value; } }

    /// <summary>ウインドウの最大の高さ</summary>
    private int maxHeight = 320;

    /// <summary>
    /// WebViewのクッキーをクリアする
    /// </summary>
    public void ClearWebCache()
    {
        if (this.uniWebView == null)
            this.CreateInstance();
        this.uniWebView.CleanCache();
        this.uniWebView.CleanCookie(null);
    }

    /// <summary>
    /// WebViewを開く
    /// </summary>
    /// <param name="path">URL</param>
    public int Open(string path)
    {
        return this.Open(path, 480, 260, false);
    }

    /// <summary>
    /// WebViewを開く
    /// </summary>
    /// <param name="path">URL</param>
    /// <param name="w">幅</param>
    /// <param name="h">高さ</param>
    private int Open(string path, int w, int h, bool displayReturnButton)
    {
        // インスタンスが無ければ作成する
        if (this.uniWebView == null)
            this.CreateInstance();

        // 表示状態にする
        this.IsActive = true;
        // 画面表示
        this.uniWebView.Show();

        GameObject cameraObj = GameObject.Find("MainCamera");
        Camera childCamera = null;
        if (null != cameraObj)
            childCamera = cameraObj.GetComponent<Camera>();

        // サイズと位置
        if (childCamera == null)
        {
            this.uniWebView.insets = new UniWebViewEdgeInsets(0, 0, maxHeight - h, 0);
        }
        else
        {
            if (childCamera.rect.height >= 1)
            {
                this.uniWebView.insets = new UniWebViewEdgeInsets(0, 0, maxHeight - h, 0);
            }
            else
            {
                // WebViewの上と下のどちらに余白をとるかを計算する
                // カメラが下のとき
                // アクティブウインドウが下のとき
                int pixcelFromTop = (int)(childCamera.rect.y * maxHeight);
                int pixcelFromBottom = maxHeight - h + (int)(((1 - childCamera.rect.y) - childCamera.rect.height) * maxHeight);

                this.uniWebView.insets = new UniWebViewEdgeInsets(pixcelFromTop, 0, pixcelFromBottom, 0);
            }
        }

        // URLセットしてロード
        this.uniWebView.url = path;
        this.uniWebView.Load();

        return this.uniWebView.GetInstanceID();
    }

    /// <summary>
    /// WebViewを開く
    /// </summary>
    /// <param name="path">URL</param>
    public int OpenFullScreen(string path)
    {
        return this.Open(path, 480, this.maxHeight, true);
    }

    /// <summary>
    /// ページ読み込み開始イベント
    /// </summary>
    /// <param name="webView">ロードしているウェブビュー</param>
    /// <param name="loadingUrl">ロードしているURL</param>
    private void OnLoadBegin(UniWebView webView, string loadingUrl)
    {
        CustomDebug.Log("OnLoadBegin : " + loadingUrl);
#if !UNITY_EDITOR
        AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION");
        var sdkInt = version.GetStatic<int>("SDK_INT");
        CustomDebug.Log(string.Format("android.os.Build$VERSION.SDKINT: {0}", sdkInt));

        // Androidのバージョンが11未満であれば、このタイミングでメッセージを受け取る(OnReceivedMessageが正常に呼ばれないのでこのタイミングで処理する)
        if (sdkInt < 11 && this.IsGameOrigin(loadingUrl))
        {
            var message = new UniWebViewMessage(loadingUrl);
            this.CheckURL(message);
        }
#endif
    }

    /// <summary>
    /// ページ読み込み終了イベント
    /// </summary>
    /// <param name="webView">ロードしているウェブビュー</param>
    /// <param name="success">読み込み結果（成功：true / 失敗：false）</param>
    /// <param name="errorMessage">エラーメッセージ</param>
    private void OnLoadComplete(UniWebView webView, bool success, string errorMessage)
    {
        //読み込み完了したらダイアログが開かれていないか確認する
        //開かれていたらWebページを隠して、ダイアログを閉じたらWebページを表示する
        //ダイアログが開かれるタイミングで表示してもいいが、
        //ステータスではレスポンスが帰ってきてから表示をしているのでこちらも帰ってきてから確認する
        CustomDebug.Log("OnLoadComplete : " + success);
        if (success)
        {
            CustomDebug.Log("UniWebView onPageFinished");
            if (DialogManager.Instance.IsDialogShown)
            {
                this.SetWebViewActive(false);
            }
            else
            {
                webView.Show();
                // WebViewを開くリクエストも描画完了として処理に送る
                this.WebViewLoadFinished(string.Empty);
                
                // WebViewのページが開いた時のイベントを送信する
                var opened = this.Opened;
                if(opened != null){ opened();}
            }
        }
        else
        {
            CustomDebug.Log(@"UniWebView onReceivedError");
            this.WebViewLoadError(string.Empty);
            webView.url = "file:///android_asset/error_page.html";
            webView.Load();
        }
    }

    /// <summary>
    /// JSからのメッセージ受信イベント
    /// </summary>
    /// <param name="webView">イベントが発生したWebView</param>
    /// <param name="message">受信メッセージ</param>
    private void OnReceivedMessage(UniWebView webView, UniWebViewMessage message)
    {
        CustomDebug.Log("OnReceivedMessageForUniWeb RawMessage : " + message.rawMessage);

        var currentModel = GameModel.Current;
        var world = new Uri(currentModel.Config.BaseURL[currentModel.Config.CurrentBaseUrlIndex]);
        var maintWeb = new Uri(GameModel.Current.Config.NoticeURL);
        var rawMessage = !string.IsNullOrEmpty(message.rawMessage) ? message.rawMessage : string.Empty;
        CustomDebug.Log(string.Format("worldBase:{0}, currentBase:{1}, notice:{2}",
                                    world.GetLeftPart(UriPartial.Authority),
                                    GameModel.Current.HtmlBaseURL,
                                    maintWeb.GetLeftPart(UriPartial.Authority)));
        var isGameOrigin = this.IsGameOrigin(rawMessage);
        var isValid = isGameOrigin || rawMessage.StartsWith("https");
        if (!isValid)
        {
            CustomDebug.Log("Unknown URL");
            Application.OpenURL(message.rawMessage);
            return;
        }
        if (!isGameOrigin)
        {
            // ゲーム外のページはフックを処理せずに表示のみ行う
            webView.url = message.rawMessage;
            webView.Load();
            return;
        }
        if (this.CheckURL(message))
        {
            webView.url = message.rawMessage;
            webView.Load();
        }
    }

    /// <summary>
    /// URLがゲームのサーバーのものかどうか
    /// </summary>
    private bool IsGameOrigin(string url)
    {
        if (string.IsNullOrEmpty(url))
            return false;
        var currentModel = GameModel.Current;
        var world = new Uri(currentModel.Config.BaseURL[currentModel.Config.CurrentBaseUrlIndex]);
        var maintWeb = new Uri(currentModel.Config.NoticeURL);
        return IsUnderBase(url, world.GetLeftPart(UriPartial.Authority)) ||
               IsUnderBase(url, currentModel.HtmlBaseURL) ||
               IsUnderBase(url, maintWeb.GetLeftPart(UriPartial.Authority)) ||
               IsUnderBase(url, "http://sandbox.example");
    }

    /// <summary>
    /// URLが指定したベースURLの配下かどうか
    /// </summary>
    private static bool IsUnderBase(string url, string baseUrl)
    {
        if (string.IsNullOrEmpty(baseUrl) || !url.StartsWith(baseUrl, StringComparison.OrdinalIgnoreCase))
            return false;
        if (url.Length == baseUrl.Length || baseUrl.EndsWith("/"))
            return true;
        var next = url[baseUrl.Length];
        return next == '/' || next == '?' || next == '#';
    }

    /// <summary>
    /// UniWebViewのUrlを解析してから、章を制御する
    /// </summary>
    private bool CheckURL(UniWebViewMessage message)
    {
        CustomDebug.Log("Begin CheckURL");
        Dictionary<string, string> args = message.args;
        bool isCallHook = false;

        // プロフィール画面に遷移する
        if(message.rawMessage.Contains("/profile/user.php?"))
        {
            this.TryReceivedMessage(args, "id", this.OpenProfile);
        }
        else if(message.rawMessage.Contains("/profile/index.php"))
        {
            // 自分のプロフィール画面に遷移する
            this.OpenProfile(GameModel.Current.User.SimpleUser.UserId.ToString());
        }
        else
        {
            // close
            this.TryReceivedMessage(args, "close", this.WebViewClose);
            // back
            this.TryReceivedMessage(args, "back", this.SceneBack);
            // HOOK_TYPE
            this.TryReceivedMessage(args, "HOOK_TYPE", this.CardListUpdate, "CardListUpdate");
            // login_token
            this.TryReceivedMessage(args, "login_token", this.SetLoginToken);
            // agreement_flag
            this.TryReceivedMessage(args, "agreement_flag", this.Agreement);
            // user_point
            this.TryReceivedMessage(args, "user_point", this.UpdateUserPoint);
            // リソース状態更新
            this.TryReceivedMessage(args, "update_resource", this.UpdateResourceStatus);
            // Synchronize
            this.TryReceivedMessage(args, "synchronize_flag", this.Synchronize);
            // WarSynchronize
            this.TryReceivedMessage(args, "war_synchronize_flag", this.WarSynchronize);
            // RPC HANDLE ERROR
            this.TryReceivedMessage(args, "rpcodererror", this.HandleRpcoderError);
            // ShowTileDetail
            this.TryReceivedMessage(args, "show_tile_detail", this.ShowTileDetail);
            // WarShowTileDetail
            this.TryReceivedMessage(args, "war_show_tile_detail", this.WarShowTileDetail);
            // for_quest
            this.TryReceivedMessage(args, "quest_data", this.QuestAccept);
            // for_key_quest
            this.TryReceivedMessage(args, "key_quest_data", this.KeyQuestAccept);
            // for_key_quest_complete
            this.TryReceivedMessage(args, "is_key_quest_complete", this.UpdateKeyQuestComplete);
            // for_quest_complete
            this.TryReceivedMessage(args, "is_quest_complete", this.UpdateQuestComplete);
            // for_tutorial_complete
            this.TryReceivedMessage(args, "is_tutorial_complete", this.UpdateTutorialComplete);
            // クエストの状態更新
            this.TryReceivedMessage(args, "quest_state", this.SetQuestState);
            // change_scene
            this.TryReceivedMessage(args, "change_scene", this.ChangeScene);
            // for_quest_navi
            this.TryReceivedMessage(args, "start_quest_navi", this.StartQuestNaviShow);
            // open_map
            this.TryReceivedMessage (args, "open_map", this.OpenMap);
            // activation_flg
            this.TryReceivedMessage(args, "is_activation", this.ReceivedActivation);
            // バトルレポートを開く
            this.TryReceivedMessage(args, "open_battle_report_id", this.OpenBattleReport);
            // タワーのretModeを取得する
            this.TryReceivedMessage(args, "ret_mode", this.TowerRetMode);
            // PVEレポートを開く
            // タワー固有のレポートID
            this.TryReceivedMessage(args, "open_pve_report_id", this.OpenTowerReport);
            // ロットグループからコロシアム出撃要請
            this.TryReceivedMessage(args, "open_lineup", this.OpenLineup);

            // フレンドリーアライアンスチャット画面呼び出し
            this.TryReceivedMessage(args, "open_friendly_alliance_chat", this.OpenFriendlyAllianceChat);

            // アプリ一覧覚醒画面からのコラボ開始中
            this.TryReceivedMessage(args, "collabo_start", this.CollaboStart);
            // アプリ一覧覚醒画面からのコラボ起動チェック
            this.TryReceivedMessage(args, "collabo_install", this.CollaboInstall);

            isCallHook = true;
        }

        CustomDebug.Log("End CheckURL");

        return isCallHook;
    }

    /// <summary>
    /// 受け取ったワードが含まれているか確認して、含まれていたらイベントを実行する
    /// </summary>
    /// <param name="args">受け取ったメッセージ</param>
    /// <param name="checkKey">確認するメッセージのキー</param>
    /// <param name="receivedAction">処理するイベント</param>
    private void TryReceivedMessage(Dictionary<string, string> args, string checkKey, Action<string> receivedAction)
    {
        string message = null;
        if (args.TryGetValue(checkKey, out message))
        {
            CustomDebug.Log("WebHookKeyName : " + checkKey);
            receivedAction(message);
        }
    }

    /// <summary>
    /// 受け取ったワードが含まれているか確認して、含まれていたらイベントを実行する
    /// </summary>
    /// <param name="args">受け取ったメッセージ</param>
    /// <param name="checkKey">確認するメッセージのキー</param>
    /// <param name="receivedAction">処理するイベント</param>
    /// <param name="checkValue">確認するメッセージのキーに対する値</param>
    private void TryReceivedMessage(Dictionary<string, string> args, string checkKey, Action<string> receivedAction, string checkValue)
    {
        string message = null;
        if (args.TryGetValue(checkKey, out message) && message.Equals(checkValue))
        {
            CustomDebug.Log("WebHookKeyName : " + checkKey);
            receivedAction(message);
        }
    }

    /// <summary>
    /// WebViewを消そうとしたときに行われる処理
    /// </summary>
    bool OnWebViewShouldClose(UniWebView webView)
    {
        // 管理しているWebViewでなければ閉じない
        if (webView != this.uniWebView)
        {
            return false;
        }
        bool isWebViewScene = GameModel.Current.IsCurrentSceneWebView();
        if (!string.IsNullOrEmpty(GameModel.Current.SceneChanger.PrevSceneName) && isWebViewScene)
        {
            uniWebView = null;
            GameModel.Current.SceneChanger.ChangeSceneAfterPop(GameModel.Current.SceneChanger.PrevSceneName);
            return true;
        }
        if (isWebViewScene)
        {
            return false;
        }
        uniWebView = null;
        return true;
    }

    #region Actionイベント

    #region SampleHookViewController Event

    private void WebViewClose(string msg)
    {
        if (msg == "true" || msg == "all")
        {
            GameModel.Current.WebViewController.Close();
        }
        this.OnReceived("WebViewClose", msg);
    }

    #endregion SampleHookViewController Event

    #region SampleHookViewController Call to WebView Event

    private void SceneBack(string isBack)
    {
        GameModel.Current.SceneChanger.Back();
        this.OnReceived("SceneBack", string.Empty);
    }

    private void CardListUpdate(string msg)
    {
        GameModel.Current.InvalidateCards();
        this.OnReceived("CardListUpdate", string.Empty);
    }

    private void SetLoginToken(string loginToken)
    {
        this.OnReceived("SetLoginToken", loginToken);
    }

    /// <summary>
    /// 規約に同意した時の処理
    /// </summary>
    /// <param name="agreement">同意フラグ</param>
    void Agreement(string agreement)
    {
        this.OnReceived("Agreement", agreement);
    }

    /// <summary>
    /// アプリの有効化ができたことをUnity側に伝える
    /// </summary>
    /// <param name="activation">有効化できたかどうかのフラグ [1:有効化あり、0:有効化なし]</param>
    void ReceivedActivation(string activation)
    {
        this.OnReceived("ReceivedActivation", activation);
    }

    private void UpdateUserPoint(string userPointJson)
    {
        GameModel.Current.User.UserPoint = UserPoint.Parse(WWW.UnEscapeURL(userPointJson));
    }

    private void UpdateResourceStatus(string json)
    {
        GameModel.Current.City.UpdateResource(ResourceStatus.Parse(WWW.UnEscapeURL(json)));
    }

    private void Synchronize(string flag)
    {
        Task task = GameModel.Current.Synchronize()
            .ContinueWithTask(() => GameModel.Current.User.GetCouponInfoAsync());

        GameModel.Current.StartTask(task);
    }

    private void WarSynchronize(string flag)
    {
        GameModel.Current.WarSynchronize();
    }

    private void AndroidDialogCallBack(string yesno)
    {
        this.OnReceived("AndroidDialogCallBack", yesno);
    }

    /// <summary>
    /// RpcoderErrorをハンドルする
    /// </summary>
    /// <param name="errorJson">エラーのレスポンスデータ</param>
    private void HandleRpcoderError(string errorJson)
    {
        GameModel.Current.WebViewController.Close();

        API.HandleError(JsonMapper.ToObject(WWW.UnEscapeURL(errorJson)), (errorType, message, targetScene) =>
        {
            var exception = new RpcoderException(errorType, message, targetScene);
            GameModel.Current.HandleRpcoderException(exception);
        });
    }

    // （MapSceneのみ）マップのタイルをタッチする
    private void OpenMapScene(string json, bool isTileDetail, bool isTileFocus = false)
    {
        Position position = Position.Parse(WWW.UnEscapeURL(json));
        GameModel.Current.WorldMap.CurrentTilePoint = new Point(position.X, position.Y);
        GameModel.Current.WorldMap.IsTileDetail = isTileDetail;
        GameModel.Current.WorldMap.IsTileFocus = isTileFocus;

        GameModel.Current.SceneChanger.Change("Map");
    }

    private void ShowTileDetail(string json)
    {
        this.OpenMapScene(json, true, isTileFocus:false);
    }

    private void OpenMap(string json)
    {
        this.OpenMapScene(json, false, isTileFocus:true);
    }

    private void WarShowTileDetail(string json)
    {
        Position position = Position.Parse(WWW.UnEscapeURL(json));
        GameModel.Current.War.MapModel.CurrentTilePoint = new Point(position.X, position.Y);
        GameModel.Current.War.MapModel.IsTileDetail = true;

        GameModel.Current.SceneChanger.Change("WarMap");
    }

    private Quest ParseQuestData(string json)
    {
        json = WWW.UnEscapeURL(json);
        if (json == "null")
        {
            return null;
        }

        // JSONを解析してチュートリアルのフラグを更新する
        var jsonObject = JsonMapper.ToObject(json);
        JsonData tutorialFlagObject;
        if (jsonObject.TryGetValue("tutorial_flg", out tutorialFlagObject))
        {
            GameModel.Current.User.IsTutorial = (string)tutorialFlagObject == "1";
        }

        // JSONをクエストデータにパースする
        var quest = Quest.Parse(json);

        return quest;
    }

    private void QuestAccept(string json)
    {
        GameModel.Current.User.Quest = this.ParseQuestData(json);
    }

    private void KeyQuestAccept(string json)
    {
        GameModel.Current.User.KeyQuest = this.ParseQuestData(json);
    }

    /// <summary>
    /// クエストのコンプリートフラグ更新
    /// </summary>
    /// <param name="isComplete"> [ 1:コンプリートあり、0:コンプリートなし ]</param>
    private void UpdateQuestComplete(string isComplete)
    {
        if (isComplete == "1")
        {
            GameModel.Current.User.SetQuestIsComplete(true);
        }
    }

    /// <summary>
    /// キークエストのコンプリートフラグ更新
    /// </summary>
    /// <param name="isComplete"> [ 1:コンプリートあり、0:コンプリートなし ]</param>
    private void UpdateKeyQuestComplete(string isComplete)
    {
        if (isComplete == "1")
        {
            GameModel.Current.User.SetKeyQuestIsComplete(true);
        }
    }

    /// <summary>
    /// quest_stateの値を変わる
    /// </summary>
    /// <param name="state"></param>
    private void SetQuestState(string state)
    {
        GameModel.Current.User.QuestState = state;
    }

    /// <summary>
    /// チュートリアルのフラグを更新する
    /// </summary>
    /// <param name="isComplete"></param>
    private void UpdateTutorialComplete(string isComplete)
    {
        GameModel.Current.User.IsTutorial = isComplete == "1";
    }

    private void ChangeScene(string targetScneneName)
    {
        GameModel.Current.SceneChanger.Change(targetScneneName);
    }

    /// <summary>
    /// クエストナビゲーションを表示する
    /// </summary>
    /// <param name="assetName">表示するアセットの名称</param>
    private void StartQuestNaviShow(string assetName)
    {
        this.OnReceived("StartQuestNaviShow", assetName);
    }

    /// <summary>
    /// Googleにアイテム情報を問い合わせる
    /// </summary>
    /// <param name="exhibitionIds">Google課金商品リスト(Contents)に表示するPID(ポイントID)</param>
    private void CheckProductIds(string exhibitionIds)
    {
        this.OnReceived("CheckProductIds", exhibitionIds);
    }

    /// <summary>
    /// レシートチェック
    /// </summary>
    /// <param name="receipt">レシートJson</param>
    private void ConfirmReceipt(string receipt)
    {
        if (string.IsNullOrEmpty(receipt))
        {
            GameModel.Current.IndicatorController.EndIndicator();
            return;
        }
        GameModel.Current.IndicatorController.BeginIndicator();
        GameModel.Current.CpCharger.ChargeCp(receipt);
    }

    /// <summary>
    /// WebViewのページがロードしたらイベント発行
    /// </summary>
    /// <param name="Value">値</param>
    private void WebViewLoadFinished(string Value)
    {
        this.OnReceived("WebViewLoadFinished", Value);
    }

    /// <summary>
    /// WebViewのロードに失敗した際のイベント発行
    /// </summary>
    /// <param name="Value">値</param>
    private void WebViewLoadError(string Value)
    {
        this.OnReceived("WebViewLoadError", Value);
    }

    /// <summary>
    /// 購入したレシートデータをサーバに検証依頼するイベント
    /// </summary>
    /// <param name="purchaseData"></param>
    private void AndroidPurchaseSignData(string purchaseData)
    {
        this.OnReceived("AndroidPurchaseSignData", purchaseData);
    }

    /// <summary>
    /// 消費できなかったアイテムがあった場合のイベント
    /// </summary>
    /// <param name="a"></param>
    private void AndroidItemAlreadyOwned(string a)
    {
        this.OnReceived("AndroidItemAlreadyOwned", a);
    }

    /// <summary>
    /// 未成約商品がなかった場合のイベント
    /// </summary>
    /// <param name="isNone"></param>
    private void IsNoRestoreItem(string isNone)
    {
        if (isNone == "true")
        {
            this.OnReceived("IsNoRestoreItem", isNone);
        }
    }

    /// <summary>
    /// バトルレポートをPRC経由せず開く
    /// </summary>
    /// <param name="reportId">バトレポのID</param>
    private void OpenBattleReport(string reportId)
    {
        this.OnReceived("OpenBattleReport", reportId);
    }

    /// <summary>
    /// PVEレポートをPRC経由せず開く
    /// </summary>
    /// <param name="reportId">バトレポのID</param>
    private void OpenTowerReport(string reportId) //PVE
    {
        this.OnReceived("OpenTowerReport", reportId);
    }

    /// <summary>
    /// CornerTrialの対戦リストを取得するためのretModeを取得
    /// </summary>
    /// <param name="retMode">CornerTrialの対戦リスト更新の有無複数対戦は必ず1，単独対戦は必ず0となる</param>
    private void TowerRetMode(string retMode)
    {
        this.OnReceived("TowerRetMode", retMode);
    }

    /// <summary>
    /// コロシアムの対戦ロット事前討伐相手表示のためのLotデータの取得
    /// </summary>
    /// <param name="lotGroupId">ロットグループID</param>
    private void OpenLineup(string lotGroupId)
    {
        this.OnReceived("OpenLineup", lotGroupId);
    }

    /// <summary>
    /// フレンドリーアライアンスチャットURL通知
    /// </summary>
    ///<param name="identifierID">識別ID</param>
    private void OpenFriendlyAllianceChat(string identifierID)
    {
        this.OnReceived("OpenFriendlyAllianceChat", identifierID);
    }

    /// <summary>
    /// アプリ一覧覚醒画面からコラボを開始
    /// </summary>
    /// <param name="json">JSON</param>
    private void CollaboStart(string json)
    {
        // `UnityModalManager.EnableModal()`したくない
        this.OnReceived("CollaboStart", json);
    }

    /// <summary>
    /// アプリ一覧覚醒画面からサブアプリをインストール要求
    /// </summary>
    /// <param name="json">JSON</param>
    private void CollaboInstall(string json)
    {
        this.OnReceived("CollaboInstall", json);
    }
    #endregion SampleHookViewController Call to WebView Event

    private void OnReceived(string s, string v)
    {
        GameModel.Current.HookController.OnReceived(s, v);
    }
    #endregion Actionイベント

    #region 公開関数

    public void OpenURLWithBrowser(string path)
    {
    }

    /// <summary>
    /// WebViewを閉じる
    /// </summary>
    public void Close()
    {
        if (this.uniWebView != null)
        {
            this.uniWebView.Hide();
            this.uniWebView.OnReceivedMessage -= this.OnReceivedMessage;
            this.uniWebView.OnLoadComplete -= this.OnLoadComplete;
            this.uniWebView.OnWebViewShouldClose -= this.OnWebViewShouldClose;
            Destroy(this.uniWebView);
            this.uniWebView = null;
        }

        // WebViewのページが閉じた時のイベントを送信する
        var closed = this.Closed;
        if(closed != null){ closed();}
    }

    /// <summary>
    /// 指定したウィンドウを閉じる
    /// </summary>
    /// <param name="viewId">閉じるウィンドウのビューID</param>
    public void Close(int viewId)
    {
        this.Close();
    }

    /// <summary>
    /// プロフィール画面を開く
    /// </summary>
    /// <param name="userId">ユーザーID</param>
    private void OpenProfile(string userId)
    {
        ProfileController.OpenProfileView(Convert.ToInt32(userId),
                                          () =>
                                          {
                                              this.SetWebViewActive(false);
                                          },
                                          (state) =>
                                          {
                                              this.SetWebViewActive(true);
                                          });
    }

    public bool WebViewGoBack()
    {
        // UniWebViewのWebViewに戻る処理。
        if (this.uniWebView != null)
        {
            this.uniWebView.GoBack();
        }
        return true;
    }

    /// <summary>
    /// ウインドウがアクティブかどうか
    /// </summary>
    /// <param name="active">表示状態</param>
    public void SetWebViewActive(bool active)
    {
        if (this.uniWebView != null)
        {
            if (active)
            {
                this.uniWebView.Show();
            }
            else
            {
                this.uniWebView.Hide();
            }
            this.IsActive = active;
        }
    }

    #endregion 公開関数

    #region 非公開関数
    /// <summary>
    /// インスタンスを作成する
    /// </summary>
    private UniWebView CreateInstance()
    {
        GameObject uniwebviewObj = new GameObject("UniWebviewObject");
        this.uniWebView = uniwebviewObj.AddComponent<UniWebView>();

        this.uniWebView.transform.position = Vector3.zero;
        this.uniWebView.AddUrlScheme("http");
        this.uniWebView.backButtonEnable = true;
        this.uniWebView.OnLoadBegin += this.OnLoadBegin;
        this.uniWebView.OnLoadComplete += this.OnLoadComplete;
        this.uniWebView.OnReceivedMessage += this.OnReceivedMessage;
        this.uniWebView.OnWebViewShouldClose += this.OnWebViewShouldClose;
        this.uniWebView.Hide();
        return this.uniWebView;
    }

    public void ShowGameExitDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
        pluginCallMethod("ShowGameExitDialog", new object[] { title, message, acceptBtnText, declineBtnText });
    }

    public void ShowGameExitDialog(string title, string message, string closeBtnText)
    {
        pluginCallMethod("ShowGameExitDialog", new object[] { title, message, closeBtnText });
    }

    public void ShowReturnTitleDialog(string title, string message, string acceptBtnText, string declineBtnText)
    {
        pluginCallMethod("ShowReturnTitleDialog", new object[] { title, message, acceptBtnText, declineBtnText });
    }

    public bool GetGPUOption()
    {
        bool result;
        using(AndroidJavaObject androidJavaObject = getPluginActivityInstance())
            result = androidJavaObject.Call<bool>("GetGPUOption");

        return result;
    }

    public void SetGPUOption(bool enabled)
    {
        pluginCallMethod("SetGPUOption", new object[] { enabled });
    }
    #endregion 非公開関数
}
