/*
 * Shows the reward dialog for a cleared quest panel. Open fills the texts for either a single
 * panel or the whole-set clear, shows the entry's first reward and stores the close delegate. The
 * close button hides the dialog and then calls that delegate, while the present box button changes
 * the scene.
 */
using System;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

using UnityEngine;

public class RewardDialogPanelView : NGUIBase
{
    [SerializeField]
    NGUIButton closeButton;

    [SerializeField]
    NGUIButton presentBoxButton;

    [SerializeField]
    UILabel titleLabel;

    [SerializeField]
    UILabel questTitleLabel;

    [SerializeField]
    UILabel clearMessageLabel;

    [SerializeField]
    UILabel transferredMessageLabel;

    [SerializeField]
    UILabel rewardNameLabel;

    [SerializeField]
    RewardItemTextureView rewardItemTextureView;

    /// <summary>
    /// Replaced on every Open and invoked after Close, so Open must run before the close button is
    /// pressed.
    /// </summary>
    Action closeButtonDelegate;

    void Start()
    {
        this.transferredMessageLabel.text = TermDefinition.Instance.PanelQuestRewardTransfer;
        this.closeButton.SetOnClickDelegate(this.OnCloseButton);
        this.closeButton.Text = TermDefinition.Instance.Close;
        this.presentBoxButton.SetOnClickDelegate(this.OnPresentBoxButton);
        this.presentBoxButton.Text = TermDefinition.Instance.ToPresent;
    }

    /// <summary>
    /// ビューを開く
    /// </summary>
    public void Open(PanelQuestMaster data, bool isAllClear, Action closeButtonDelegate, Action<int, bool> onCardDetail)
    {
        NGUIRoot.Instance.RefreshEZGUIColliders(true);
        Utility.SetActiveSelf(this.gameObject, true);

        // Only the first reward of the entry is shown; an empty Reward list makes this index
        // throw.
        var reward = data.Reward[0];
        if (isAllClear)
        {
            this.questTitleLabel.text = TermDefinition.Instance.PanelQuestAllPanelCompleted;
            this.titleLabel.text = TermDefinition.Instance.PanelQuestAllClearTitle;
            this.clearMessageLabel.text = TermDefinition.Instance.PanelQuestAllClearMessage;
        }
        else
        {
            this.questTitleLabel.text = data.Name;
            this.titleLabel.text = TermDefinition.Instance.PanelQuestClearTitle;
            this.clearMessageLabel.text = TermDefinition.Instance.PanelQuestClearMessage;
        }
        this.transferredMessageLabel.text = TermDefinition.Instance.PanelQuestRewardTransfer;
        // Card taps on the reward icon are sent to onCardDetail.
        this.rewardItemTextureView.SetData(reward, false, onCardDetail);
        this.rewardNameLabel.text = reward.Name;
        this.rewardNameLabel.UpdateAnchors();

        this.closeButtonDelegate = closeButtonDelegate;
    }

    /// <summary>
    /// ビューを閉じる
    /// </summary>
    public void Close()
    {
        NGUIRoot.Instance.RefreshEZGUIColliders(false);
        Utility.SetActive(this.gameObject, false);
    }

    void OnCloseButton(NGUIButton button)
    {
        // Close runs first and restores the colliders; then the delegate runs, which
        // PanelQuestView uses to start its next clear pass.
        this.Close();
        this.closeButtonDelegate();
    }

    void OnPresentBoxButton(NGUIButton button)
    {
        GameModel.Current.SceneChanger.Change("PresentBox");
    }

}
