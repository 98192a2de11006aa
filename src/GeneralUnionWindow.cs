/*
 * Modal for a base union that lists the base card, an optional limit-break count, the material
 * cards, and the SP needed against the SP held. ShowDialog stores the card model, ids and arousal
 * flag that every button handler reads, so it must run before any tap. The calc button asks the
 * card model for a level-up preview, caches the response and opens the status detail window. The
 * union button dismisses this modal and hands over to the union warning window, which runs the
 * stored union callback. For arousal unions both paths first go through the arousal skill window.
 */
using UnityEngine;
using System.Collections;

using Solleren.Extensions;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections.Generic;
using System.Linq;

public class GeneralUnionWindow : MonoBehaviour
{
		[SerializeField]
		private CommonPanelBackground background;

		[SerializeField]
		private EZGUI.SpriteText headerMessage;

		[SerializeField]
		private EZGUI.SpriteText spDetail;

		[SerializeField]
		private EZGUI.SpriteText caution;

		[SerializeField]
		private EZGUI.SpriteText baseCardTxt;

		[SerializeField]
		private EZGUI.UIButton cancelButton;

		[SerializeField]
		private EZGUI.UIButton calcButton;

		[SerializeField]
		private EZGUI.UIButton unionButton;//結合ボタン

		[SerializeField]
		private EZGUI.UIPanelManager panelManager;//モーダル

		[SerializeField]
		private GameObject materialCardDetailPrefab;

		[SerializeField]
		private GameObject unionWarningObject;

		[SerializeField]
		private GameObject cardsColumnContainerPrefab;//素材カード表示用

		[SerializeField]
		StatusDetailWindow statusDetailWindow;

		[SerializeField]
		ArousalSkillRevolutionWindow arousalSkillRevolutionWindow;

		/// <summary>
		/// Material list container from the last ShowDialog; it is destroyed and replaced on the
		/// next call.
		/// </summary>
		GameObject columnContainerObject;

		GameObject baseCardDisplay;
		GameObject limitBreakCardDisplay;

		/// <summary>
		/// Kept as given and enumerated again for the cost, the preview request and the warning
		/// dialog.
		/// </summary>
		IEnumerable<int> materialCardIds;

		int baseCardId;

		bool isArousal;

		/// <summary>
		/// Stored union callback; it is replaced only when ShowDialog receives a non-null one, so a
		/// null keeps the earlier callback.
		/// </summary>
		System.Action unionDelegate;

		/// <summary>
		/// Preview result for the current selection. ShowDialog clears it so a new selection never
		/// shows an older preview, and later calc taps reuse it to skip the request.
		/// </summary>
		UnionLevelUpResponse responseCache;
		CardModelBase cardModel;

		void Start ()
		{
				((EZGUI.AutoSpriteControlBase)background.CloseButton).SetInputDelegate (OnClose); //x
				background.Title = TermDefinition.Instance.BaseUnion; //基礎結合

				cancelButton.Text = TermDefinition.Instance.Close; //閉じる
				calcButton.Text = TermDefinition.Instance.UnionCalc; //結果見る
				unionButton.Text = TermDefinition.Instance.Union; //結合する

				((EZGUI.AutoSpriteControlBase)cancelButton).SetInputDelegate (OnClose);
				((EZGUI.AutoSpriteControlBase)calcButton).SetInputDelegate (OnCalc);
				((EZGUI.AutoSpriteControlBase)unionButton).SetInputDelegate (OnUnion);

				headerMessage.Text = "[#24162A]" + TermDefinition.Instance.WannaUnionFollowingCard;
				//以下のカードと
				baseCardTxt.Text = TermDefinition.Instance.BaseCard; //基礎結合対象カード

				// Lets the status detail window start the union through the same warning dialog.
				statusDetailWindow.SetUnionDelegate (CheckAndExecUnionForStatusDetailView);
		}

		/// <summary>
		/// 基礎結合対象のカードオブジェクトを削除する
		/// </summary>
		void DestroyCardPrefab ()
		{
				if (baseCardDisplay != null) {
						Destroy (baseCardDisplay);
				}
		}

		/// <summary>
		/// 基礎結合対象のカードオブジェクトを生成する
		/// </summary>
		void CreateCardPrefab ()
		{
				DestroyCardPrefab ();

				baseCardDisplay = Instantiate (materialCardDetailPrefab) as GameObject;
				baseCardDisplay.transform.parent = this.gameObject.transform;
				// The base card row sits at x -73 and the limit-break row at x 73 on the same
				// line.
				baseCardDisplay.transform.localPosition = new Vector3 (-73f, 85f, -0.1f);
		}

		void DestroyCardLimitBreakPrefab ()
		{
				if (limitBreakCardDisplay != null) {
						Destroy (limitBreakCardDisplay);
				}
		}

		void CreateCardLimitBreakPrefab ()
		{
				DestroyCardLimitBreakPrefab ();

				limitBreakCardDisplay = Instantiate (materialCardDetailPrefab) as GameObject;
				limitBreakCardDisplay.transform.parent = this.gameObject.transform;
				limitBreakCardDisplay.transform.localPosition = new Vector3 (73f, 85f, -0.1f);
		}

		/// <summary>
		/// 統合モーダルを表示する
		/// </summary>
		public void ShowDialog (
			CardModelBase cardModel,
			int baseCardId,
			IEnumerable<int> materialCardIds,
			string warningMsg,
			bool isArousal,
			System.Action<string,CardCharacter> calcResultFunc,
			System.Action unionFunc)
		{
			this.cardModel = cardModel;
			this.isArousal = isArousal;
			this.responseCache = null;
				var modal = this.GetComponent<EZGUI.UIBistateInteractivePanel> ();
				Utility.SetActiveRecursively (modal.gameObject, true);

				CreateCardPrefab ();

				if (columnContainerObject != null) {
						Destroy (columnContainerObject);
				}
				string cardHeaderText = TermDefinition.Instance.MaterialCard + "(" + TermDefinition.Instance.GonnaDeletedAfterUnion + ")";

				var columnContainer = Instantiate (cardsColumnContainerPrefab) as GameObject;
				columnContainer.GetComponent<CardColumnContainer> ().SetData (cardModel, materialCardIds, cardHeaderText);
				columnContainer.transform.parent = this.gameObject.transform;
				columnContainer.transform.localPosition = new Vector3 (0, 15f, -0.1f);
				columnContainerObject = columnContainer;

				this.materialCardIds = materialCardIds;
				this.baseCardId = baseCardId;

				caution.Text = "[#FF3C3C]" + warningMsg;

				var initSp = GameModel.Current.User.UserPoint.Sp; 
				// Cost per material times the material count; e.g. 200 per card with 3 materials
				// needs 600, shown against the user's current SP.
				var spConsumption = cardModel.Cards.GetUnionLevelUpCost (baseCardId) * materialCardIds.Count ();
				var spText = string.Format (TermDefinition.Instance.NecessaryPoint, spConsumption, initSp);
				spDetail.Text = spText; //必要ポイント v 所持ポイント

				if (unionFunc != null) {
						this.unionDelegate = unionFunc;
				}

				var baseCardMasterPair = cardModel.Cards.GetCardAndMaster (baseCardId);
				baseCardDisplay.GetComponent<CardColumnDetail> ().SetData (
						baseCardMasterPair.Master.CharacterName,
						baseCardMasterPair.Master.RarityDisplay,
						baseCardMasterPair.Master.IsHighRarity
						);

				// The limit-break row appears only for cards with limit break enabled and a
				// non-empty level text; Count mode tints it and right-aligns the value.
				if (baseCardMasterPair.Master.LimitBreakEnabled) {
					var nowLimitBreakText = GameModel.Current.Union.GetLimitBreakLevelText (baseCardMasterPair);
					if (!string.IsNullOrEmpty (nowLimitBreakText)) {
						CreateCardLimitBreakPrefab ();
						limitBreakCardDisplay.GetComponent<CardColumnDetail> ().SetData (TermDefinition.Instance.UnionInPossessionLimitBreakCount, nowLimitBreakText, true, CardColumnDetail.SetState.Count);
					}
				} else {
					DestroyCardLimitBreakPrefab ();
				}
		}

		void OnClose (ref EZGUI.POINTER_INFO ptr)
		{
				// Only taps dismiss the modal; other pointer events return early.
				if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
						return;
				}
				this.panelManager.Dismiss ();
		}
		void OnCalc (ref EZGUI.POINTER_INFO ptr)
		{
				if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
						return;
				}
				CalcNormalUnion();
		}
		void CalcNormalUnion ()
		{
			// True marks a preview, so the arousal path opens the status window instead of the
			// warning dialog.
			bool unionCalc = true;

			var cardMasterPair = this.cardModel.Cards.GetCardAndMaster (this.baseCardId);
			var beforeCard = cardMasterPair.Card;
			if (isArousal) {
				ShowArousalSkillRevolutionDialog (beforeCard, unionCalc);
			} else {
				// A cached response opens the status window without a new request.
				if (this.responseCache != null) {
					this.statusDetailWindow.OpenWindow (beforeCard, this.responseCache.Card, false);
					return;
				}
				this.cardModel.UnionCalcLevelUp (this.baseCardId, this.materialCardIds, false).OnComplete (t => {
					// On error nothing opens and the cache stays empty, so the next tap retries.
					if (t.Error != null) {
						return;
					}
					this.responseCache = t.Result;
					this.statusDetailWindow.OpenWindow (beforeCard, t.Result.Card, false);
				});
			}
		}

		void ShowArousalSkillRevolutionDialog (CardCharacter beforeArousalCard, bool isUnionCalc)
		{
			var pair = cardModel.Cards.GetCardAndMaster (this.baseCardId);
			// Preview path: when the arousal window's callback fires, that window is hidden and
			// the status window shows the before card against the preview result.
			if (isUnionCalc) {
				if (this.responseCache != null) {
					arousalSkillRevolutionWindow.Show (
						pair,
						() => {
						arousalSkillRevolutionWindow.Hide ();
						this.statusDetailWindow.OpenWindow (beforeArousalCard, this.responseCache.Card, false);
						}, false);
				} else {
					this.cardModel.UnionCalcLevelUp (this.baseCardId, this.materialCardIds, false).OnComplete (t => {
						if (t.Error != null) {
							return;
						}
						this.responseCache = t.Result;
						arousalSkillRevolutionWindow.Show (
							pair,
							() => {
							arousalSkillRevolutionWindow.Hide ();
							this.statusDetailWindow.OpenWindow (beforeArousalCard, t.Result.Card, false);
							}, false);
					});
				}
			} else {
				// Union path: the arousal window's callback opens the warning dialog, whose
				// confirm runs the stored union callback, and then hides the arousal window.
				arousalSkillRevolutionWindow.Show (
					pair,
					() => {
						var uw = this.unionWarningObject.GetComponent<UnionWarningWindow>();
						uw.ShowDialog (this.cardModel, this.baseCardId, this.materialCardIds, () => {
							if (this.unionDelegate != null) {
								this.unionDelegate ();
							}
						}, true, this.isArousal);
						arousalSkillRevolutionWindow.Hide();
					}, true);
			}
		}

		void OnUnion (ref EZGUI.POINTER_INFO ptr)
		{
				if (ptr.evt != EZGUI.POINTER_INFO.INPUT_EVENT.TAP) {
						return;
				}

				CheckAndExecUnion ();
		}
		void CheckAndExecUnionForStatusDetailView ()
		{
			// Dismisses this modal first so the warning dialog is the one shown; this call differs
			// from the non-arousal call in CheckAndExecUnion only in its second flag.
			panelManager.Dismiss ();
			var uw = this.unionWarningObject.GetComponent<UnionWarningWindow> ();
			uw.ShowDialog (
				this.cardModel,
				this.baseCardId,
				this.materialCardIds,
				() => {
					if (this.unionDelegate != null) {
						this.unionDelegate ();
					}
				},
				true,
				true,
				true);
		}
		void CheckAndExecUnion ()
		{
				// The modal is dismissed before either path, so the arousal window or the warning
				// dialog appears on its own.
				panelManager.Dismiss ();

				var uw = unionWarningObject.GetComponent<UnionWarningWindow> ();
			// False selects the real union branch in ShowArousalSkillRevolutionDialog.
			var unionCalc = false;

			var cardMasterPair = this.cardModel.Cards.GetCardAndMaster (this.baseCardId);
			var beforeCard = cardMasterPair.Card;
			if (isArousal) {
				ShowArousalSkillRevolutionDialog (beforeCard, unionCalc);
			} else {
				uw.ShowDialog (
					this.cardModel,
					this.baseCardId,
					materialCardIds,
					() => {
						if (unionDelegate != null) {
							unionDelegate ();
						}
					},
					true,
					false,
					true);
			}
		}
}
