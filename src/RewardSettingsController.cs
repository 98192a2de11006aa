using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.Infrastructure;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;

/// <summary>
/// Controller of the RewardSettings scene: loads the worlds that can receive the legion's rewards
/// and the registered one, then shows the views that RewardSettingsEventController builds.
/// </summary>
public class RewardSettingsController : GameEventDrivenBehavior
{
	private RewardSettingsEventController eventController;
	private RewardSettingsModel rewardSettingsModel;

	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.ChatOpened += OnChatOpened;
		GameModel.Current.ChatClosed += OnChatClosed;
	}

	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.ChatOpened -= OnChatOpened;
		GameModel.Current.ChatClosed -= OnChatClosed;
	}

	private void Start()
	{
		this.SetGame(GameModel.Current);
		var game = GameModel.Current;
		game.SceneChanger.AdjustScreen();
		// 持ち込むカードの枠（RewardCards が作られる時に読む）
		game.EventTakeOver.Init();

		rewardSettingsModel = new RewardSettingsModel(game);
		eventController = new RewardSettingsEventController();
		eventController.SetRewardSettingsModel(rewardSettingsModel);

		game.IndicatorController.BeginIndicator();
		rewardSettingsModel.GetLegionReceiveRewardWorldInfo().OnComplete(t =>
		{
			// On error the view stays empty, but the scene is still marked ready so it does not hang.
			if (t.Error == null)
			{
				rewardSettingsModel.SetWorldInfo(t.Result.WorldInfo);
				rewardSettingsModel.SetRegisteredWorldID(t.Result.SelectedWorldId);
				eventController.RewardSettingsView.RefreshView(rewardSettingsModel.GetSelectRewardWorldInfo());
			}
			game.IndicatorController.EndIndicator();
			game.SceneChanger.NotifyThatSceneChangeIsReady();
		});
	}

	private void OnChatOpened()
	{
		eventController.RewardSettingsView.gameObject.SetActive(false);
	}

	private void OnChatClosed()
	{
		eventController.RewardSettingsView.gameObject.SetActive(true);
	}
}
