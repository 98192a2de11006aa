/*
 * Entry behaviour for the alliance dungeon info screen. On Start it creates the event controller,
 * which builds the view, and begins the indicator and adjusts the screen. It then requests the
 * member status list. The scene is reported ready when that request completes, even if it failed.
 * A GameModel error spawns the reload prefab, and chat opening or closing hides or shows the view.
 * Every subscription is undone through AddDisposable.
 */
using Solleren.TSS.Constant;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class DungeonAllianceInfoController : EventDrivenBehavior
{

    [SerializeField]
	GameObject reloadPrefab;

	DungeonAllianceInfoEventController eventController;

    void Start()
    {
        eventController = new DungeonAllianceInfoEventController();
        var currentGameModel = GameModel.Current;
        currentGameModel.IndicatorController.BeginIndicator();
		currentGameModel.Errored += ErrorResponsed;
		AddDisposable (currentGameModel, x => x.Errored -= ErrorResponsed);
        currentGameModel.SceneChanger.AdjustScreen();
        // The callback ignores its response, so readiness is signalled whether or not the request
        // failed.
        eventController.OnReload(res =>currentGameModel.SceneChanger.NotifyThatSceneChangeIsReady());
        Solleren.TSS.Models.GameModel.Current.ChatOpened += eventController.OnChatOpen;
        Solleren.TSS.Models.GameModel.Current.ChatClosed += eventController.OnChatClose;

        AddDisposable(()=>{
            Solleren.TSS.Models.GameModel.Current.ChatOpened -= eventController.OnChatOpen;
            Solleren.TSS.Models.GameModel.Current.ChatClosed -= eventController.OnChatClose;
        });
    }

    void ErrorResponsed ()
    {
        GameObject.Instantiate (reloadPrefab);
    }
}
