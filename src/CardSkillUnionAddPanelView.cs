/*
 * Controls the two screens for merging a stocked skill into a card: a selection screen and a
 * confirmation screen. UnionAddSetData gives the selection screen the card, the stock list and
 * UnionAddConfirmSetData as its tap callback. The confirmation screen's accept calls
 * UnionAddSkillStock, and on success a result dialog whose close button refreshes CardSkillView
 * and dismisses both screens.
 */
using UnityEngine;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Controllers;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;

/// <summary>
/// スキル伝導合体のスクリーンを制御します
/// </summary>
public class CardSkillUnionAddPanelView : MonoBehaviour {

	#region SerializeField

	/// <summary>
	/// 伝導合体スクリーンInstance済みPrefab
	/// </summary>
	[SerializeField]
	private GameObject cardSkillUnionAddPanel;

	/// <summary>
	/// 伝導合体確認スクリーンInstance済みPrefab
	/// </summary>
	[SerializeField]
	private GameObject cardSkillConfirmUnionAddPanel;

	#endregion

	/// <summary>
	/// カード情報のモデル
	/// </summary>
	private CardModelBase cardModel;

	/// <summary>
	/// 遅延初期化 伝導合体スクリーンView
	/// </summary>
	private CardSkillUnionAddView _cardSkillUnionAddView;
	/// <summary>
	/// Looked up once from the serialized panel object and cached afterwards.
	/// </summary>
	private CardSkillUnionAddView cardSkillUnionAddView {
		get {
			if (this._cardSkillUnionAddView == null) {
				this._cardSkillUnionAddView = this.cardSkillUnionAddPanel.GetComponent<CardSkillUnionAddView>();
			}
			return this._cardSkillUnionAddView;
		}
	}

	/// <summary>
	/// 遅延初期化 伝導合体確認スクリーンView
	/// </summary>
	private CardSkillConfirmUnionAddView _cardSkillConfirmUnionAddView;
	/// <summary>
	/// Looked up once from the serialized confirmation panel object and cached afterwards.
	/// </summary>
	private CardSkillConfirmUnionAddView cardSkillConfirmUnionAddView {
		get {
			if (this._cardSkillConfirmUnionAddView == null) {
				this._cardSkillConfirmUnionAddView = this.cardSkillConfirmUnionAddPanel.GetComponent<CardSkillConfirmUnionAddView>();
			}
			return this._cardSkillConfirmUnionAddView;
		}
	}

	/// <summary>
	/// 初期UI調整
	/// </summary>
	public void Start() {
		// The confirmation screen starts inactive.
		Utility.SetActive(this.cardSkillConfirmUnionAddPanel, false);
	}

	/// <summary>
	/// 伝導合体スクリーン表示準備
	/// </summary>
	/// <param name="cardModel"></param>
	/// <param name="pair"></param>
	/// <param name="skillStocks"></param>
	public void UnionAddSetData(CardModelBase cardModel, CardMasterPair pair, List<SkillStock> skillStocks) {
		this.cardModel = cardModel;
		// The card model stored here is used later for the merge request and for re-reading the
		// card.
		this.cardSkillUnionAddView.SetData(pair, skillStocks, UnionAddConfirmSetData);
	}

	/// <summary>
	/// 伝導合体確認スクリーン表示準備
	/// </summary>
	/// <param name="pair"></param>
	/// <param name="skillStock"></param>
	private void UnionAddConfirmSetData(CardMasterPair pair, SkillStock skillStock) {
		//タップされた合体スキルが所持スキルと被るスキルだった場合
		SkillMaster skillMst = GameModel.Current.Master.GetSkillMaster(skillStock.Skill.SkillId);
		// A card that already has an active skill cannot take another active one; a dialog
		// explains this and the confirmation screen is not opened.
		if (pair.Card.HasActiveSkill() && skillMst.getSkillType() == SkillMaster.SkillTypeOptions.Active) {
			GameModel.Current.ShowDialog(TermDefinition.Instance.AlreadyAddActiveSkillMessage,
				new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
					_ => GameModel.Current.CloseDialog(),
					null), null);
			return;
		}

		// CardSkillView is found through the scene objects "CardDetailPanel" and its child
		// "CardSkillView".
		var cardSkillView = GameObject.Find("CardDetailPanel").transform.FindChild("CardSkillView").GetComponent<CardSkillView>();
		this.cardSkillConfirmUnionAddView.SetData(pair, skillStock,
			sk => {
			GameModel.Current.IndicatorController.BeginIndicator();
			// The indicator starts before the request and ends in OnComplete whether or not it
			// succeeded; the result dialog appears only when there is no error.
			GameModel.Current.SkillStock.UnionAddSkillStock(cardModel, pair.Card.CardId, sk.StockId)
				.OnComplete(t => {
				GameModel.Current.IndicatorController.EndIndicator();
				if (t.Error == null) {
					string message = string.Format(TermDefinition.Instance.SkillStockConfirmFeedback, pair.Master.CharacterName, skillMst.SkillName, skillStock.Skill.SkillLevel,  3);
					GameModel.Current.ShowDialog(message, 
						new CommonDialogWindow.ButtonStruct( 
					        TermDefinition.Instance.Close,
					        _ =>
					    	{
								// Re-reads the card by id so the outline and skill detail show the
								// merged skill, then closes the dialog and dismisses the
								// confirmation and selection screens in that order.
								pair = cardModel.Cards.GetCardAndMaster(pair.Card.CardId);
								cardSkillView.SetOutline(pair, false);
					            cardSkillView.UpdateSkillDetail();
					            GameModel.Current.CloseDialog ();
								this.cardSkillConfirmUnionAddView.DismissPanel();
								this.cardSkillUnionAddView.GetComponent<UIPanel>().Dismiss();
					        }, null), null);
				} 
			});
		});
	}
}
