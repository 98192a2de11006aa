/*
 * Fills one score row from a PersonalWarScore: label, score, rank, evaluation, and a new-record
 * icon shown when the score is marked best.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;

public class WarResultScoreTableItem : MonoBehaviour {
	[SerializeField]
	SpriteText title;
	
	[SerializeField]
	SpriteText score;

	[SerializeField]
	SpriteText rank;

	[SerializeField]
	SpriteText totalEvaluation;

	[SerializeField]
	GameObject newIcon;
	
	bool isNewRecord = false;

	/// <summary>
	/// Reapplies the stored flag whenever the row becomes active. Before any SetData, the icon
	/// stays hidden.
	/// </summary>
	void OnEnable () {
		Utility.SetActiveRecursively(newIcon, isNewRecord);
	}
	
	public void SetData (string title, PersonalWarScore score) {
		this.title.Text = title;
		this.score.Text = score.Score.ToString();
		rank.Text = string.Format(TermDefinition.Instance.WarResultRank, score.ScoreRank.ToString());
		totalEvaluation.Text = string.Format(TermDefinition.Instance.WarEvaluation, score.ScoreEvaluation);
		
		isNewRecord = score.IsBest;
		Utility.SetActiveRecursively(newIcon, isNewRecord);
	}
}
