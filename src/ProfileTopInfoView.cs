/*
 * Shows up to three time-limited status badges on a profile (protected period, join requests
 * disabled, defeat info) and counts them down. RefreshView stores the response and restarts a
 * single CountDown coroutine. That coroutine shows each badge whose period string is non-empty and
 * lays out the grid and the parent contents view. It then updates each visible badge's
 * remaining-time text once per second. A badge whose time reaches zero is hidden and the layout is
 * redone, and the loop ends once no badge is active. OnEnable restarts the countdown from the
 * stored response, because Unity stops coroutines when an object is disabled.
 */
using System;
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileTopInfoView : MonoBehaviour
{
	[SerializeField]
	private UISprite protectedTerm;

	[SerializeField]
	private UISprite joinRequestDisabled;

	[SerializeField]
	private UISprite loseInfo;

	[SerializeField]
	private UILabel protectedTermLabel;

	[SerializeField]
	private UILabel joinRequestDisabledLabel;

	[SerializeField]
	private UILabel loseInfoLabel;

	private IProfileViewEvent eventInterface;

	private ProfileContentsView contentsView;

	private GetUserProfileResponse profileData;

	private void OnEnable()
	{
		if (profileData != null)
		{
			RefreshView(profileData);
		}
	}

	public void Initialize(IProfileViewEvent eventInterface, ProfileContentsView contentsView)
	{
		this.eventInterface = eventInterface;
		this.contentsView = contentsView;
	}

	public void RefreshView(GetUserProfileResponse profileData)
	{
		this.profileData = profileData;
		// Stopping first keeps a single countdown running, so repeated refreshes do not stack
		// loops that write to the same labels.
		StopAllCoroutines();
		StartCoroutine(CountDown(profileData));
	}

	private IEnumerator CountDown(GetUserProfileResponse profileData)
	{
		Utility.SetActiveSelf(protectedTerm.gameObject, !string.IsNullOrEmpty(profileData.ProtectedPeriodTime));
		Utility.SetActiveSelf(joinRequestDisabled.gameObject, !string.IsNullOrEmpty(profileData.CannotJoinPeriodTime));
		Utility.SetActiveSelf(loseInfo.gameObject, !string.IsNullOrEmpty(profileData.DefeatedPeriodTime));
		GetComponent<UIGrid>().Reposition();
		contentsView.RepositionContents();
		while (protectedTerm.gameObject.activeInHierarchy || joinRequestDisabled.gameObject.activeInHierarchy || loseInfo.gameObject.activeInHierarchy)
		{
			// One timestamp is read per tick, so all three labels are computed against the same
			// moment.
			DateTime now = GameModel.Current.Now;
			UpdateRemainingTime(protectedTerm, protectedTermLabel, TermDefinition.Instance.ProtectedTerm, profileData.ProtectedPeriodTime, now);
			UpdateRemainingTime(joinRequestDisabled, joinRequestDisabledLabel, TermDefinition.Instance.JoinRequestDisabledTerm, profileData.CannotJoinPeriodTime, now);
			UpdateRemainingTime(loseInfo, loseInfoLabel, TermDefinition.Instance.LoseInfoTerm, profileData.DefeatedPeriodTime, now);
			yield return new WaitForSeconds(1f);
		}
	}

	private void UpdateRemainingTime(UISprite sprite, UILabel label, string labelTerm, string reserveDateString, DateTime now)
	{
		if (sprite.gameObject.activeInHierarchy)
		{
			if (Utility.RemainingTimeIsZero(reserveDateString, now))
			{
				Utility.SetActiveSelf(sprite.gameObject, false);
				GetComponent<UIGrid>().Reposition();
				contentsView.RepositionContents();
			}
			else
			{
				label.text = string.Format("{0} : {1}", labelTerm, Utility.GetRemainingTimeString(reserveDateString, now));
			}
		}
	}
}
