/*
 * Drives the quest screen. Start logs a KPI event, subscribes to web-view hook messages and to
 * model errors, opens the quest web page, and then reports that the scene is ready. A hook named
 * StartQuestNaviShow is unescaped, parsed as JSON, and handed to the navigation controller, and
 * every reported error spawns the reload prefab.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Infrastructure.Extension;
using Solleren.TSS.Models;
using AssetBundleControl;
using Solleren.TSS.Constant;
using Solleren.IteratorTasks;
using Solleren.TSS.Constant.Term;

/// <summary>
/// 探索クエストの制御クラス
/// </summary>
public class QuestController : EventDrivenBehavior
{
    /// <summary>
    /// 探索クエストナビモジュール用のコントローラです。
    /// </summary>
    [SerializeField]
    private QuestNavigationController navigationController;

    /// <summary>
    /// やり直すボタンなど、Web ViewerからUnityへのI/Fに失敗があった場合のプレ・ファブです。
    /// </summary>
    [SerializeField]
    private GameObject reloadPrefab;

    /// <summary>
    /// Asset による実行時処理を受け付けるメソッド。
    /// </summary>
    private void Start()
    {
        GameModel.Current.KpiDriver.LogEvent("GameStart");

        GameModel.Current.HookController.MessageReceived += HookRecieved;
        // Each subscription is registered together with its matching unsubscribe, so the handlers
        // are detached through the base class's disposables.
        AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= HookRecieved);

        GameModel.Current.Errored += ErrorResponsed;
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        string tssid = GameModel.Current.User.TssID;

        GameModel.Current.WebViewController.Close();
        string url = string.Empty;
        // A pending quest id is used once and then cleared, so it opens the tutorial page only on
        // this start; for example, id 7 gives HtmlBaseURL + "/quest/tutorial.php?id=7". Otherwise
        // the index page for the user's TssID is opened.
        if (!string.IsNullOrEmpty(GameModel.Current.URLQuestID))
        {
            url = GameModel.Current.HtmlBaseURL + "/quest/tutorial.php?id=" + GameModel.Current.URLQuestID;
            GameModel.Current.URLQuestID = null;
        }
        else
        {
            url = GameModel.Current.HtmlBaseURL + "/quest/index.php?TSSID=" + tssid;
        }
        GameModel.Current.WebViewController.Open(url);

        // Called only after the web view has been asked to open the page.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        navigationController = null;
        reloadPrefab = null;
    }

    /// <summary>
    /// エラー時処理
    /// </summary>
    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }

    /// <summary>
    /// Javascript to Unity のハンドラ
    /// </summary>
    /// <param name="hook_name">フック名</param>
    /// <param name="assetDataJson">URLエンコーディングされたJSON文字列</param>
    private void HookRecieved(string hook_name, string assetDataJson)
    {
        // Any other hook name is ignored.
        if (hook_name == "StartQuestNaviShow")
        {
            string assetName = null;
            string sceneName = null;
            // The payload is unescaped before parsing. A missing key leaves its name null, and a
            // null asset name makes StartQuestNavi return without showing anything.
            string dataString = UnityEngine.WWW.UnEscapeURL(assetDataJson);
            var dataObject = LitJson.Solleren.JsonMapper.ToObject(dataString);

            LitJson.Solleren.JsonData data;
            if (dataObject.TryGetValue("asset_name", out data))
            {
                assetName = (string)data;
            }

            if (dataObject.TryGetValue("next_scene_name", out data))
            {
                sceneName = (string)data;
            }

            navigationController.StartQuestNavi(assetName, sceneName);
        }
    }
}
