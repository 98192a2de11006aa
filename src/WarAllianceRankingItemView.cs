/*
 * Fills one ranking-list row with preformatted rank, name and score text.
 */
using EZGUI;
using UnityEngine;

public class WarAllianceRankingItemView : MonoBehaviour {

	[SerializeField]
	SpriteText allianceRank;
	[SerializeField]
	SpriteText allianceName;
	[SerializeField]
	SpriteText allianceScore;
	[SerializeField]
	SimpleSprite whiteBackground;
	[SerializeField]
	SimpleSprite whiteBackgroundBottom;

	public void SetData(int index, string rank, string name, string score, bool isLast)
	{
		allianceRank.Text = rank;
		allianceName.Text = name;
		allianceScore.Text = score;
		// Odd indexes show the white background, so row 1 is shaded and row 2 is not; the last row
		// also hides its bottom strip.
		Utility.SetActiveRecursively(this.whiteBackground.gameObject, index % 2 == 0 ? false : true);
		if(isLast)
			Utility.SetActiveRecursively(this.whiteBackgroundBottom.gameObject, false);
	}

}
