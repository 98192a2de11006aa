/*
 * Shows the final registration confirmation and starts the registration task the caller supplies.
 * After success it plays the goddess ending speech before changing to the first game scene. In an
 * advanced world that is not already a follow-up registration, success first shows a completion
 * dialog and an offer to register in another advanced world. Cancelling that offer leads to the
 * same ending speech.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using static CommonDialogWindow;
using UnityEngine;
using EZGUI;
using System;

public class UserRegistrationBaseView
{
	private readonly UserRegistrationModel registrationModel;
	private readonly UIPanelManager panelManager;
	private readonly GoddessSpeechView goddessSpeechView;

	public UserRegistrationBaseView(UserRegistrationModel registrationModel, UIPanelManager panelManager, GoddessSpeechView goddessSpeechView)
	{
		this.registrationModel = registrationModel;
		this.panelManager = panelManager;
		this.goddessSpeechView = goddessSpeechView;
	}
	
	public void CallConfirmDialog(System.Func<Task> createRegistrationTask, System.Action onCancel)
	{
		GameModel.Current.ShowDialog(
			registrationModel.RegistrationConfirmationText,
			new ButtonStruct(TermDefinition.Instance.Confirm, f =>
			{
				// Registration starts before the dialog closes. The other button closes first and
				// then runs onCancel, if given.
				GameStart(createRegistrationTask);
				GameModel.Current.CloseDialog();
			}),
			new ButtonStruct(TermDefinition.Instance.NeedChange, f =>
			{
				GameModel.Current.CloseDialog();
				if(onCancel != null)
					onCancel();
			}));
	}

	public void CallCheckBoxConfirmDialog(System.Func<Task> createRegistrationTask, string worldName, string directionName)
	{
		// worldName fills both the first and third placeholders of the message; the check box text
		// gets it with a leading markup prefix.
		string text = string.Format(TermDefinition.Instance.SplitUnionConfirmDialogMessage, worldName, directionName, worldName);
		string checkBoxMessage = string.Format(TermDefinition.Instance.SplitUnionConfirmDialogCheckBoxMessage, "[#FF3C3C]" + worldName);
		GameModel.Current.ShowCheckBoxConfirmDialog(
			text,
			checkBoxMessage,
			CommonDialogWindow.DialogSize.XLarge,
			() =>
			{
				GameStart(createRegistrationTask);
			});

	}

	public void GameStart(System.Func<Task> createRegistrationTask)
	{
		Task registerTask = createRegistrationTask();
		// Only success continues; on error nothing happens here. The task gets a two-minute
		// timeout.
		registerTask.OnComplete(t => {
			if (t.Error == null) {
				OnCompleteRegister();
			}
		});
		GameModel.Current.StartTask(registerTask, timeoutSeconds: 2*60);
	}

	/// <summary>
	/// 登録成功時の処理
	/// </summary>
	private void OnCompleteRegister()
	{
		if (registrationModel.IsAdvancedWorld && !registrationModel.NextRegistrationMode)
		{
            CustomDebug.Log("OnCompleteRegister: Advanced World");
			GameModel.Current.ShowOkDialog(
				"[#FF3C3C]" + string.Format(TermDefinition.Instance.RegistrationComplete, GameModel.Current.World.WorldName),
				() => registrationModel.ShowAnotherAdvancedWorldRegistrationDialog(() => {
					panelManager.BringIn(goddessSpeechView.GetComponent<UIPanel>());
					goddessSpeechView.Call(TermDefinition.Instance.DialogRegisterNewGameEnd, GotoNextScene);
			}));
		}
        else
        {
            CustomDebug.Log("OnCompleteRegister");
			panelManager.BringIn(goddessSpeechView.GetComponent<UIPanel>());
			goddessSpeechView.Call(TermDefinition.Instance.DialogRegisterNewGameEnd, GotoNextScene);
		}
	}
	
	private void GotoNextScene() {
		var game = GameModel.Current;
		game.SceneChanger.Clear();

		// Tutorial users go to Quest unless the world's pre-open limited mode is set to true; a
		// null value counts as not set. Everyone else goes to City.
		var nextTitle = game.User.IsTutorial && game.World.IsPreOpenLimitedMode != true ? "Quest" : "City";
		game.SceneChanger.Change(nextTitle, SceneChanger.SceneChangeScreenType.AnimationLoadingScreen);
	}
}
