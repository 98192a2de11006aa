using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Reward settings screen: explains the setting, shows the world that receives the legion's
/// rewards (through RewardSettingsWorldSelectionView) and leads back to the profile or on to the
/// carried-over cards.
/// </summary>
public class RewardSettingsView : NGUIBase
{
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel descriptionLabel;
	[SerializeField]
	private UILabel currentSettingsLabel;
	[SerializeField]
	private UILabel cautionLabel;
	[SerializeField]
	private RewardSettingsWorldSelectionView worldSelectionView;
	[SerializeField]
	private NGUIButton backButton;
	[SerializeField]
	private NGUIButton takeOverCardsButton;

	private RewardSettingsEventController eventController;

	public void Initialize(RewardSettingsEventController controller)
	{
		eventController = controller;
		titleLabel.text = TermDefinition.Instance.Title_RewardSettings;
		descriptionLabel.text = TermDefinition.Instance.RewardSettingsDescription;
		currentSettingsLabel.text = TermDefinition.Instance.CurrentRewardSettings;
		cautionLabel.text = TermDefinition.Instance.RewardSettingsCaution;
		worldSelectionView.Initialize(controller);
		backButton.Text = TermDefinition.Instance.Back;
		backButton.SetOnClickDelegate(button => eventController.MoveToProfile());
		takeOverCardsButton.Text = TermDefinition.Instance.Title_TakeOverCards;
		takeOverCardsButton.SetOnClickDelegate(button => eventController.MoveToTakeOverCardSettings());
	}

	/// <summary>
	/// Shows the registered world; a null world (none registered) leaves the name empty.
	/// </summary>
	public void RefreshView(ReceiveRewardWorldInfo worldInfo)
	{
		worldSelectionView.RefreshView(worldInfo ?? new ReceiveRewardWorldInfo(0, string.Empty));
	}
}
