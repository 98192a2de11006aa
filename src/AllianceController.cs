/*
 * Opens the alliance web pages in the in-game web view and keeps enough state to reopen them.
 * Start reads the request left in GameModel.Current.HtmlData, builds the URL, caches the request
 * and resets HtmlData. On an error, a reload button puts the cached request back. A web hook
 * asking for a friendly alliance's chat closes the web view, and when the chat closes the friendly
 * alliance list is reopened unless a fade-out is under way.
 */
using Solleren.TSS;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using UnityEngine;

public class AllianceController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab; // リロードボタン生成


    //リロード時に必要
    private HtmlUseData.PageState pageStateCache;//開く時に最初に見に行くページ
    private int?                selectAllianceIDCache;//アライアンスTOPで　選択しているアライアンス
    private bool                opensFromChatCache;//チャット画面から来たかどうか


    private void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        // Each subscription is paired with the matching removal, registered through AddDisposable.
        AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);

        GameModel.Current.HookController.MessageReceived += OnMessageReceived;
        AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= OnMessageReceived);

        GameModel.Current.WebViewController.Close();

        var htmlData = GameModel.Current.HtmlData;
        var url = GetOpenURL(htmlData.OpenPageState, htmlData.SelectAllianceId, htmlData.OpensFromChat);

        GameModel.Current.WebViewController.Open(url);
        // The request is cached before HtmlData is reset below, because the reset would otherwise
        // lose what the reload handler needs.
        CacheHTMLData(htmlData.OpenPageState, htmlData.SelectAllianceId, htmlData.OpensFromChat);

        htmlData.OpenPageState = HtmlUseData.PageState.None;
        htmlData.ShowAllianceManage = null;
        htmlData.SelectAllianceId = null;
        htmlData.OpensFromChat = false;


        GameModel.Current.SuspendTasks();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    /// <summary>
    /// 開くページのURLを返す
    /// </summary>
    private string GetOpenURL(HtmlUseData.PageState pageState, int? selectAllianceID, bool opensFromChat)
    {
        var baseURL = GameModel.Current.HtmlBaseURL;
        var pageURLBase = GetPageURLBase(pageState);
        // A null ShowAllianceManage counts as false. When it is true, the manage page replaces the
        // page chosen by pageState, while the parameters still follow pageState.
        var showAllianceManage = (bool?)GameModel.Current.HtmlData.ShowAllianceManage ?? false;
        if (showAllianceManage)
        {
            pageURLBase = "/alliance/manage.php";
        }
        var parameters = GetURLParameters(pageState, selectAllianceID, opensFromChat);
        // For example, AlllianceTop with alliance 5 opened from chat gives HtmlBaseURL +
        // "/alliance/index.php?TSSID=" + the user's TssID + "&id=5&chat_ret=1".
        return baseURL + pageURLBase + parameters;
    }

    private string GetPageURLBase(HtmlUseData.PageState pageState)
    {
        switch (pageState)
        {
            case HtmlUseData.PageState.FriendlyAllianceList:
                return "/alliance/friendly_alliance_list.php";
            case HtmlUseData.PageState.AntagonisticAllianceList:
                return "/alliance/hostile_alliance_list.php";
            case HtmlUseData.PageState.AlllianceTop:
            case HtmlUseData.PageState.None:
            default:
                return "/alliance/index.php";
        }
    }

    private string GetURLParameters(HtmlUseData.PageState pageState, int? selectAllianceID, bool opensFromChat)
    {
        var parameters = "?TSSID=" + GameModel.Current.User.TssID;
        // The alliance id is sent only for top-page states; FriendlyAllianceList with id 5 yields
        // just the TSSID parameter.
        if (OpensAllianceTop(pageState) && selectAllianceID.HasValue)
        {
            parameters += "&id=" + selectAllianceID.Value;
        }
        if(opensFromChat)
        {
            parameters += "&chat_ret=1";
        }
        return parameters;
    }

    private bool OpensAllianceTop(HtmlUseData.PageState pageState)
    {
        return pageState != HtmlUseData.PageState.FriendlyAllianceList
            && pageState != HtmlUseData.PageState.AntagonisticAllianceList;
    }

    private void CacheHTMLData(HtmlUseData.PageState pageState, int? selectAllianceID, bool opensFromChat)
    {
        pageStateCache      = pageState;
        selectAllianceIDCache = selectAllianceID;
        opensFromChatCache  = opensFromChat;
    }


    private void ErrorResponsed()
    {
        var reloadObj = Utility.InstantiateGetComponent<CommonReloadObject>(null, reloadPrefab);
        // The handler writes the cached request back into HtmlData, the same fields Start reads to
        // build its URL.
        reloadObj.Reloading += () =>
        {
            GameModel.Current.HtmlData.OpenPageState = pageStateCache;
            GameModel.Current.HtmlData.SelectAllianceId = selectAllianceIDCache;
            GameModel.Current.HtmlData.OpensFromChat = opensFromChatCache;
        };
    }

    private void OnMessageReceived(string hookMethodName, string value)
    {
        int allianceID;
        // Only this hook name is handled, and only when its value parses as an integer alliance
        // id; other messages are ignored.
        if (hookMethodName == "OpenFriendlyAllianceChat" && int.TryParse(value, out allianceID))
        {
            GameModel.Current.OpenFriendlyAllianceChat(allianceID);
            GameModel.Current.WebViewController.Close();

            // Subscribed after the chat is opened. OpenFriendlyAllianceList removes itself, so it
            // runs once per opened chat.
            GameModel.Current.ChatClosed += OpenFriendlyAllianceList;
        }
    }

    private void OpenFriendlyAllianceList()
    {
        // The web view is not reopened while a fade-out is in progress, but the handler still
        // unsubscribes below.
        if (!GameModel.Current.SceneChanger.IsFadeOut) // 遷移操作をしていなかったら
        {
            // Unless ShowAllianceManage has been set again since Start cleared it, this builds the
            // friendly list URL with no id parameter.
            var url = GetOpenURL(HtmlUseData.PageState.FriendlyAllianceList, null,
                GameModel.Current.HtmlData.OpensFromChat);
            GameModel.Current.WebViewController.Open(url);
        }
        GameModel.Current.ChatClosed -= OpenFriendlyAllianceList;
    }
}
