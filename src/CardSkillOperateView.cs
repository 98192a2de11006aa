/*
 * Runs the operation panel for one selected skill of a card. SetDetail wires the buttons and the
 * stock item state, then RefreshView stores the selection, fills the shared SkillDetail panel,
 * applies the layout for an enchanted or a plain skill, and asks the server through
 * CheckSkillStock how many skills are stocked, filling the texts and button states when the answer
 * arrives. The stock, enchant-stock and delete buttons lead through confirmation dialogs to server
 * calls, and their success paths end in ShowSkillOperateResultMessage, which reloads the card,
 * refreshes CardSkillView, hides this panel and fires the change callback. SetDetail must run
 * before any button handler, since the handlers read selectCardPair, selectedSkill and
 * selectedSkillMaster, which are set there and in RefreshView.
 */
using Solleren.IteratorTasks;
using Solleren.TSS;
using Solleren.TSS.Controllers;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EZGUI;

/// <summary>
/// スキル錬成のパネルを制御します
/// </summary>
public class CardSkillOperateView : MonoBehaviour
{
	#region Const
	
	/// <summary>
	/// 「忘却」ボタンのX座標
	/// </summary>
	private const float SkillDeleteButtonPosX = 0f;

	/// <summary>
	/// 錬成パネルのZ軸のオフセット値
	/// </summary>
	private const float offsetEnchantOperateViewZ = -10f;

	/// <summary>
	/// スキルパネルの背景の高さ（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float BackgroundHeightWithoutEnchant = 272f;
	
	/// <summary>
	/// スキルパネルの背景の高さ（スキルに錬成が付帯している場合）
	/// </summary>
	private const float BackgroundHeightWithEnchant = 326f;

	/// <summary>
	/// スキルパネルの背景の高さの差（錬成が付帯している場合と付帯していない場合の差）
	/// </summary>
	private const float DifferenceBackgroundHeight = 54f;
	
	/// <summary>
	/// スキルの背景の高さ（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float SkillBackgroundHeightWithoutEnchant = 94f;

	/// <summary>
	/// スキルの背景の高さ（スキルに錬成が付帯している場合）
	/// </summary>
	private const float SkillBackgroundHeightWithEnchant = 148f;
	
	/// <summary>
	/// スキルの背景のY座標（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float SkillBackgroundYWithoutEnchant = 12f;

	/// <summary>
	/// スキルの背景のY座標（スキルに錬成が付帯している場合）
	/// </summary>
	private const float SkillBackgroundYWithEnchant = -15f;
	
	/// <summary>
	/// スキル名とスキル習得条件の表示エリアのY座標（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float TopItemsYWithoutEnchant = -3f;

	/// <summary>
	/// スキル名とスキル習得条件の表示エリアのY座標（スキルに錬成が付帯している場合）
	/// </summary>
	private const float TopItemsYWithEnchant = 24f;
	
	/// <summary>
	/// 「忘却」ボタンのY座標（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float BottomItemsYWithoutEnchant = -3f;

	/// <summary>
	/// 「忘却」ボタンのY座標（スキルに錬成が付帯している場合）
	/// </summary>
	private const float BottomItemsYWithEnchant = -30f;

	/// <summary>
	/// 「伝導」ボタンのX座標（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float StockButtonXWithoutEnchant = -50f;

	/// <summary>
	/// 「伝導」ボタンのX座標（スキルに錬成が付帯している場合）
	/// </summary>
	private const float StockButtonXWithEnchant = 0f;

	/// <summary>
	/// 「忘却」ボタンのX座標（スキルに錬成が付帯していない場合）
	/// </summary>
	private const float DeleteButtonXWithoutEnchant = 50f;

	/// <summary>
	/// 「忘却」ボタンのX座標（スキルに錬成が付帯している場合）
	/// </summary>
	private const float DeleteButtonXWithEnchant = 100f;

	#endregion

	/// <summary>
	/// 錬成付きスキル伝導アイテムの所持数
	/// </summary>
	private int enchantStockItemNum;

	#region SerializeField
	
	/// <summary>
	/// 選択したスキルの詳細表示用プレハブ
	/// </summary>
	[SerializeField]
	private GameObject skillDetailItemPrefab;
	
	/// <summary>
	/// スキルパネルの背景
	/// </summary>
	[SerializeField]
	private CommonPanelBackground background;
	
	/// <summary>
	/// スキルの背景
	/// </summary>
	[SerializeField]
	private UISlicedSprite skillBackground;
	
	/// <summary>
	/// 錬成を伝導するボタン
	/// </summary>
	[SerializeField]
	private UIButton enchantStockButton;
	
	/// <summary>
	/// 伝導ボタン
	/// </summary>
	[SerializeField]
	private UIButton stockButton;
	
	/// <summary>
	/// 忘却ボタン
	/// </summary>
	[SerializeField]
	private UIButton deleteButton;
	
	/// <summary>
	/// 「？」ボタン
	/// </summary>
	[SerializeField]
	private UIButton helpButton;
	
	/// <summary>
	/// スキル説明上段のテキスト
	/// </summary>
	[SerializeField]
	private SpriteText descriptionText;
	
	/// <summary>
	/// スキル所持数テキスト
	/// </summary>
	[SerializeField]
	private SpriteText stokNumText;
	
	/// <summary>
	/// スキル名表示テキスト
	/// </summary>
	[SerializeField]
	private SpriteText skillLabel;
	
	/// <summary>
	/// スキル名とスキル習得条件の表示エリア
	/// </summary>
	[SerializeField]
	private GameObject topItems;
	
	/// <summary>
	/// 「忘却」ボタンの表示エリア
	/// </summary>
	[SerializeField]
	private GameObject bottomItems;
	
	//錬成表示用
	[SerializeField]
	private EnchantDetailColumn enchantDetail;
	/// <summary>
	/// Only instantiated by EnchantOperateController when the parent has no
	/// SkillEnchantOperateController child yet.
	/// </summary>
	[SerializeField]
	private GameObject enchantOperatePrefab;
	
	#endregion

	
	/// <summary>
	/// スキル錬成詳細表示プレハブ
	/// </summary>
	private SkillEnchantOperateController _enchantOperateController;
	/// <summary>
	/// Lazily resolves the enchant operation controller, preferring an existing one among the
	/// parent's children and creating one from enchantOperatePrefab under the parent otherwise,
	/// then caches it so later opens reuse the same instance.
	/// </summary>
	private SkillEnchantOperateController EnchantOperateController
	{
		get
		{
			// The bool test uses Unity's object check, so a controller that was destroyed also
			// counts as missing and is resolved again.
			if (!_enchantOperateController)
			{
				_enchantOperateController = transform.parent.GetComponentInChild<SkillEnchantOperateController>()
					?? ((GameObject)transform.parent.gameObject).InstantiateGetComponent<SkillEnchantOperateController>(enchantOperatePrefab);
			}

			return _enchantOperateController;
		}
	}
	
	/// <summary>
	/// カードのスキルボタンの親(BG)オブジェクト
	/// </summary>
	private CardSkillView cardSkillView;
	
	/// <summary>
	/// 現在選択中のカードとマスタのペア情報
	/// </summary>
	private CardMasterPair selectCardPair;
	
	/// <summary>
	/// 現在選択中のスキル情報
	/// </summary>
	private Skill selectedSkill;
	
	/// <summary>
	/// 現在選択中のスキルのマスタ情報
	/// </summary>
	private SkillMaster selectedSkillMaster;
	
	/// <summary>
	/// 伝導または錬成時に伝導する予定のスキル情報
	/// </summary>
	private Skill expectedSkill;
	
	/// <summary>
	/// スキルパネル
	/// </summary>
	private GameObject skillPanel;
	
	/// <summary>
	/// カード情報のモデル
	/// </summary>
	private CardModelBase cardModel;
	
	/// <summary>
	/// スキル情報が変更したときの処理
	/// </summary>
	private Action OnCardSkillChange;

	/// <summary>
	/// スキル錬成詳細表示時の表示開始位置
	/// </summary>
	public Vector3 skillDetailPosition {
		get {
			// Fixed local position given to skillPanel on each SetDetail call; its X reuses the
			// centred delete button X.
			return new Vector3 (SkillDeleteButtonPosX, 6.0f, -0.2f);
		}
	}

	/// <summary>
	/// Drops the references this component holds when Unity destroys it.
	/// </summary>
	void OnDestroy()
	{
		skillDetailItemPrefab = null;
		background = null;
		stockButton = null;
		deleteButton = null;
		helpButton = null;
		descriptionText = null;
		stokNumText = null;
		cardSkillView = null;
		selectCardPair = null;
		selectedSkill = null;
		selectedSkillMaster = null;
		expectedSkill = null;
		skillPanel = null;
	}

	/// <summary>
	/// 表示用のデータをセットする
	/// </summary>
	/// <param name="cardSkillView"></param>
	/// <param name="cardModel"></param>
	/// <param name="index"></param>
	/// <param name="selectedSkill"></param>
	/// <param name="pair"></param>
	/// <param name="callback"></param>
	/// <param name="cardSkillChange"></param>
	public void SetDetail (CardSkillView cardSkillView, CardModelBase cardModel, int index, Skill selectedSkill, CardMasterPair pair, Action callback, Action cardSkillChange) {
		this.cardModel = cardModel;
		this.cardSkillView = cardSkillView;
		this.OnCardSkillChange = cardSkillChange;
		// skillPanel is created only on the first call and reused on every later SetDetail.
		if (skillPanel == null) {
			//初スキル詳細表示時インスタンス化
			skillPanel = Utility.Instantiate (topItems, skillDetailItemPrefab);
		}
		// The panel stays inactive until the stock check in RefreshView answers; the callback
		// passed below activates it again, so half-filled content is never shown.
		Utility.SetActiveRecursively (skillPanel, false);
		skillPanel.transform.localPosition = skillDetailPosition;
		this.selectCardPair = pair;
		
		skillLabel.Text = TermDefinition.Instance.Skill;
		background.Title = TermDefinition.Instance.SkillOperateTitle;
		background.CloseButton.SetInputDelegate (OnCloseButton);
		
		deleteButton.Text = TermDefinition.Instance.Delete;
		deleteButton.SetInputDelegate (OnSkillDeleteButton);
		helpButton.SetInputDelegate (OnHelpButton);

		// With a skill stock charge item master, both stock buttons get labels and handlers, and
		// the plain stock button is enabled only while the item is sold. Without that master, both
		// stock buttons are hidden and the delete button moves to SkillDeleteButtonPosX.
		var chargeItemMaster = GameModel.Current.Master.GetChargeMaster (ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_SKILL_STOCK);
		if (chargeItemMaster != null) {
			// RefreshView reads this enabled state later to decide whether the enchant stock
			// button may be enabled.
			stockButton.controlIsEnabled = chargeItemMaster.IsSold;
			stockButton.Text = TermDefinition.Instance.SkillStock;
			stockButton.SetInputDelegate (OnSkillStockButton);
			enchantStockButton.Text = TermDefinition.Instance.EnchantSkillStock;
			enchantStockButton.SetInputDelegate (OnEnchantKeepStockButton);
		} else {
			stockButton.Hide (true);
			enchantStockButton.Hide (true);
			var pos = deleteButton.transform.localPosition;
			pos.x = SkillDeleteButtonPosX;
			deleteButton.transform.localPosition = pos;
		}

		// The callback given to RefreshView runs only inside the CheckSkillStock response, so the
		// caller's callback comes after every text and button state is set.
		RefreshView (index, selectedSkill, pair, () =>
		             {
			Utility.SetActiveRecursively (skillPanel, true);
			
			// ダイアログやパネルなどの初期状態の設定が全て完了してから
			// 生成時のコールバックを呼び出す
			if (callback != null) {
				callback ();
			}
		});
	}

	/// <summary>
	/// スキル詳細の更新
	/// </summary>
	/// <param name="index"></param>
	/// <param name="skill"></param>
	/// <param name="pair"></param>
	/// <param name="callback"></param>
	private void RefreshView(int index, Skill skill, CardMasterPair pair, Action callback) {
		// The selected skill and its master are stored before the request so the button handlers
		// see the current skill. The layout further down is applied at once, while the texts and
		// stock button states wait for the server response.
		this.selectedSkill = skill;
		this.selectedSkillMaster = GameModel.Current.Master.GetSkillMaster (skill.SkillId);
		var detail = skillPanel.GetComponent<SkillDetail> ();
		this.cardSkillView.SetData (detail, index, pair, true);
		int cardId = pair.Card.CardId;
		int skillId = skill.SkillId;
		// SkillStockLimit is the maximum number of stocked skills and is compared with the
		// server's StockQuantity below.
		var stockMax = GameModel.Current.Master.SmallMasters.Data.SkillStockLimit;

		//初期化(スキル錬成伝達の可能数)
		this.enchantStockItemNum = 0;
		// Resetting before the request keeps the enchant stock button disabled while waiting, so a
		// count left over from a previously shown skill cannot be used.
		this.enchantStockButton.controlIsEnabled = false;
		
		// The indicator started here is ended first thing in the response callback.
		GameModel.Current.IndicatorController.BeginIndicator ();
		GameModel.Current.SkillStock.CheckSkillStock (cardId, skillId, (response) =>
		{
			this.expectedSkill = response.Skill;
			GameModel.Current.IndicatorController.EndIndicator ();
			// The warning lists limit-break notes built from the master max levels. For example,
			// with DefaultSkillMaxLevel 10 the first SkillLimitBreakWarning line is formatted with
			// 11 and 10.
			var warning = "[#FF3C3C]" + TermDefinition.Instance.SkillStockWarning + "\n" 
				+ "[#FF3C3C]" + string.Format (TermDefinition.Instance.SkillLimitBreakWarning, 
				    GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel + 1, 
				    GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel) + "\n" 
				+ "[#FF3C3C]" + string.Format (TermDefinition.Instance.SkillLimitBreakWarning, 
				    GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1, 
				    GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel) + "\n" 
				+ "[#FF3C3C]" + string.Format (TermDefinition.Instance.SkillLimitBreak2Warning,
				    GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1);
			
			//伝導可能数チェック
			if (response.StockQuantity < stockMax) {
				// Example: with StockQuantity 4 and stockMax 5 this branch runs because 4 < 5; at
				// 5 the else branch shows the limit message and disables stocking.
				this.descriptionText.Text = "[#24162A]" + TermDefinition.Instance.SkillIsStock + "\n" + warning;
				this.stokNumText.Text = string.Format (TermDefinition.Instance.StockNum, response.StockQuantity, stockMax);
				
				//スキル錬成伝達の可能数
				if (response.ItemStockKeepEnchantNum > 0) {
					// Enchant stocking is enabled only when all of these hold: the response
					// reports enchant stock items, the plain stock button is enabled, the skill is
					// enchanted, the response skill level is at least 12, and the current level is
					// not exactly one above either max level. The item count is then kept for the
					// confirmation text in SkillStock.
					if (stockButton.controlIsEnabled && skill.HasEnchanted()) {
						if (response.Skill.SkillLevel >= 12) {
							if (skill.SkillLevel != GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel + 1 &&
							    skill.SkillLevel != GameModel.Current.Master.SmallMasters.Data.SecondSkillMaxLevel + 1) {
								this.enchantStockItemNum = response.ItemStockKeepEnchantNum;
								this.enchantStockButton.controlIsEnabled = true;
							}
						}
					}
				}
			} else {
				// At or above the limit only the plain stock button is disabled here; the enchant
				// stock button stays disabled from the reset above.
				this.descriptionText.Text = "[#FF3C3C]" + TermDefinition.Instance.LimitStockMessage + "\n" + warning;
				this.stokNumText.Text = "[#FF3C3C]" + string.Format (TermDefinition.Instance.StockNum, response.StockQuantity, stockMax);
				this.stockButton.controlIsEnabled = false;
			}

			// Runs in both branches, after all texts are set.
			if (callback != null) {
				callback();
			}
		});
		
		//スキル錬成がついてる場合、スキル錬成情報を表示する

		if (skill.HasEnchanted ()) {
			// The enchant layout and details are set synchronously, before the stock check
			// answers.
			var enchant = skill.GetSkillEnchantMaster ();
			int level = skill.EnchantLevel;

			AdjustLayoutWithEnchant ();
			
			// The last argument is the handler for the enchant operate button, which moves the
			// enchant controller in front of this panel and opens it.
			enchantDetail.SetParams (TermDefinition.Instance.Enchant,
			                         "[#FF3C3C]" + enchant.NameWithLevel (level),
			                         "[#FF3C3C]" + enchant.Comment (level),
			                         TermDefinition.Instance.EnchantOperate, () => {
				var myTransform = transform;
				// The controller takes this panel's world position with Z shifted by
				// offsetEnchantOperateViewZ, so for Z = 0 it sits at Z = -10.
				EnchantOperateController.transform.position = myTransform.position.SetZ (myTransform.position.z + offsetEnchantOperateViewZ);
				// 錬成詳細画面表示
				EnchantOperateController.Initialize (cardModel, index, pair , skill, (s) =>
				{
					// When the enchant operation reports a new skill s, the panel refreshes with
					// it and reuses the original callback, so skillPanel is activated and
					// SetDetail's callback fires again on every such refresh.
					RefreshView (index, s, pair, callback);
					cardSkillView.SetOutline (pair, false);
					this.cardSkillView.UpdateSkillDetail ();
				});
			
				EnchantOperateController.Open ();
			});
		} else {
			AdjustLayoutWithoutEnchant ();
		}
	}

	/// <summary>
	/// 錬成が付いていない状態の場合のレイアウト調整
	/// </summary>
	private void AdjustLayoutWithoutEnchant () {
		// Plain layout: background 272 and skill background 94 high, skill background at Y 12, top
		// and bottom items at Y -3; the enchanted layout uses 326, 148, -15, 24 and -30.
		background.Height = CardSkillOperateView.BackgroundHeightWithoutEnchant;
		skillBackground.SetSize (skillBackground.width, CardSkillOperateView.SkillBackgroundHeightWithoutEnchant);
		var skillBackgroundPos = skillBackground.transform;
		skillBackgroundPos.localPosition = skillBackgroundPos.localPosition.SetY (CardSkillOperateView.SkillBackgroundYWithoutEnchant);
		
		var topItemsPos = topItems.transform;
		topItemsPos.localPosition = topItemsPos.localPosition.SetY (CardSkillOperateView.TopItemsYWithoutEnchant);
		
		var bottomItemsPos = bottomItems.transform;
		bottomItemsPos.localPosition = bottomItemsPos.localPosition.SetY (CardSkillOperateView.BottomItemsYWithoutEnchant);
		
		// The enchant details column only appears for enchanted skills.
		Utility.SetActiveSelf (enchantDetail.gameObject, false);
		
		var stockButtonPos = stockButton.transform;
		// Without an enchant the stock and delete buttons sit at X -50 and 50 around the centre;
		// with one, at 0 and 100, and the enchant stock button is shown.
		stockButton.transform.localPosition = stockButtonPos.localPosition.SetX (CardSkillOperateView.StockButtonXWithoutEnchant);
		var deleteButtonPos = deleteButton.transform;
		deleteButton.transform.localPosition = deleteButtonPos.localPosition.SetX (CardSkillOperateView.DeleteButtonXWithoutEnchant);
		// 錬成スキル伝導ボタンを非表示
		enchantStockButton.Hide(true);
	}

	/// <summary>
	/// 錬成が付いている状態の場合のレイアウト調整
	/// </summary>
	private void AdjustLayoutWithEnchant () {
		// Enchanted layout: taller backgrounds make room for the enchant details column, which is
		// activated below.
		background.Height = CardSkillOperateView.BackgroundHeightWithEnchant;
		skillBackground.SetSize (skillBackground.width, CardSkillOperateView.SkillBackgroundHeightWithEnchant);

		var skillBackgroundPos = skillBackground.transform;
		skillBackgroundPos.localPosition = skillBackgroundPos.localPosition.SetY (CardSkillOperateView.SkillBackgroundYWithEnchant);
		
		var topItemsPos = topItems.transform;
		topItemsPos.localPosition = topItemsPos.localPosition.SetY (CardSkillOperateView.TopItemsYWithEnchant);
		
		var bottomItemsPos = bottomItems.transform;
		bottomItemsPos.localPosition = bottomItemsPos.localPosition.SetY (CardSkillOperateView.BottomItemsYWithEnchant);
		
		Utility.SetActiveSelf (enchantDetail.gameObject, true);
		
		var stockButtonPos = stockButton.transform;
		stockButton.transform.localPosition = stockButtonPos.localPosition.SetX (CardSkillOperateView.StockButtonXWithEnchant);
		var deleteButtonPos = deleteButton.transform;
		deleteButton.transform.localPosition = deleteButtonPos.localPosition.SetX (CardSkillOperateView.DeleteButtonXWithEnchant);
		// 錬成スキル伝導ボタンを表示
		enchantStockButton.Hide(false);
	}
	
	/// <summary>
	/// スキルOperateViewを隠す
	/// </summary>
	private void HideSkillOperatePanel () {
		// Dismisses this panel and passes false to the card skill view's SetHideOperate.
		GetComponent<UIPanel> ().Dismiss ();
		this.cardSkillView.SetHideOperate (false);
	}

	/// <summary>
	/// スキル伝導ボタン押下時の処理
	/// </summary>
	/// <param name="ptr"></param>
	private void OnSkillStockButton (ref POINTER_INFO ptr)
	{
		// Every pointer handler here acts only on TAP and ignores other pointer events.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			this.SkillStock (false);
		}
	}
	
	/// <summary>
	/// 錬成付きスキル伝導ボタン押下時の処理
	/// </summary>
	/// <param name="ptr"></param>
	private void OnEnchantKeepStockButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			this.SkillStock (true);
		}
	}

	/// <summary>
	/// スキルストック
	/// </summary>
	/// <param name="isEnchantStock">錬成を伝導するかどうか</param>
	private void SkillStock(bool isEnchantStock)
	{
		// Builds a checkbox confirmation for a plain or an enchant stock reservation. When the
		// locally known SkillStockCount has already reached SkillStockLimit, nothing happens and
		// no dialog appears.
		var terms = TermDefinition.Instance;
		string checkBoxConfirmationMessage = string.Empty;
		string additionalMessage = string.Empty;
		string reserveCheckBoxMessage = string.Empty;
		string completeMessage = string.Empty;
		if (GameModel.Current.SkillStock.SkillStockCount < GameModel.Current.Master.SmallMasters.Data.SkillStockLimit) {
			if (isEnchantStock) {
				// The enchant variant names the stock item, adds its notice and shows the item
				// count stored by RefreshView.
				additionalMessage = "[#FF3C3C]※「" + terms.EnchantSkillStockItemName + "」" + terms.EnchantSkillStockNotice 
				+ "\n\n[#24162A]「" + terms.EnchantSkillStockItemName + "」" 
					+ terms.ConfirmUseEnchantStockItem + "\n" + string.Format(terms.EnchantStockItemNum, enchantStockItemNum) + "\n\n";
				reserveCheckBoxMessage = terms.EnchantSkillStockItemName + terms.RunEnchantSkillStock;
				completeMessage = "[#24162A]" + terms.EnchantStock;
			} else {
				additionalMessage = "[#FF3C3C]" + terms.SkillStockNotice;
				reserveCheckBoxMessage = terms.RunStock;
				completeMessage = "[#24162A]" + terms.RunStock;
			}
			// Message order: the skill name with its level, the reservation question, the variant
			// text, then the checkbox prompt built from reserveCheckBoxMessage.
			checkBoxConfirmationMessage = "[#FF3C3C]" + selectedSkillMaster.SkillName + " Lv" + selectedSkill.SkillLevel + 
				"\n[#24162A]" + terms.ReserveConfirmText + "\n\n" + additionalMessage + "\n\n[#FF3C3C]" +
					reserveCheckBoxMessage + terms.CheckBoxConfirmationText + "\n";
			GameModel.Current.ShowCheckBoxConfirmDialog (checkBoxConfirmationMessage, 
			completeMessage, 
			CommonDialogWindow.DialogSize.Large,
			() => {
				// Runs only after the user confirms the checkbox dialog; the ids are read at that
				// moment from the current selection.
				int cardId = selectCardPair.Card.CardId;
				int skillId = this.selectedSkill.SkillId;
				
				GameModel.Current.IndicatorController.BeginIndicator();
				// OnComplete ends the indicator and closes the dialog whether or not the request
				// failed; only a result without an error leads to the reservation notice.
				GameModel.Current.SkillStock.ReserveSkillStock(cardModel, cardId, skillId, isEnchantStock)
					.OnComplete((t) =>
						{
						GameModel.Current.IndicatorController.EndIndicator();
						GameModel.Current.CloseDialog ();
						if (t.Error == null) {
							ShowReserveSkillConfirmation();
						}
					});
			});
		}
	}
	
	/// <summary>
	/// 選択したスキルの伝導予約を行ったことを通知
	/// </summary>
	public void ShowReserveSkillConfirmation()
	{
		// The result dialog's close button reloads the card and hides this panel, via
		// ShowSkillOperateResultMessage.
		ShowSkillOperateResultMessage(TermDefinition.Instance.ReserveStockResopondMessage, selectedSkillMaster.SkillName);
	}

	/// <summary>
	/// スキル「忘却」ボタン押下時の処理
	/// </summary>
	/// <param name="ptr"></param>
	private void OnSkillDeleteButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			
			// Compares current SP with the delete cost. Example: with SP 30 and cost 20 the user
			// gets an Accept/Decline dialog; with SP 10 only a warning with an OK button.
			int sp = GameModel.Current.User.UserPoint.Sp;
			int deleteSkillCost = GameModel.Current.User.DeleteSkillCost;
			string message = string.Empty;
			
			//所持SPチェック
			if (sp >= deleteSkillCost) {
				message = string.Concat (deleteSkillCost, TermDefinition.Instance.SP, 
				                         TermDefinition.Instance.Consume, "\n", 
				                         this.selectedSkillMaster.SkillName, "\n",
				                         TermDefinition.Instance.DeleteConfirmText,
				                         "\n\n", TermDefinition.Instance.CurrentSP, ":", sp);
				var okButton = new CommonDialogWindow.ButtonStruct (
					TermDefinition.Instance.Accept, 
					(_) => {
					// Accept opens a second checkbox confirmation, which adds an enchant warning
					// line when the skill is enchanted.
					ShowSkillDeleteReconfirmation (this.selectedSkillMaster.SkillName, this.selectedSkill.HasEnchanted ());
					GameModel.Current.CloseDialog ();
				},
					null);
				
				var cancelButton = new CommonDialogWindow.ButtonStruct (
					TermDefinition.Instance.Decline, 
					(_) => {
					GameModel.Current.CloseDialog ();
				},
					null);

				GameModel.Current.ShowDialog (message, okButton, cancelButton);

			} else {
				//不足してたら警告メッセージ
				message = string.Concat (string.Format (TermDefinition.Instance.NotEnoughSPForDeleteSkill, 
				                                        deleteSkillCost), "\n", TermDefinition.Instance.CurrentSP, ":", sp);
				// Passing null as the second button makes this a single-button dialog.
				GameModel.Current.ShowDialog (message, new CommonDialogWindow.ButtonStruct (TermDefinition.Instance.Ok, 
				                                                                            (_) => {
					GameModel.Current.CloseDialog();
				}, null), null);
			}
		}
	}
	
	/// <summary>
	/// スキル忘却の再確認メッセージ表示
	/// </summary>
	/// <param name="skillName"></param>
	/// <param name="hasEnchanted"></param>
	private void ShowSkillDeleteReconfirmation (string skillName, bool hasEnchanted) {
		var terms = TermDefinition.Instance;
		var skillNameStr = "[#FF3C3C]" + skillName + "[#24162A]";
		// The skill name is wrapped in colour tags, and the enchant warning line is added only for
		// enchanted skills.
		var message = string.Format (terms.DeleteReconfirmText, skillNameStr) + "\n" +
					"[#FF3C3C]" + (hasEnchanted ? terms.HasEnchantedConfirmation + "\n" : string.Empty) + "\n" +
					terms.RunDelete + terms.CheckBoxConfirmationText + "\n";
		var completeMessage = "[#24162A]" + terms.RunDelete;
		if(hasEnchanted == false) {
			// A plain skill gets one extra trailing newline.
			message += "\n";
		}
		GameModel.Current.ShowCheckBoxConfirmDialog (message, 
		completeMessage,
		CommonDialogWindow.DialogSize.Large,
		() => {
			// The indicator started here is ended by ShowSkillDeleteResult, which DeleteSkill
			// receives as its completion callback.
			GameModel.Current.IndicatorController.BeginIndicator ();
			this.selectCardPair.Card.DeleteSkill (selectedSkill.SkillId, false, ShowSkillDeleteResult);
		});
	}
	
	/// <summary>
	/// スキル忘却完了時の表示
	/// </summary>
	public void ShowSkillDeleteResult () {
		// Ends the indicator started before DeleteSkill, then shows the result dialog that reloads
		// the card and closes the panel.
		GameModel.Current.IndicatorController.EndIndicator ();
		ShowSkillOperateResultMessage (TermDefinition.Instance.DeleteResopondMessage , selectedSkillMaster.SkillName);
	}

	/// <summary>
	/// 閉じるボタン押下時の処理
	/// </summary>
	/// <param name="ptr"></param>
	private void OnCloseButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			this.HideSkillOperatePanel ();
		}
	}
	
	/// <summary>
	/// 「？」ボタンを押したときの処理
	/// </summary>
	/// <param name="ptr"></param>
	private void OnHelpButton (ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
			// Builds the help page address from HtmlBaseURL and the user's TssID, stores it in
			// TargetHelpURL, then switches to the "Help" scene.
			GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=6&page_name=union6";
			GameModel.Current.SceneChanger.Change ("Help");
		}
	}

	/// <summary>
	/// Shows message formatted with the skill name. Closing it re-reads the card pair from
	/// cardModel by card id, because the skill list has changed, and refreshes the outline and
	/// skill detail before closing the dialog, hiding this panel and invoking OnCardSkillChange
	/// when it is set.
	/// </summary>
	private void ShowSkillOperateResultMessage (string message, string skillName)
	{
		GameModel.Current.ShowDialog (
			string.Format (message, skillName), 
			new CommonDialogWindow.ButtonStruct (
				TermDefinition.Instance.Close,
				(_) => {
				selectCardPair = this.cardModel.Cards.GetCardAndMaster(selectCardPair.Card.CardId);
				cardSkillView.SetOutline(selectCardPair, false);
				this.cardSkillView.UpdateSkillDetail();
				GameModel.Current.CloseDialog ();
				this.HideSkillOperatePanel ();
				if (OnCardSkillChange != null) {
					OnCardSkillChange ();
				}
			},
				null),
			null
			);
	}
}
