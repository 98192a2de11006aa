/*
 * Fills the duel and strife rank slots of a profile. Initialize sets the header terms once.
 * RefreshView shows either an icon or a "-" placeholder for each rank, depending on the response
 * data.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class ProfileRankView : MonoBehaviour
{
	[SerializeField]
	private UILabel duelRankHeaderLabel;

	[SerializeField]
	private UILabel duelRankLabel;

	[SerializeField]
	private UISprite duelRankIcon;

	[SerializeField]
	private UILabel strifeRankHeaderLabel;

	[SerializeField]
	private UILabel strifeRankLabel;

	[SerializeField]
	private UISprite strifeRankIcon;

	public void Initialize()
	{
		duelRankHeaderLabel.text = TermDefinition.Instance.DuelRank;
		strifeRankHeaderLabel.text = TermDefinition.Instance.StrifeRankLabel;
	}

	public void RefreshView(GetUserProfileResponse profileData)
	{
		// A duel rank of zero or null counts as no rank; in that case the text label replaces the
		// icon.
		if (profileData.Ranking.DuelRank == 0 || !profileData.Ranking.DuelRank.HasValue)
		{
			Utility.SetActiveSelf(duelRankLabel.gameObject, true);
			Utility.SetActiveSelf(duelRankIcon.gameObject, false);
			duelRankLabel.text = "-";
		}
		else
		{
			Utility.SetActiveSelf(duelRankLabel.gameObject, false);
			Utility.SetActiveSelf(duelRankIcon.gameObject, true);
			// D3 pads the rank to three digits, so rank 7 selects sprite "DuelRank007".
			duelRankIcon.spriteName = string.Format("DuelRank{0:D3}", profileData.Ranking.DuelRank);
		}
		if (profileData.Ranking.StrifeRank.HasValue)
		{
			Utility.SetActiveSelf(strifeRankIcon.gameObject, true);
			// The sprite suffix is the grade returned by StrifeModel plus one, as an int, so grade
			// value 0 selects "StrifeGradeName1".
			strifeRankIcon.spriteName = string.Format("StrifeGradeName{0}", (int)(StrifeModel.GetStrifeGrade(profileData.Ranking.StrifeRank.Value) + 1));
			// The label is a star glyph followed by the star count that StrifeModel derives from
			// the same rank value.
			strifeRankLabel.text = string.Format("\u2605{0}", StrifeModel.GetStrifeStarCount(profileData.Ranking.StrifeRank.Value));
		}
		else
		{
			Utility.SetActiveSelf(strifeRankIcon.gameObject, false);
			strifeRankLabel.text = "-";
		}
	}
}
