/*
 * Opens the report web page when its scene starts and hands battle-report playback from the page
 * to a native view. Start subscribes to error and hook-message events and registers their removal
 * through AddDisposable. It then picks the page path and query from the HtmlData page state,
 * resets that state, opens the page and tells the scene changer the scene is ready. An
 * "OpenBattleReport" hook message fetches the report by id, plays it, and then opens its detail
 * page.
 */
using System;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using UniRx;

public class ReportController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;
    [SerializeField]
    private BattlePlaybackView battlePlaybackView;

    void Start()
    {
        // Every error response spawns a reload prefab. The handler is removed again through the
        // disposable registered next.
        GameModel.Current.Errored += ErrorResponsed;
        this.AddDisposable(GameModel.Current, (x) => { x.Errored -= ErrorResponsed; });

        GameModel.Current.HookController.MessageReceived += OnMessageReceived;
        this.AddDisposable(GameModel.Current.HookController,
                           (x) => { x.MessageReceived -= OnMessageReceived; });

        string path = "/report/list";
        string requestParam = null;
        // Picks the request from how the page was reached. GetWarParams(1, 0) yields
        // "&war_flg=1&strife_flg=0" for war reports; other states use war_flg=0.
        switch (GameModel.Current.HtmlData.OpenPageState) {

        case HtmlUseData.PageState.WarReport: 
            requestParam = GetWarParams(1, 0);
            break;

        case HtmlUseData.PageState.AllianceTileReport: 
            path = "/alliance/report";
            // MapTilePos is prepended to the flags and then cleared, so a later visit does not
            // reuse the tile position.
            requestParam = GameModel.Current.HtmlData.MapTilePos + GetWarParams(0, 0);
            GameModel.Current.HtmlData.MapTilePos = string.Empty;
            break;

        default:
            // Only the plain report list clears the user's stored report info before loading.
            GameModel.Current.User.ClearReportInfo();
            requestParam = GetWarParams(0, 0);
            break;
        }

        // Resetting to None makes the next entry fall into the default branch unless a caller sets
        // a state again.
        GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;
        GameModel.Current.OpenPage(path, requestParam);
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private string GetWarParams(int warFlag, int strifeFlag)
    {
        return string.Format("&{0}={1}&{2}={3}",
            "war_flg", warFlag,
            "strife_flg", strifeFlag);
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }

    private void OnMessageReceived(string _HookMethodName, string _value)
    {
        if (_HookMethodName == "OpenBattleReport")
        {
            // Int32.Parse throws FormatException if the hook value is not an integer.
            int reportId = Int32.Parse(_value);
            GameModel.Current.IndicatorController.BeginIndicator();
            GameModel.Current.BattleReport.GetBattleReport(reportId)
                      .OnComplete((t) => {
                          // The indicator is ended before the error check, so a failed fetch also
                          // removes it. On error nothing is played.
                          GameModel.Current.IndicatorController.EndIndicator();
                          if (t.Error == null)
                          {
                              battlePlaybackView.PlayReport(
                                  t.Result,
                                  delegate
                                  {
                                      // Runs after playback. Report id 42 opens "/report/detail"
                                      // with "&id=42&m=&u=0".
                                      GameModel.Current.OpenPage(
                                          "/report/detail",
                                          "&id=" + reportId.ToString() + "&m=&u=0");
                                      // The web view is reactivated only when no NGUI view is open
                                      // on top.
                                      GameModel.Current.WebViewController.SetWebViewActive(
                                          !NGUIRoot.Instance.IsNGUIViewOpen);
                                  }
                              );
                          }
                      });
        }
    }
    
}
