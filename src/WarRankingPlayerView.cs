/*
 * Shows one player's ranking entry as rank, name, alliance and point text, or blanks all four
 * fields when given no player.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;

public class WarRankingPlayerView : MonoBehaviour
{

	[SerializeField]

	SpriteText rankText;

	[SerializeField]
	SpriteText nameText;

	[SerializeField]
	SpriteText allianceText;

	[SerializeField]
	SpriteText pointText;

	public void SetData(WarRankingPlayer player) {
		if (player != null)
			this.SetData(player.Entry.Rank, player.UserName, player.AllianceName, player.Entry.Point);
		else
			this.Clear();
	}

	public void SetData(int rank, string name, string alliance, int point) {
		// Rank and point are printed with plain ToString, without grouping or padding.
		rankText.Text = rank.ToString();
		nameText.Text = name;
		allianceText.Text = alliance;
		pointText.Text = point.ToString();
	}

	public void Clear() {
		pointText.Text = allianceText.Text = nameText.Text = rankText.Text = string.Empty;
	}
}
