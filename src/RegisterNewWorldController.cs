/*
 * Drives the new-world registration screen. Start fills a shared registration model with the
 * current world, hands it and navigation callbacks to the legion, location and transfer-code
 * views, then opens the first panel. Transfer worlds open the code entry panel first. Others open
 * the goddess speech, which leads to legion selection on legion worlds and to location selection
 * otherwise. Views get a factory that wraps Register in a Task; Register sends the user
 * registration and reports failure with a dialog leading back to Title.
 */
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.NativeCodes;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using Solleren.TSS.RPC;
using UnityEngine;

public class RegisterNewWorldController : MonoBehaviour
{
	[SerializeField] private GoddessSpeechView goddessSpeech;
	[SerializeField] private LocationSelectView locationSelectView;
	[SerializeField] private TransferCodeView transferCodeView;
	[SerializeField] private LegionSelectView legionSelectView;
	[SerializeField] private EZGUI.UIPanelManager panelManager;

	private UserRegistrationModel registrationModel = new UserRegistrationModel();

	private void Start()
	{
		GameModel.Current.KpiDriver.LogEvent("RegisterStart");
		ChatModel.DeleteAllChatLatestRemarkId();
		GameWorld currentWorld = GameModel.Current.World;
		registrationModel.worldID    = currentWorld.WorldId;
		registrationModel.worldName  = currentWorld.WorldName;
		GameModel.Current.SceneChanger.AdjustScreen();
		
		locationSelectView.RegistrationModel = registrationModel;
		// Backing out of location selection returns to legion selection on legion worlds and to
		// world selection otherwise.
		locationSelectView.MoveBack = GetActionBackFromLocationSelection(currentWorld.UsesLegion);
		locationSelectView.CreateRegisterTask = () => new Task(Register);
		
		legionSelectView.RegistrationModel = registrationModel;
		legionSelectView.MoveForward = GotoLocationSelection;
		legionSelectView.MoveBack = BackToWorldSelection;
		legionSelectView.CreateRegisterTask = () => new Task(Register);
		
		transferCodeView.RegistrationModel = registrationModel;
		transferCodeView.MoveForward = GetActionGoesToRegisterTopScene(currentWorld.UsesLegion);
		transferCodeView.MoveBack = BackToWorldSelection;
		
		// Random direction is the default until a view changes it.
		registrationModel.directionID = UserRegistrationModel.DirectionID.Random;
		registrationModel.directionName = TermDefinition.Instance.RandomDirection;
		
		var isTransferWorld = currentWorld.IsYabageTransferWorld == true;
		var gotoFirstScene = GetActionGoesToFirstScene(isTransferWorld, currentWorld.UsesLegion);
		
		// Legion worlds must load legion data before the first panel is shown; if that load fails
		// or returns no legions, a dialog is shown that leads back to Title.
		if (currentWorld.UsesLegion) 
			SetLegionData(gotoFirstScene);
		else 
			gotoFirstScene();
	}
	private void SetLegionData(System.Action onComplete) {
		GameModel.Current.IndicatorController.BeginIndicator();
		// The indicator ends on every outcome. onComplete runs only after a successful load that
		// returns a legion list, and the random-pick reward is stored before the list reaches the
		// view.
		GameModel.Current.GetLegionInfo().OnComplete(t =>
		{
			GameModel.Current.IndicatorController.EndIndicator();
			if (t.Error != null) { ShowLegionLoadFailure(); return; }
			var legions = t.Result.LegionInfo;
			if(legions == null) {
				ShowLegionLoadFailure();
				return;
			}
			registrationModel.rewardForRandom = t.Result.RewardForRandom;
			legionSelectView.SetData(legions);
			if(onComplete != null)
				onComplete();
		});
	}

	private void ShowLegionLoadFailure() {
		// Marks the scene change ready before showing the dialog, as the panel-opening paths here
		// do; confirming the dialog goes to Title.
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
		GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.FailedRegisterContinuationMessage,
			() => { GameModel.Current.SceneChanger.Change("Title"); });
	}

	private System.Action GetActionGoesToFirstScene(bool isTransferWorld, bool usesLegion)
	{
		return isTransferWorld ? (System.Action)GotoTransferCode : GetActionGoesToGoddessSpeech(usesLegion);
	}

	private System.Action GetActionBackFromLocationSelection(bool usesLegion)
	{
		return usesLegion ? (System.Action)GotoLegionSelection : BackToWorldSelection;
	}
	private System.Action GetActionGoesToRegisterTopScene(bool usesLegion)
	{
		return usesLegion ? (System.Action)GotoLegionSelection : GotoLocationSelection;
	}
	private System.Action GetActionGoesToGoddessSpeech(bool usesLegion)
	{
		var goesRegisterTopScene = GetActionGoesToRegisterTopScene(usesLegion);
		// The next action is picked now, so the speech ends by opening legion or location
		// selection.
		return () => GotoGoddessSpeech(goesRegisterTopScene);
	}

	private void GotoGoddessSpeech(System.Action goesNextScene) {
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
		panelManager.BringIn(goddessSpeech.GetComponent<EZGUI.UIPanel>());
		goddessSpeech.Call(TermDefinition.Instance.DialogRegisterNewGameIntro, goesNextScene);
	}

	private void GotoTransferCode() {
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
		panelManager.BringIn(transferCodeView.GetComponent<EZGUI.UIPanel>());
	}
	private void GotoLegionSelection() {
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
		panelManager.BringIn(legionSelectView.GetComponent<EZGUI.UIPanel>());
	}
	private void GotoLocationSelection() {
		// Passes the chosen legion, which is null if none was picked. The panel is brought in only
		// when the view calls back.
		locationSelectView.Initialize(registrationModel.selectedLegion,
			() => {
				GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
				panelManager.BringIn(locationSelectView.GetComponent<EZGUI.UIPanel>());
			});
	}

	private void GotoSceneStart(ref EZGUI.POINTER_INFO ptr)
	{
		if(ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP) 
			GameModel.Current.SceneChanger.Change("Title");
	}

	private void MoveForward()
	{
		panelManager.MoveForward();
		// The panel moves before the scene change is marked ready.
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	private void MoveBack()
	{
		panelManager.MoveBack();
		GameModel.Current.SceneChanger.NotifyThatSceneChangeIsReady();
	}

	private IEnumerator Register()
	{
		var game = GameModel.Current;
		
		// int.Parse throws if the term is not an integer.
		registrationModel.cardNumber = int.Parse(TermDefinition.Instance.InitialFirstCardNumber);
		
		GameModel.Current.IndicatorController.BeginIndicator();
		
		var deviceName = SystemBinding.GetDeviceName();
		var hasError = false;
		// Waits for the registration request with a two-minute timeout. The completion handler
		// only records whether it failed, and selectedLegion?.Id sends null when no legion was
		// chosen.
		yield return game.StartTask(
			game.RegisterUser(registrationModel.cardNumber,
				registrationModel.worldID, registrationModel.selectedLegion?.Id, 
				(int)registrationModel.directionID, deviceName,
				registrationModel.firstOwnerID, registrationModel.transferCode)
				.OnComplete(t => hasError = t.Error != null),
			timeoutSeconds: 2*60
		);
		GameModel.Current.IndicatorController.EndIndicator();
		// On failure the KPI completion events below are skipped and the dialog leads back to
		// Title.
		if(hasError) {
			GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.FailedRegisterContinuationMessage,
				() => { GameModel.Current.SceneChanger.Change("Title"); });
			yield break;
		}
		GameModel.Current.KpiDriver.TargetComplete(KpiAction.RegistUser);
		GameModel.Current.KpiDriver.ActionComplete(KpiAction.RegistUser);
		GameModel.Current.KpiDriver.LogEvent("RegisterEnd");
	}

	private void BackToWorldSelection() {
		GameModel.Current.ShowConfirmDialog(TermDefinition.Instance.ConfirmBackToWorldSelectionMessage, () => {
			GameModel.Current.SceneChanger.Change("WorldSelection");
		});
	}
}
