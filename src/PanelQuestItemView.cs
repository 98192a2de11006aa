/*
 * Shows one quest tile: its title, touch hint and first reward, plus a button that reports the
 * tile's panel number to the owner's callback. SetClear switches between the cleared and uncleared
 * look. It toggles the cover and the clear animation object and rebuilds each label with a
 * different NGUI color tag, using the title and reward name cached in Initialize.
 * PlayClearAnimation starts the effect, and WaitForClearAnimation lets a coroutine wait until it
 * ends.
 */
using System;
using System.Collections;
using Solleren.IteratorTasks;
using Solleren.TSS.RPC;
using Solleren.TSS.Extension;
using UnityEngine;

public class PanelQuestItemView : MonoBehaviour
{
    [SerializeField] UILabel questTitleLabel;
    [SerializeField] UILabel rewardNameLabel;
    [SerializeField] UILabel touchLabel;
    [SerializeField] UISprite rewardNameFrameSprite;
    [SerializeField] RewardItemTextureView rewardItemTextureView;
	[SerializeField] NGUIButton itemButton;
    [SerializeField] UISprite coverSprite;
	[SerializeField] Animation clearAnim;

    Action<int> onPressed;
	int panelNumber;
    string questTitle;
    string rewardName;

	/// <summary>
	/// Must run before SetClear, which rebuilds the labels from the title and reward name stored
	/// here.
	/// </summary>
	public void Initialize(PanelQuestMaster data, Action<int> onPressed)
	{
        this.onPressed = onPressed;

        panelNumber = data.PanelNumber;
        questTitle = data.Name;
		questTitleLabel.text = "[4B1601]" + questTitle;
        touchLabel.text = "[4B1601]" + TermDefinition.Instance.PanelQuestTouchDetail;

		var rewardItemData = data.Reward[0];
        // Passes false and no callback, unlike the detail panel, which passes true with a card
        // detail callback.
        rewardItemTextureView.SetData(rewardItemData, false);

        rewardName = rewardItemData.Name;
        rewardNameLabel.text = "[FFFFFF]" + rewardName;

		itemButton.SetOnClickDelegate(OnPressed);
	}

    public void PlayClearAnimation()
    {
        this.clearAnim.gameObject.SetActive(true);
        this.clearAnim.Play();
    }

    public bool IsPlayingClearAnimation()
    {
        return this.clearAnim.isPlaying;
    }

    public void SetClear(bool flg)
    {
        this.clearAnim.gameObject.SetActive(flg);
        this.coverSprite.gameObject.SetActive(flg);
        if(flg)
        {
            this.rewardNameFrameSprite.spriteName = "panel_mono_bg";
            this.questTitleLabel.text = "[221527]" + questTitle;
            this.touchLabel.text = "[221527]" + TermDefinition.Instance.PanelQuestTouchDetail;
            this.rewardNameLabel.text = "[221527]" + rewardName;
        }
        else
        {
            this.rewardNameFrameSprite.spriteName = "BoxBgSoft";
            this.questTitleLabel.text = "[4B1601]" + questTitle;
            this.touchLabel.text = "[4B1601]" + TermDefinition.Instance.PanelQuestTouchDetail;
            this.rewardNameLabel.text = "[FFFFFF]" + rewardName;
        }
    }

    /// <summary>
    /// The do-while yields one frame before the first check, so an animation started in the same
    /// frame counts as playing; the loop ends once isPlaying turns false.
    /// </summary>
    public IEnumerator WaitForClearAnimation()
    {
        do {
             yield return null;
        } while (this.clearAnim.isPlaying);
    }

	void OnPressed(NGUIButton button)
	{
		onPressed(panelNumber);
	}
}
