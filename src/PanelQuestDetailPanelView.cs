/*
 * Fills and shows the detail panel for one panel quest: its texts, the first reward, and a button
 * that changes scene when the quest names one and is not yet cleared. BringIn resets the scroll
 * and replays the entry animation. Close stops that animation, moves the panel to a fixed position
 * and sets PanelNumber to zero.
 */
using UnityEngine;
using System;
using Solleren.TSS.RPC;
using Solleren.TSS.Extension;
using Solleren.TSS.Models;


public class PanelQuestDetailPanelView : MonoBehaviour
{
    [SerializeField] UILabel titleLabel;
    [SerializeField] UILabel rewardTransferredLabel;
    [SerializeField] UILabel conditionLabel;
    [SerializeField] UILabel conditionTitleLabel;
    [SerializeField] UILabel descriptionLabel;
    [SerializeField] UILabel rewardTitleLabel;
    [SerializeField] UILabel rewardNameLabel;
	[SerializeField] RewardItemTextureView rewardItemTextureView;
	[SerializeField] NGUIButton transitionButton;
	[SerializeField] NGUIButton closeButton;
    [SerializeField] UIScrollView scrollView;
    [SerializeField] Animation bringInAnim;

	System.Action onClosed;

	public int PanelNumber { get; private set; }

	public void Initialize(PanelQuestMaster data, bool isCleared, System.Action onClosed, System.Action<int, bool> onCardDetail)
	{
        this.onClosed = onClosed;

		PanelNumber = data.PanelNumber;

		// Line breaks are stripped so that a multi-line quest name shows on one line in the title.
		titleLabel.text = data.Name.Replace("\r", string.Empty).Replace("\n", string.Empty);
		conditionLabel.text = data.Condition;
		descriptionLabel.text = data.Description;
        rewardTitleLabel.text = TermDefinition.Instance.Reward;
        conditionTitleLabel.text = TermDefinition.Instance.PanelQuestCondition;

        rewardTransferredLabel.gameObject.SetActive(isCleared);
        rewardTransferredLabel.text = TermDefinition.Instance.PanelQuestRewardTransferred;

		// Only the first reward is shown, so the master needs at least one reward entry.
		var rewardItemData = data.Reward[0];
		rewardItemTextureView.SetData(rewardItemData, true, onCardDetail);

		rewardNameLabel.text = rewardItemData.Name;

        // With no target scene, the button is hidden whatever the clear state; with a scene, it
        // shows only while the quest is uncleared.
        if (string.IsNullOrEmpty(data.Scene))
        {
            transitionButton.gameObject.SetActive(false);
        }
        else
        {
            transitionButton.gameObject.SetActive(!isCleared);
            transitionButton.Text = data.SceneButton;
            transitionButton.SetOnClickDelegate((button) =>
            {
    			GameModel.Current.SceneChanger.Change(data.Scene);
    		});
        }

		closeButton.SetOnClickDelegate(OnCloseButton);
    }

    public void BringIn()
    {
		// ２回目以降表示時の表示位置戻し
        scrollView.ResetPosition();
		// 表示位置戻しが終わってからトゥイーン開始（呼び元が呼び順序変更出来ないので・・・）
        bringInAnim.Stop();
        bringInAnim.Play();

    }

    public void Close()
    {
        // Open()の時にAnimation止めないと、CloseDetailPanel()直後Open()されてたら白く飛ぶバグが再発する。
        bringInAnim.Stop();
		PanelNumber = 0;
        this.gameObject.transform.localPosition = new Vector3(-192f, -294f, 0f);
    }

	/// <summary>
	/// Close runs before onClosed, so the callback already sees PanelNumber as 0.
	/// </summary>
	void OnCloseButton(NGUIButton button)
	{
		Close();
		onClosed();
	}
}
