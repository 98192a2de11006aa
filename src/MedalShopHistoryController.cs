/*
 * Opens the medal history page and marks the scene ready, instantiating reloadPrefab on each model
 * error while the handler stays subscribed until AddDisposable's cleanup removes it.
 */
using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class MedalShopHistoryController : EventDrivenBehavior
{
    [SerializeField] private GameObject reloadPrefab;
    
    void Start()
    {
        GameModel.Current.Errored += this.ErrorResponsed;
        this.AddDisposable(GameModel.Current, x => x.Errored -= this.ErrorResponsed);
        
        GameModel.Current.OpenPage("/medal/history");
        GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
    }

    private void ErrorResponsed()
    {
        var reload = Instantiate(reloadPrefab) as GameObject;
    }
}
