/*
 * Connects the tower report web pages to the game. It opens report list or detail pages, hides and
 * resumes the web view around chat, and turns hook messages from the page into calls on
 * PlayTowerBattle or ActivateTowerListView. retMode is shared between the detail page opener and
 * the hook handler, which can overwrite it. Both public delegates are invoked without a null
 * check, so they have to be assigned before matching messages arrive.
 */
using UnityEngine;
using System;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Helpers;

public class TowerWebViewController : EventDrivenBehavior {
    public Action<int, string> PlayTowerBattle;
    public Action<bool> ActivateTowerListView;

    private Action OnChatClosed;

    private static readonly string TowerReportDetailPath = "/pve_report/detail";
    private static readonly string TowerReportListPath = "/pve_report/list";

    private string retMode;

    void Start() {
        GameModel.Current.HookController.MessageReceived += OnMessageReceived;
        // The matching unsubscribe is registered through AddDisposable.
        AddDisposable(GameModel.Current.HookController,
            x => x.MessageReceived -= OnMessageReceived);
        GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;
    }

    public void OpenWebViewOfTowerReportDetail(int reportId, string retMode) {
        this.retMode = retMode;
        // For report 5 and mode list, the extra query is &report_id=5&ret_mode=list.
        var combinedPath = string.Format("&{0}={1}&{2}={3}",
            "report_id", reportId, "ret_mode", retMode);
        GameModel.Current.OpenPage(TowerReportDetailPath, combinedPath);
        // The web view is made visible only when no NGUI view is open.
        GameModel.Current.WebViewController.SetWebViewActive(!NGUIRoot.Instance.IsNGUIViewOpen);
    }

    public void OpenWebViewOfTowerReportList() {
        GameModel.Current.OpenPage(TowerReportListPath);
        GameModel.Current.WebViewController.SetWebViewActive(!NGUIRoot.Instance.IsNGUIViewOpen);
    }

    public void OnChatOpen() {
        if (GameModel.Current.WebViewController.IsOpenWebPage) {
            GameModel.Current.WebViewController.SetWebViewActive(false);
            // ResumeWebView is queued only when a page was open, so closing chat re-shows only a
            // web view that this method hid.
            OnChatClosed += ResumeWebView;
        }
    }

    public void OnChatClose() {
        if (OnChatClosed != null) {
            OnChatClosed();
            OnChatClosed -= ResumeWebView;
        }
    }

    void ResumeWebView() {
        GameModel.Current.WebViewController.SetWebViewActive(true);
    }

    void OnMessageReceived(string hookMethodName, string value) {
        if (String.IsNullOrEmpty(value)) {
            CustomDebug.Log("HookMessage :値がありません");
            return;
        }

        switch (hookMethodName) {
            case "OpenTowerReport":
                CustomDebug.Log(string.Format("HookMessage [reportId]:{0}", value));
                var reportId = int.Parse(value);
                PlayTowerBattle(reportId, retMode);
                break;

            case "TowerRetMode":
                CustomDebug.Log(string.Format("HookMessage [retMode]:{0}", value));
                retMode = value;
                break;

            case "WebViewClose":
                CustomDebug.Log(string.Format("HookMessage [close]:{0}", value));
                if (value == "true") {
                    ActivateTowerListView(true);
                }
                break;

            default:
                break;
        }
    }
}
