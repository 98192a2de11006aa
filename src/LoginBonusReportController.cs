/*
 * Loads the login bonus report list when the scene starts, with the busy indicator shown until the
 * request completes and a reload prefab created on any model error. On success it builds the list
 * view and hides it while chat is open; either way the scene changer is told the scene is ready.
 * Event handlers are removed through AddDisposable.
 */
using UnityEngine;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;


public class LoginBonusReportController : EventDrivenBehavior
{
    [SerializeField]
    private GameObject reloadPrefab;	
    [SerializeField]
    private GameObject loginBonusReportPrefab;
    private GameObject mainView;
    
	private void Start()
	{
        var model = GameModel.Current;

		model.IndicatorController.BeginIndicator();
        model.Errored += ErrorResponsed;
        this.AddDisposable(model, x => x.Errored -= ErrorResponsed);
		model.SceneChanger.AdjustScreen();
		model.LoginBonus.RequestGetLoginBonusReportList()
			.OnComplete(t => {
				model.IndicatorController.EndIndicator();
				if(t.HasError == false) {
					var view = NGUIRoot.InstantiateGetComponent<LoginBonusReportListView>(loginBonusReportPrefab);
					view.SetParams(t.Result.LoginBonusReportList);
                    mainView = view.gameObject;
                    // mainView is only assigned on success, and the chat handlers are only
                    // attached here, so mainView is set whenever they run.
                    GameModel.Current.ChatOpened += ChatOpened;
                    GameModel.Current.ChatClosed += ChatClosed;
                    AddDisposable(() => {
                        GameModel.Current.ChatOpened -= ChatOpened;
                        GameModel.Current.ChatClosed -= ChatClosed;    
                    });
                }
                model.SceneChanger.NotifyThatSceneChangeIsReady();
            });
	}

    private void ErrorResponsed()
    {
        Instantiate(reloadPrefab);
    }
    
    private void ChatOpened()
    {
        mainView.SetActive(false);
    }
    private void ChatClosed()
    {
        mainView.SetActive(true);
    }
}
