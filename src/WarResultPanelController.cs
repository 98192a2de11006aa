/*
 * Drives the end-of-war result panel. Initialize wires the labels, the button delegates and the
 * gauge callback, and it must run before Show, because Show uses the cached UIPanel. Show fills
 * the gauge, the opponent name and the score table from GameModel.Current.War, hides the result
 * and grade sprites, and brings the panel in. When the gauge animation ends, the stored victory
 * state and total evaluation pick atlas regions for both sprites, and the WarResult animation
 * plays. The chosen state and grade are kept in fields so the later handlers can decide which
 * effects to enable.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;

public class WarResultPanelController : MonoBehaviour {

	// パネルタイトル
	[SerializeField]
	SpriteText panelTitle;
	
	// タイル得点帳
	[SerializeField]
	SpriteText scoreTitle;

	[SerializeField]
	SpriteText allianceNameOpponent;

	[SerializeField]
	GameObject vsMark;

	// 獲得タイル経過
	[SerializeField]
	protected WarScoreGaugeController scoreGauge;

	// 勝敗演出
	[SerializeField]
	Animation flashEffect;
	
	// 総合評定
	[SerializeField]
	SpriteText evaluationHeader;

	[SerializeField]
	WarResultScoreTableItem attackEvaluation;

	[SerializeField]
	WarResultScoreTableItem defenseEvaluation;

	[SerializeField]
	WarResultScoreTableItem pointEvaluation;
	
	// ステージ報酬
	[SerializeField]
	SpriteText reward;
	
	// 閉じるボタン
	[SerializeField]
	UIButton closeButton;
	[SerializeField]
	protected UIButton personalRankingButton;
	[SerializeField]
	UIButton bestRecordButton;
	[SerializeField]
	UIButton presentButton;
	
	// 出陣結果
	[SerializeField]
	SimpleSprite resultSprite;
	[SerializeField]
	GameObject resultEffect;
	/// <summary>
	/// Atlas regions for the result sprite, one for each state handled in ShowResultSprite. They
	/// share width and height and differ only in vertical offset.
	/// </summary>
	static readonly Rect winSpriteUVs = new Rect(0f, 0.80078125f, 0.60546875f, 0.19921875f);
	static readonly Rect loseSpriteUVs = new Rect(0f, 0.6015625f, 0.60546875f, 0.19921875f);
	static readonly Rect drawSpriteUVs = new Rect(0f, 0.40234375f, 0.60546875f, 0.19921875f);

	// 総合評定
	[SerializeField]
	SimpleSprite evaluationSprite;
	[SerializeField]
	GameObject evaluationEffect;
	static readonly Rect sSpriteUVs = new Rect(0.80078125f, 0.80078125f, 0.19921875f, 0.19921875f);
	static readonly Rect aSpriteUVs = new Rect(0.80078125f, 0.6015625f, 0.19921875f, 0.19921875f);
	static readonly Rect bSpriteUVs = new Rect(0.80078125f, 0.40234375f, 0.19921875f, 0.19921875f);
	static readonly Rect cSpriteUVs = new Rect(0.80078125f, 0.203125f, 0.19921875f, 0.19921875f);
	static readonly Rect dSpriteUVs = new Rect(0.80078125f, 0.00390625f, 0.19921875f, 0.19921875f);
	
	/// <summary>
	/// Result last passed to SetResultData. OnEndScoreGaugeAnimation reads it, so it must be set
	/// before the gauge animation ends.
	/// </summary>
	WarResult result;

	WarModel.WarResultStates currentResultState;
	string currentTotalEvaluation;
	
	protected UIPanel uiPanel;

	public void Initialize () {
		uiPanel = gameObject.GetComponent<UIPanel>();
		evaluationHeader.Text = TermDefinition.Instance.WarTotalEvaluation;
		
		InitializeButtons();
		
		scoreGauge.Initialize();
		// This callback links the end of the gauge animation to the sprite reveal. Without it, the
		// result and grade stay hidden after Show.
		scoreGauge.SetAnimationEndDelegate(OnEndScoreGaugeAnimation);
	}

	public virtual void Show () {
		var war = GameModel.Current.War;

		// 戦争情報セット
		// ゲージアニメーション
		scoreGauge.ResetView();
		scoreGauge.UpdateView(war.AllianceWarList);
		// Every alliance whose id differs from the war group id overwrites the label, so the last
		// such entry in the list wins. If none differs, the previous text stays.
		foreach (AllianceWarInfo alliance in war.AllianceWarList) {
			if (alliance.AllianceId != GameModel.Current.War.WarGroupId) {
				allianceNameOpponent.Text = alliance.AllianceName;
			}
		}
		// Places the VS mark left of the opponent name by half its rendered width plus a fixed
		// gap, keeping y. For a 200-wide name, x becomes -100 - 14 = -114.
		vsMark.transform.localPosition = new Vector3(-allianceNameOpponent.TotalWidth / 2 - 14, vsMark.transform.localPosition.y, 0);

		SetResultData(war.WarResult, GetRewardText(war.AllianceRankReward.FormattedName, war.PersonalScoreReward.FormattedName));
		uiPanel.BringIn();
	}

	protected void SetResultData (WarResult warResult, string rewardText) {
		result = warResult;

		panelTitle.Text = string.Format(TermDefinition.Instance.WarResultPanelTitle, result.WarDate);
		scoreTitle.Text = TermDefinition.Instance.WarTilePointTitle;
		HideResultSprite();

		UpdateScoreTable();

		HideEvaluationSprite();
		reward.Text = rewardText;
	}

	/// <summary>
	/// Each side falls back to the no-reward term on its own. For example, an empty left and a
	/// named right fill the template with the no-reward term and that name.
	/// </summary>
	protected virtual string GetRewardText (string leftReward, string rightReward) {
		var left = string.IsNullOrEmpty(leftReward) ? TermDefinition.Instance.WarNoReward : leftReward;
		var right = string.IsNullOrEmpty(rightReward) ? TermDefinition.Instance.WarNoReward : rightReward;
		
		return string.Format(TermDefinition.Instance.WarResultRewardTemplate, left, right);
	}

	void OnEndScoreGaugeAnimation () {
		// The integer state is cast to the enum. A value other than Win, Lose or Draw leaves the
		// sprite active with its previous UVs.
		ShowResultSprite((WarModel.WarResultStates)result.VictoryState);
		ShowEvaluationSprite(result.TotalEvaluation);
		
		GetComponent<Animation>().Play("WarResult");
	}

	void OnEndResultSpriteShowing () {
		// A win enables the result effect. An S grade plays the flash here too, so a win with an S
		// flashes once in ShowResultSprite and again at this point.
		if (currentResultState == WarModel.WarResultStates.Win) {
			Utility.SetActiveRecursively(resultEffect, true);
		}
		
		if (currentTotalEvaluation == "S") {
			flashEffect.Play("WarResultFlash");
		}
	}

	protected virtual void OnEndEvaluationSpriteShowing () {
		if (currentTotalEvaluation == "S") {
			Utility.SetActiveRecursively(evaluationEffect, true);
		}
	}

	void Close () {
		uiPanel.Dismiss();
	}

	void ShowResultSprite (WarModel.WarResultStates state) {
		Utility.SetActiveRecursively(resultEffect, false);
		Utility.SetActiveRecursively(resultSprite.gameObject, true);
		
		currentResultState = state;
		
		switch (state) {
			case WarModel.WarResultStates.Win:
				resultSprite.SetUVs(winSpriteUVs);
				flashEffect.Play("WarResultFlash");
				break;
			case WarModel.WarResultStates.Lose:
				resultSprite.SetUVs(loseSpriteUVs);
				break;
			case WarModel.WarResultStates.Draw:
				resultSprite.SetUVs(drawSpriteUVs);
				break;
		}
	}

	void ShowEvaluationSprite (string evaluation) {
		Utility.SetActiveRecursively(evaluationEffect, false);
		Utility.SetActiveRecursively(evaluationSprite.gameObject, true);
		
		currentTotalEvaluation = evaluation;

		// Only the letters S through D select a region. Any other string, null included, leaves
		// the sprite active with whatever UVs it had.
		switch (evaluation) {
			case "S":
				evaluationSprite.SetUVs(sSpriteUVs);
				break;
			case "A":
				evaluationSprite.SetUVs(aSpriteUVs);
				break;
			case "B":
				evaluationSprite.SetUVs(bSpriteUVs);
				break;
			case "C":
				evaluationSprite.SetUVs(cSpriteUVs);
				break;
			case "D":
				evaluationSprite.SetUVs(dSpriteUVs);
				break;
		}
	}

	void HideEvaluationSprite () {
		Utility.SetActiveRecursively(evaluationSprite.gameObject, false);
		Utility.SetActiveRecursively(evaluationEffect, false);
	}
	
	void HideResultSprite () {
		Utility.SetActiveRecursively(resultSprite.gameObject, false);
		Utility.SetActiveRecursively(resultEffect, false);
	}
	
	void InitializeButtons () {
		personalRankingButton.Text = TermDefinition.Instance.WarPersonalRanking;
		bestRecordButton.Text = TermDefinition.Instance.WarBestRecord;
		presentButton.Text = TermDefinition.Instance.ToPresent;
		
		closeButton.SetInputDelegate(OnCloseButton);
		personalRankingButton.SetInputDelegate(OnPersonalRankingButton);
		bestRecordButton.SetInputDelegate(OnBestRecordButton);
		presentButton.SetInputDelegate(OnPresentButton);
	}
	
	void OnCloseButton (ref POINTER_INFO ptr) {
		// Only TAP events act. Other pointer events on these buttons are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Close();
        }
	}
	
	protected virtual void OnPersonalRankingButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.WebView.OpenWebViewWithCloseButton("/war/personal_ranking.php");
		}
	}
	
	protected virtual void OnBestRecordButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// The web view is closed and the page state is set before the WarRecord scene change
			// is requested.
			GameModel.Current.WebViewController.Close();
			GameModel.Current.HtmlData.OpenPageState = HtmlUseData.PageState.WarPersonalRecord;
			GameModel.Current.SceneChanger.Change("WarRecord");
		}
	}
	
	void OnPresentButton (ref POINTER_INFO ptr) {
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			GameModel.Current.SceneChanger.Change("PresentBox");
		}
	}
	
	void UpdateScoreTable () {
		// Fills the three rows from the stored result's personal scores, each with its own label
		// term.
		pointEvaluation.SetData(TermDefinition.Instance.WarPointRankingShort, result.PersonalTileScore);
		attackEvaluation.SetData(TermDefinition.Instance.WarAttackRanking, result.PersonalAttackScore);
		defenseEvaluation.SetData(TermDefinition.Instance.WarDefenceRanking, result.PersonalDefenceScore);
	}
}
