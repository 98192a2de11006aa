/*
 * Runs the web view scene. Start shows the requested page and snapshots its open parameters before
 * clearing them. On any model error it spawns a reload object that restores that snapshot when
 * reloading.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class WebViewController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    private WebViewModel.WebViewOpenParam pageParamCache;

    private void Start()
    {
        GameModel.Current.Errored += ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= ErrorResponsed);
        GameModel.Current.SceneChanger.AdjustScreen();
        GameModel.Current.WebView.ShowWebViewPage();
        // The copy is taken before ClearWebViewOpenParams, so the cache still holds the page
        // parameters that ErrorResponsed restores.
        this.pageParamCache = GameModel.Current.WebView.DeepCopyPageParam();
        GameModel.Current.WebView.ClearWebViewOpenParams();
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.reloadPrefab = null;
    }

    private void ErrorResponsed()
    {
        var reloadObj = Utility.InstantiateGetComponent<CommonReloadObject>(null, reloadPrefab);
        reloadObj.Reloading += () => GameModel.Current.WebView.PageParam = this.pageParamCache;
    }
}
