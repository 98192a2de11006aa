/*
 * Opens the mail inbox or the present history in the web view and marks the scene as ready to
 * show.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;

public class MailController : EventDrivenBehavior
{
	[SerializeField]
	private GameObject reloadPrefab;

	void Start()
	{
		bool isActive = true;
		// Each error response shows the reload prefab; the handler is detached when this object's
		// disposables are released.
		GameModel.Current.Errored += ErrorResponsed;
		AddDisposable(GameModel.Current, x =>
		{
			x.Errored -= ErrorResponsed;
		});

		GameModel.Current.WebViewController.Close();
		var user = GameModel.Current.User;
		var showPresentHistry = GameModel.Current.HtmlData.ShowPresentHistry;
		string path = GameModel.Current.HtmlBaseURL;
		// The present history is shown once: the flag is reset so the next visit opens the inbox.
		if (showPresentHistry != null && showPresentHistry.Value == isActive)
		{
			path += "/present/history.php?TSSID=" + user.TssID;
			GameModel.Current.HtmlData.ShowPresentHistry = false;
		}
		else
			path += "/mail/inbox.php?TSSID=" + user.TssID;

		GameModel.Current.WebViewController.Open(path);
		// Tasks are suspended while the web page is shown.
		GameModel.Current.SuspendTasks();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	private void ErrorResponsed()
	{
		Instantiate(reloadPrefab);
	}
}
