/*
 * Shows the rank change panel after a duel. SetData brings the panel in and labels its buttons.
 * From the report it then picks the up or down banner, particle effects, reward text and layout,
 * and sets the before and after grade icons. The present button is enabled only when a rank-up
 * reward exists and opens the present box. The next button dismisses the panel and then invokes
 * OnNextClick.
 */
using System;
using UnityEngine;
using EZGUI;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class DuelRankUpDownPanelView : MonoBehaviour {
	/// <summary>
	/// UVs are normalized on a 256-pixel atlas: both strips span the full width and are 22.5 pixels
	/// tall, with rank-up starting at 211 and rank-down directly below at 233.5.
	/// </summary>
	static readonly Rect rankUpSpriteUVs = new Rect (0.000f, 211f / 256f, 255f / 256f, 22.5f / 256f);
	static readonly Rect rankDownSpriteUVs = new Rect (0.000f, 233.5f / 256f, 255f / 256f, 22.5f / 256f);

	[SerializeField]
	SimpleSprite rankUpOrDownSprite;
	[SerializeField]
	GameObject rankUpEffect;
	[SerializeField]
	GameObject rankChangeContainer;
	[SerializeField]
	SimpleSprite beforeGradeIcon;
	[SerializeField]
	SimpleSprite afterGradeIcon;
	[SerializeField]
	SpriteText rankUpRewards;
	[SerializeField]
	SpriteText rankUpRewardMessage;
	[SerializeField]
	SpriteText rankUpDownAdvice;
	[SerializeField]
	UIButton presentButton;
	[SerializeField]
	UIButton nextButton;

	/// <summary>
	/// Assigned by the owner to continue after the panel is dismissed; left null, the next button
	/// only dismisses.
	/// </summary>
	public Action OnNextClick;

	void Awake () {
		this.presentButton.SetInputDelegate (OnPresentButton);
		this.nextButton.SetInputDelegate (OnNextButton);
	}

	public void SetData (DuelReport report) {
        var isRankUp = true; 
		var panel = GetComponent<UIPanel> ();
		panel.BringIn ();
		presentButton.Text = TermDefinition.Instance.ReceivePresent;
        // Close is shown only for the last report with no league duel report; every other case
        // shows Next.
        if (report.IsLastReport && report.LeagueDuelReport == null)
        {
				nextButton.Text = TermDefinition.Instance.Close;
		} else {
			nextButton.Text = TermDefinition.Instance.Next;
		}
		
		SetRankUpOrDownData (report);

		
        var beforeRank = report.Own.Grade;
        // A grade of 5 becomes 6 on a rank up and 4 on a rank down.
        var afterRank = report.IsRankUpOrDown == isRankUp ? report.Own.Grade + 1 : report.Own.Grade - 1;
		beforeGradeIcon.SetUVs ((DuelViewModel.GetDuelRankIconUVs (beforeRank)));
		afterGradeIcon.SetUVs ((DuelViewModel.GetDuelRankIconUVs (afterRank)));
	}

	void SetRankUpOrDownData (DuelReport report) {
		var rankObjPos = new Vector3(0f, 0f, -0.1f);
		var rankUpObjPos = new Vector3(0f, 0f, -0.1f);
		// The report must carry a rank change value when this runs.
		var isRankUp = report.IsRankUpOrDown.Value;
		var hasRankUpReward = false;
		ToggleRankUpEffect (isRankUp);

		rankUpDownAdvice.Text = report.AdviceMessage;
		
		rankUpRewardMessage.Text = TermDefinition.Instance.DuelRankUpRewardsMessage;
        if (isRankUp)
        {
			rankUpOrDownSprite.SetUVs (rankUpSpriteUVs);
			rankUpRewards.Text = string.Empty;
			// A reward counts only when the list exists and is non-empty, and only its first entry
			// is described.
			hasRankUpReward = report.Reward != null && report.Reward.Count > 0;
			if (report.Reward != null) {
				if (hasRankUpReward) {
					rankUpRewards.Text = "[#E677E6]" + TermDefinition.Instance.DuelRankUpRewards + "   [#FFFFFF]" + report.Reward [0].GetRewardTypesDescription ();
				}
			}
		} else {
			rankUpOrDownSprite.SetUVs (rankDownSpriteUVs);
		}

		// Without a reward the present button is disabled, both reward texts are hidden, and the
		// banner sits at y 82 with the rank icons at y 10. With a reward these become 98 and 48.
		presentButton.controlIsEnabled = hasRankUpReward;
		rankUpRewards.Hide (!hasRankUpReward);
		rankUpRewardMessage.Hide (!hasRankUpReward);

		rankUpObjPos.y = (hasRankUpReward ? 98f : 82f);
		rankUpOrDownSprite.transform.localPosition = rankUpObjPos;

		rankObjPos.y = (hasRankUpReward ? 48f : 10f);
		rankChangeContainer.transform.localPosition = rankObjPos;
	}

	/// <summary>
	/// Each child's particle system is cleared before playing or stopping, so particles from an
	/// earlier showing don't remain.
	/// </summary>
	void ToggleRankUpEffect (bool isRankUp) {
		foreach (Transform child in rankUpEffect.transform) {
			var effect = child.GetComponentInChildren<ParticleSystem> ();
			if (effect != null) {
				effect.Clear ();
				if (isRankUp) {
					effect.Play ();
				} else {
					effect.Stop ();
				}
			}
		}
	}

	void OnPresentButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change ("PresentBox");
		}
	}

	void OnNextButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			var panel = GetComponent<UIPanel> ();
			panel.Dismiss ();
			if (OnNextClick != null)
				OnNextClick ();
		}
	}
}
