/*
 * Opens the war best-record page picked by the pending HtmlData page state, then reports the scene
 * ready. Any Errored event on the game model during this scene instantiates the reload prefab.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class WarRecordController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    private void Start()
    {
        GameModel.Current.Errored += this.ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= this.ErrorResponsed);

        string path = string.Empty;

        switch (GameModel.Current.HtmlData.OpenPageState)
        {
            case HtmlUseData.PageState.WarPersonalRecord:
                path = "/war/best_record";
                break;
            case HtmlUseData.PageState.WarAllianceRecord:
                path = "/war/alliance_best_record";
                break;
        }

        // The state is reset to None so the request is used once; a state other than the two cases
        // leaves the path empty, and that empty path is opened.
        GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.None;
        GameModel.Current.OpenPage(path);
        
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
