/*
 * Fills one candidate row, passing the title and the left and right texts straight through.
 */
using UnityEngine;

public class CardSkillAddCandidateColumn : MonoBehaviour
{
	[SerializeField] private EZGUI.SpriteText title;
	[SerializeField] private TextPairView textPairView;

	public void SetParams(
		string title,
		string leftText,
		string rightText)
	{
		this.title.Text = title;
		textPairView.SetParams(leftText, rightText);
	}
}
