/*
 * Shows trophy counts per rank on a profile and forwards the show-trophies button press to the
 * profile event interface.
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileTrophyView : MonoBehaviour
{
	[SerializeField]
	private UILabel trophyHeaderLabel;

	[SerializeField]
	private NGUIButton showTrophiesButton;

	[SerializeField]
	private List<UILabel> trophyLabels;

	private IProfileViewEvent eventInterface;

	public void Initialize(IProfileViewEvent eventInterface)
	{
		this.eventInterface = eventInterface;
		trophyHeaderLabel.text = TermDefinition.Instance.Trophy;
		showTrophiesButton.Text = TermDefinition.Instance.ShowTrophies;
		showTrophiesButton.SetOnClickDelegate(ShowTrophiesButton);
	}

	public void RefreshView(GetUserProfileResponse profileData)
	{
		profileData.Trophys.ForEach(delegate(TrophyInfo trophy)
		{
			if (trophy.Rank != 0)
			{
				// Rank is 1-based, so rank 1 writes trophyLabels[0]. Rank 0 entries are skipped,
				// and labels for ranks absent from the response keep their previous text.
				trophyLabels[trophy.Rank - 1].text = trophy.Amount.ToString();
			}
		});
	}

	private void ShowTrophiesButton(NGUIButton obj)
	{
		eventInterface.ShowTrophyDetailView();
	}
}
