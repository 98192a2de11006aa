/*
 * Shows the area dungeon report panel. On PrePareToOpen it fetches the reports from infoInterface.
 * The first time the list is non-empty, it loads the panel prefab from Resources, initializes it,
 * and wires its close, next, scene-change and show-report callbacks to actionInterface. After that
 * each open only refreshes the panel. OnClosing unsubscribes and destroys the panel, so the next
 * open builds a fresh one.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class AreaDungeonSearchResultView : AreaDungeonView
{
    const string PrefabPath = "Dungeon/Prefabs/";

    const string DungeonReportPanelPath = "GoalReportPanel";

    DungeonReportView reportView;

    public AreaDungeonSearchResultView ()
    {
    }

    public override void PrePareToOpen ()
    {
        // The reports are re-read on every open, so the panel always reflects the latest data.
        var areaDungeonReports = infoInterface.GetAreaDungeonReports ();
        SetReportData (areaDungeonReports);
    }

    protected override void OnClosing ()
    {
        if (reportView) {
            Utility.SetActiveSelf (reportView.gameObject, false);
            // Handlers are detached before Destroy so the panel holds no delegates back into this
            // view.
            reportView.onClose -= OnDungeonReportViewClose;
            reportView.onNext -= OnDungeonReportViewClose;
            GameObject.Destroy (reportView.gameObject);
            reportView = null;
        }
    }

    void SetReportData (List<AreaDungeonReport> areaDungeonReports)
    {
        // An empty list returns before the panel exists, leaving reportView null;
        // OpenDungeonReportView and CloseDungeonReportView then do nothing.
        if (areaDungeonReports.Count <= 0) {
            return;
        }

        if (reportView == null) {
            CreateReportPanel ();
            var dungeonCardModel = infoInterface.GetDungeonCardModel ();
            reportView.Initialize (dungeonCardModel, DungeonReportView.ReportType.AreaDungeon, infoInterface.GetCurrentSceneName (), infoInterface.CanTapChangeSceneButton ());
            // Both Close and Next end up closing the whole search result view through the same
            // handler.
            reportView.onClose += OnDungeonReportViewClose;
            reportView.onNext += OnDungeonReportViewClose;
            reportView.SetDelegateForAreaDungeon (OnChangeScene, OnShowReport);
        }
        reportView.RefreshView (areaDungeonReports);
    }

    void CreateReportPanel ()
    {
        // The resource path is "Dungeon/Prefabs/" plus "GoalReportPanel".
        var targetResourcePath = PrefabPath + DungeonReportPanelPath;
        var obj = Resources.Load (targetResourcePath) as GameObject;
        reportView = EZGUIOverlayCamera.InstantiateGetComponent<DungeonReportView> (obj, true);
    }

    void OnDungeonReportViewClose ()
    {
        actionInterface.CloseSearchResultView ();
    }

    void OnChangeScene ()
    {
        CustomDebug.Log ("OnChangeScene");
        actionInterface.OnTapChangeScene ();
    }

    void OnShowReport (AreaDungeonReport report)
    {
        actionInterface.OnTapShowReport (report);
    }

    public void OpenDungeonReportView ()
    {
        // These only toggle the existing panel; they never create it.
        if (reportView) {
            Utility.SetActiveSelf (reportView.gameObject, true);
        }
    }

    public void CloseDungeonReportView ()
    {
        if (reportView) {
            Utility.SetActiveSelf (reportView.gameObject, false);
        }
    }
}
