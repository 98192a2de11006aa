/*
 * Runs a campaign scene that shows a web page inside the game and returns to another scene when it
 * is closed. Start prepares the screen, signals that the scene is ready, and subscribes to web
 * view hook messages and model errors, pairing each subscription with its removal through
 * AddDisposable. A loading indicator starts before the page opens and ends when the web view
 * reports that loading finished or failed. Errors spawn reloadPrefab.
 */
using UnityEngine;
using Solleren.TSS.CameraBehavior;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.FxModels;
using Solleren.TSS.Infrastructure;

public class CampaignController : EventDrivenBehavior
{
    [SerializeField] private GameObject reloadPrefab;
	void Start () {

		GameModel.Current.SceneChanger.AdjustScreen();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();

        GameModel.Current.HookController.MessageReceived += OnMessageReceived;
        AddDisposable(GameModel.Current.HookController, x => x.MessageReceived -= OnMessageReceived);

        // message to visible loading indicator
        GameModel.Current.IndicatorController.BeginIndicator();

        // message to event when error occured
        GameModel.Current.Errored += this.ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= this.ErrorResponsed);

        // open
        GameModel.Current.OpenWithWebViewClosePanel(GameModel.Current.HtmlBaseURL + "/login_news/index.php?TSSID=" + GameModel.Current.User.TssID, OnCloseButton );
	}

    private void OnMessageReceived(string _HookMethodName, string _value)
    {
        // finish page indicator
        if (_HookMethodName == "WebViewLoadFinished" || _HookMethodName == "WebViewLoadError")
        {
            GameModel.Current.IndicatorController.EndIndicator();
        }
    }

    private void OnCloseButton()
    {
        // The default destination is "City"; a saved preference can override it for one visit.
        string sceneName = "City";
     
        if (PlayerPrefs.HasKey("CampaignNextSceneName"))
        {
            sceneName = PlayerPrefs.GetString("CampaignNextSceneName", string.Empty);
            if (sceneName == string.Empty)
            {
                sceneName = "City";
            }
            // The key is deleted and saved after being read, so the override applies only once and
            // later closes fall back to "City".
            PlayerPrefs.DeleteKey("CampaignNextSceneName");
            PlayerPrefs.Save();
        }
        GameModel.Current.SceneChanger.Change(sceneName);
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
