/*
 * Opens a web form in a web view, passing the login token and world id as query parameters, then
 * returns to the Title scene when the page reports that the web view was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using Solleren.TSS.Helpers;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.ViewModels;
using Solleren.TSS.Models.Login;

public class StopAccountExplanationController : EventDrivenBehavior
{
	void Start()
	{
		GameModel.Current.HookController.MessageReceived += HookReceived;
		AddDisposable(GameModel.Current.HookController,
				x => x.MessageReceived -= HookReceived);

		// Reset first, because the next step builds the form address from HtmlBaseURL.
		GameModel.Current.ResetHtmlAndAPIBaseURL();

		GameModel.Current.OpenWithWebViewClosePanel(
			GameModel.Current.HtmlBaseURL +
			"/form/explanation_form.php?" +
			"t=" + GameModel.Current.LoginInfo.LoginToken + "&" +
			"s=" + GameModel.Current.World.WorldId, null);
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}
	private void HookReceived(string _HookMethodName, string _value)
	{
		if (_HookMethodName == "WebViewClose")
		{
			GameModel.Current.SceneChanger.Change("Title");
		}
	}
}
