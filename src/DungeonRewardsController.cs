/*
 * Shows a dungeon reward page in a web view and lets that page open a native lineup view. Start
 * subscribes to game model errors, chat open and close, and hook messages, and hands each
 * unsubscription to AddDisposable. It then opens the reward page, builds the panel and its lineup
 * view, and reports the scene as ready. An "OpenLineup" hook closes the web view, parses the
 * hook's JSON, and opens the lineup; the lineup's callback reopens the web view at the returned
 * URL.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.WebApi;
using Solleren.TSS.WebApi.Models;

public class DungeonRewardsController : EventDrivenBehavior
{
    [SerializeField]
    Prefab panelPrefab;
    [SerializeField]
    Prefab reloadPrefab;

    DungeonRewardsView dungeonRewardsView;
    LineupView lineupView;

    void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);
        // The dungeon id goes in as a query fragment, so an id of 12 yields "&id=12".
        GameModel.Current.OpenPage(GameModel.Current.HtmlData.DungeonRewardPhpPath, "&id=" + GameModel.Current.HtmlData.DungeonIdForReward);
        GameModel.Current.ChatOpened += OnChatOpened;
        GameModel.Current.ChatClosed += OnChatClosed;
        AddDisposable(() =>
        {
            GameModel.Current.ChatOpened -= OnChatOpened;
            GameModel.Current.ChatClosed -= OnChatClosed;
        });

        GameModel.Current.HookController.MessageReceived += HookReceived;
        this.AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= HookReceived);

        dungeonRewardsView = NGUIRoot.InstantiateGetComponent<DungeonRewardsView>(panelPrefab.gameObject);
        lineupView = dungeonRewardsView.InitializeAndGetLineupView();
        lineupView.InitializeUI(dungeonRewardsView.gameObject);
        // This runs last, after the panel and lineup view exist, so the scene is reported ready
        // only once its UI is built.
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private void OnChatOpened()
    {
        // Chat and the reward panel are shown one at a time: opening chat hides the panel and
        // closing it shows the panel again.
        Utility.SetActiveSelf(dungeonRewardsView.gameObject, false);
    }

    private void OnChatClosed()
    {
        Utility.SetActiveSelf(dungeonRewardsView.gameObject, true);
    }

    private void HookReceived(string hookMethodName, string value)
    {
        if (hookMethodName == "OpenLineup")
        {
            int lotGroupId;
            string backURL;

            // The web view closes before the payload is parsed, so it stays closed even when
            // parsing fails and no lineup opens.
            GameModel.Current.WebViewController.Close();

            if (JsonTryParseData(value, out lotGroupId, out backURL))
            {
                lineupView.Open(lotGroupId, () =>
                {
                	GameModel model = GameModel.Current;
                    // The return URL is the base URL plus the page-supplied back_url, with the
                    // user's TSSID appended as a query parameter.
                    model.WebViewController.Open(model.HtmlBaseURL + backURL + "&TSSID=" + model.User.TssID);
                });
            }
        }
    }

    private bool JsonTryParseData(string json, out int lotGroupId, out string backURL)
    {
        // Unescaping, parsing and both casts share one try block, so any exception gives false
        // with lotGroupId 0 and backURL null.
        try {
            var decodedJson = WWW.UnEscapeURL(json);
            var item = LitJson.Solleren.JsonMapper.ToObject(decodedJson);
            LitJson.Solleren.JsonData jsonData;

            item.TryGetValue("lot_group_id", out jsonData);
            lotGroupId = (int)jsonData;
            item.TryGetValue("back_url", out jsonData);
            backURL = (string)jsonData;
        } catch {
            lotGroupId = 0;
            backURL = null;
            return false;
        }
        return true;
    }

    void ErrorResponsed()
    {
        // Each error creates a new reload prefab instance, so repeated errors stack several
        // instances.
        Instantiate(reloadPrefab.gameObject);
    }
}
