/*
 * Opens the duel tournament page in the shared web view when the scene starts, and creates a
 * reload prefab each time the game model raises Errored. The handler is removed through
 * AddDisposable so the subscription does not outlive this behaviour.
 */
using Solleren.TSS.Models;
using UnityEngine;
using UnityEngine.UI;
using Solleren.TSS.Infrastructure;
using EZGUI;

public class DuelPlayTableController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;

    void Start()
    {
        GameModel.Current.Errored += this.ErrorResponsed;
        AddDisposable(GameModel.Current, x => { x.Errored -= this.ErrorResponsed; });

        // Only a ShowLeagueDuel value equal to true selects the league path; every other value
        // uses /pvp.
        var path = (GameModel.Current.HtmlData.ShowLeagueDuel == true) ? "/pvp_league" : "/pvp";
        GameModel.Current.WebViewController.Close();
        var url = GameModel.Current.HtmlBaseURL + path + "/tournament.php?TSSID=" + GameModel.Current.User.TssID;
        GameModel.Current.WebViewController.Open(url);
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        this.reloadPrefab = null;
    }

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
}
