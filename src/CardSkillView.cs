/*
 * Shows a card's four skill rows, its assist ability and its ability summaries. It opens the
 * panels for skill details, ability details, skill operation, adding skills by union and choosing
 * skill candidates. Awake builds the row and summary components once, and Start wires the header
 * buttons. Callers must call SetInitPanelState before SetOutline, because row setup and the
 * operation check read the card model and selected pair those two methods store. Each panel is
 * instantiated on first use under the same parent as this view and reused afterwards. Whether a
 * row gets a button depends on the hide flag and on CheckActiveSkillOperate, which refuses
 * operation for a moving card or an exclusive material card.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カードのスキル情報クラス
/// </summary>
public class CardSkillView : MonoBehaviour
{
	/// <summary>
	/// ビューのポジション
	/// </summary>
	private static readonly Vector3 viewLocalPosition = new Vector3(0, 0, -20.0f);
	/// <summary>
	/// ビューのポジションオフセット
	/// </summary>
	private static readonly Vector3 viewLocalPositionOffset = new Vector3(0, 0, -10.0f);
	/// <summary>
	/// 資源探索ダンジョンの時のビューのポジション
	/// </summary>
	private static readonly Vector3 viewLocalPositionOfAreaDungeon = new Vector3(0, 0, -4.9f);

	/// <summary>
	/// スキルデータ表示のポジション
	/// </summary>
	private static readonly Vector3 skillOutlinePosition = new Vector3(0, 138.0f, 0);
	/// <summary>
	/// スキルデータ表示の間隔
	/// </summary>
	private const float skillOutlineOffsetY = 29.5f;

	/// <summary>
	/// アシスト時の能力表示のポジション
	/// </summary>
	private static readonly Vector3 assistAbilityOutlinePosition = new Vector3(0, 0, 0);

	/// <summary>
	/// 能力データ表示のポジション
	/// </summary>
	private static readonly Vector3 abilityOutlinePosition = new Vector3(0f, -56f, 0f);

	/// <summary>
	/// スキルヘッダー
	/// </summary>
	[SerializeField]
	private SpriteText skillHeader;
	/// <summary>
	/// 育成時の能力ヘッダー
	/// </summary>
	[SerializeField]
	private SpriteText assistAbilityHeader;
	/// <summary>
	/// アシスト時の能力ヘッダー
	/// </summary>
	[SerializeField]
	private SpriteText abilityHeader;
	/// <summary>
	/// スキル詳細ボタン
	/// </summary>
	[SerializeField]
	private CommonUIButton skillDetailButton;
	/// <summary>
	/// 育成時の能力詳細ボタン
	/// </summary>
	[SerializeField]
	private CommonUIButton assistAbilityDetailButton;
	/// <summary>
	/// アシスト時の能力詳細ボタン
	/// </summary>
	[SerializeField]
	private CommonUIButton abilityDetailButton;

	/// <summary>
	/// スキルデータオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject skillOutlinePrefab;
	/// <summary>
	/// アシスト時の能力データオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject assistAbilityColumnPrefab;
	/// <summary>
	/// 能力データオブジェクト
	/// </summary>
	[SerializeField]
	private GameObject abilityOutlinePrefab;
	/// <summary>
	/// スキル詳細プレハブ
	/// </summary>
	[SerializeField]
	private GameObject skillDetailPanelPrefab;
	/// <summary>
	/// 能力詳細プレハブ
	/// </summary>
	[SerializeField]
	private GameObject abilityDetailPanelPrefab;
	/// <summary>
	/// スキル操作プレハブ
	/// </summary>
	[SerializeField]
	private GameObject skillOperatePanelPrefab;
	/// <summary>
	/// スキルユニオン追加プレハブ
	/// </summary>
	[SerializeField]
	private GameObject skillUnionAddPanelPrefab;
	/// <summary>
	/// カードスキル追加/詳細候補リストパネル
	/// </summary>
	[SerializeField]
	private GameObject cardSkillAddDetailCandidateListPanelPrefab;
	/// <summary>
	/// カードスキル追加/詳細候補リストビュー
	/// </summary>
	private CardSkillAddDetailCandidateListViewForNGUI candidateListView;

	/// <summary>
	/// スキル詳細のオブジェクト
	/// </summary>
	private GameObject skillDetailPanelObject;
	/// <summary>
	/// 能力詳細のオブジェクト
	/// </summary>
	private GameObject abilityDetailPanelObject;
	/// <summary>
	/// スキル操作のオブジェクト
	/// </summary>
	private GameObject skillOperatePanelObject;
	/// <summary>
	/// スキルユニオン追加のオブジェクト
	/// </summary>
	private GameObject skillUnionAddPanelObject;

	/// <summary>
	/// 選択したカードのペア
	/// </summary>
	private CardMasterPair selectCardPair;
	/// <summary>
	/// カードモデル
	/// </summary>
	private CardModelBase cardModel;
	/// <summary>
	/// ボタンの非表示フラグ
	/// </summary>
	private bool isHideButton;
	/// <summary>
	/// 表示する所持スキルのアウトライン
	/// </summary>
	private List<SkillDetail> skillDetails;
	/// <summary>
	/// カード詳細表示クラスにあるカードスキル変更処理
	/// </summary>
	private System.Action OnCardSkillChange;
	/// <summary>
	/// アシスト能力のアウトライン
	/// </summary>
	private AbilityDetail abilityDetail;
	/// <summary>
	/// アシスト時の能力のアウトライン
	/// </summary>
	private AssistAbilitySimpleInfo assistAbilitySimpleInfo;

	/// <summary>
	/// Components are built here, before Start and before any SetOutline call, so the four rows and
	/// two summaries always exist when they are filled.
	/// </summary>
	void Awake()
	{
		// 表示テキストを登録する
		this.skillHeader.Text = TermDefinition.Instance.Skill;
		// 表示テキストを登録する
		this.abilityHeader.Text = TermDefinition.Instance.Ability;
		// 表示テキストを登録する
		this.assistAbilityHeader.Text = TermDefinition.Instance.AssistAbility;
		// 表示テキストを登録する
		this.skillDetailButton.Text = TermDefinition.Instance.ShowDetails;
		// 表示テキストを登録する
		this.assistAbilityDetailButton.Text = TermDefinition.Instance.ShowDetails;
		// 表示テキストを登録する
		this.abilityDetailButton.Text = TermDefinition.Instance.ShowDetails;
		// スキル情報コンポーネントを生成する
		this.CreateSkillComponents();
		// アシスト能力情報コンポーネントを生成する
		this.CreateAssistAbilityComponent();
		// 能力情報コンポーネントを生成する
		this.CreateAbilityComponent();
	}

	/// <summary>
	/// 初回の処理
	/// </summary>
	void Start()
	{
		// スキル詳細ボタンの処理を設定する
		this.skillDetailButton.SetInputDelegate(this.OnSkillDetailButton);
		// 育成時の能力詳細ボタンの処理を設定する
		this.assistAbilityDetailButton.SetInputDelegate(this.OnAssistDetailButton);
		// アシスト時の能力詳細ボタンの処理を設定する
		this.abilityDetailButton.SetInputDelegate(this.OnAbilityDetailButton);
	}

	/// <summary>
	/// 初期パネルの状態設定
	/// </summary>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="OnCardSkillChange">カードスキルの変更処理</param>
	public void SetInitPanelState(CardModelBase cardModel, System.Action OnCardSkillChange)
	{
		// SetData and CheckActiveSkillOperate read this model, so this call has to come before
		// SetOutline.
		this.cardModel = cardModel;
		// Stored only to pass on to the skill operate view when an operate button is tapped.
		this.OnCardSkillChange = OnCardSkillChange;

		// スキル詳細パネルを非表示にする
		if (this.skillDetailPanelObject)
		{
			// Unity's bool conversion is false for a panel that was never created, so only panels
			// made by earlier taps are hidden.
			Utility.SetActive(this.skillDetailPanelObject, false);
		}
		// 能力詳細パネルを非表示にする
		if (this.abilityDetailPanelObject)
		{
			Utility.SetActive(this.abilityDetailPanelObject, false);
		}
		// スキル操作パネルを非表示にする
		if (this.skillOperatePanelObject)
		{
			Utility.SetActive(this.skillOperatePanelObject, false);
		}
		// スキルユニオン追加パネルを非表示にする
		if (this.skillUnionAddPanelObject)
		{
			Utility.SetActive(this.skillUnionAddPanelObject, false);
		}
	}

	/// <summary>
	/// スキル情報コンポーネントを生成する
	/// </summary>
	private void CreateSkillComponents()
	{
		// 表示するスキルのアウトライン
		this.skillDetails = new List<SkillDetail>();

		// Always exactly four rows, matching the four indices SetOutline fills.
		for (int count = 0; count < 4; count++)
		{
			// スキルデータ表示のコンポーネント
			SkillDetail skillData = Utility.InstantiateGetComponent<SkillDetail>(this.gameObject, skillOutlinePrefab);
			// スキルのアウトラインのポジションを設定する
			Vector3 position = skillOutlinePosition;
			// Each row sits 29.5 below the one before: y is 138, 108.5, 79 and 49.5 for rows 0 to
			// 3.
			position.y -= skillOutlineOffsetY * count;
			skillData.gameObject.transform.localPosition = position;

			// The row's children take this object's layer, so they render with the rest of the
			// view.
			Utility.ChangeLayersRecursively(skillData.transform, this.gameObject.layer);
			// 表示するスキルのアウトラインにスキルデータ表示のコンポーネントを登録する
			this.skillDetails.Add(skillData);
		}
	}

	/// <summary>
	/// アビリティ情報コンポーネントを生成する
	/// </summary>
	private void CreateAbilityComponent()
	{
		//AbilityDetailを生成
		this.abilityDetail = Utility.InstantiateGetComponent<AbilityDetail>(this.gameObject, abilityOutlinePrefab);
		// 能力データ表示のコンポーネントのポジションを設定する
		this.abilityDetail.gameObject.transform.localPosition = abilityOutlinePosition;
		// 能力データ表示のコンポーネントのレイヤーを設定する
		Utility.ChangeLayersRecursively(this.abilityDetail.transform, this.gameObject.layer);
	}

	/// <summary>
	/// アシスト能力情報コンポーネントを生成する
	/// </summary>
	private void CreateAssistAbilityComponent()
	{
		//AssistAbilitySimpleInfo生成
		this.assistAbilitySimpleInfo = Utility.InstantiateGetComponent<AssistAbilitySimpleInfo>(this.gameObject, assistAbilityColumnPrefab);
		// 能力データ表示のコンポーネントのポジションを設定する
		this.assistAbilitySimpleInfo.gameObject.transform.localPosition = assistAbilityOutlinePosition;
		// 能力データ表示のコンポーネントのレイヤーを設定する
		Utility.ChangeLayersRecursively(this.assistAbilitySimpleInfo.transform, this.gameObject.layer);
	}

	/// <summary>
	/// スキルボタンのアウトラインパネルを作成する
	/// </summary>
	/// <param name="pair">カードのペア</param>
	/// <param name="isHideButton">スキルボタンの非表示フラグ</param>
	public void SetOutline(CardMasterPair pair, bool isHideButton)
	{
		// 一時保存用にコピー
		this.selectCardPair = pair;

		// Fills rows 0 to 3 however many skills the card has; each row gets its index and the pair
		// and decides what to show.
		for (int listCount = 0; listCount < 4; listCount++)
		{
			// アウトラインにデータを設定する
			this.SetData
			(
				this.skillDetails[listCount],
				listCount,
				pair,
				isHideButton
			);
		}

		//1行ずつ分かれて表示されていた育成時アシスト能力をあわせて表示
		this.assistAbilitySimpleInfo.SetData(this.selectCardPair);

		//AbilityDetail取得、設定
		this.abilityDetail.SetData(this.selectCardPair);
	}

	/// <summary>
	/// アウトラインにデータを設定する
	/// </summary>
	/// <param name="skillData">スキルデータ</param>
	/// <param name="index">スキルの番号</param>
	/// <param name="pair">カードのペア</param>
	/// <param name="isHideButton">スキルボタンの非表示フラグ</param>
	public void SetData(SkillDetail skillData, int index, CardMasterPair pair, bool? isHideButton)
	{
		// パラメータが空であれば、自身のフィールドを代入する
		this.isHideButton = (isHideButton ?? this.isHideButton);

		// スキルデータがNULLであれば、処理を行わない
		if (skillData != null)
		{
			// スキル番号を元にデータ設定する
			skillData.SetData(this.cardModel, index, pair);

			// 非表示フラグが立っている場合、次の処理を行わない
			if (this.isHideButton)
			{
				// With buttons hidden, the row keeps the data set above but gets no button
				// delegate here.
				return;
			}

			// Row 0 always gets the detail button, which opens the candidate list, whether or not
			// operation is allowed. It reads Skill[0], so the card needs at least one skill at
			// this point.
			if (index == 0)
			{
				// 選択したスキルの取得
				Skill currentSkill = pair.Card.Skill[index];

				// The lambda captures index, pair and currentSkill as they are now; cardModel is
				// read from the field only when the button is tapped.
				skillData.SetButtonDelegate
				(
					TermDefinition.Instance.Detail,
					null,
					x => this.OnAddSkillDetailButton(ref x, this.cardModel, index, pair, currentSkill)
				);
			}
			else if (this.CheckActiveSkillOperate())
			{
				// Example for a card with two skills: row 1 gets the operate button with its Skill
				// as button data, row 2 (index equal to Count) gets the union-add button, and row
				// 3 gets no button here.
				if (index < pair.Card.Skill.Count && 0 < index)
				{
					// ボタンの処理を登録する
					skillData.SetButtonDelegate(TermDefinition.Instance.SkillOperate, pair.Card.Skill[index], x => this.OnSkillOperateButton(ref x));
				}
				else if (index == pair.Card.Skill.Count)
				{
					// ボタンの処理を登録する
					skillData.SetButtonDelegate(TermDefinition.Instance.SkillStockUnionAdd, null, x => this.OnSkillUnionAddButton(ref x));
				}
			}
		}
	}

	/// <summary>
	/// スキルの詳細画面を最新の状態に更新する
	/// </summary>
	public void UpdateSkillDetail()
	{
		// The skill detail panel exists only after the skill detail button is tapped once: until then there is none to update.
		if (!this.skillDetailPanelObject)
		{
			return;
		}
		// The panel was created by OnSkillDetailButton, which also gives it a CardSkillDetailView
		// component.
		CardSkillDetailView cardSkillDetailView = this.skillDetailPanelObject.GetComponent<CardSkillDetailView>();

		// Passes false as the third argument, where the tap handler passes true.
		cardSkillDetailView.SetDetail(this, this.selectCardPair, false);
	}

	/// <summary>
	/// スキル詳細ボタンが押された時に呼び出される処理
	/// </summary>
	/// <param name="ptr">カーソル情報</param>
	private void OnSkillDetailButton(ref POINTER_INFO ptr)
	{
		// クリックの処理
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Created on the first tap and reused afterwards. It is placed under this view's
			// parent at z -20, or at -4.9 when an NGUI view is open.
			if (!this.skillDetailPanelObject)
			{
				// スキル詳細プレハブを生成する
				this.skillDetailPanelObject = Instantiate<GameObject>(this.skillDetailPanelPrefab);
				// 親のオブジェクトを設定する
				this.skillDetailPanelObject.transform.parent = this.transform.parent;
				// ポジションを設定する
				this.skillDetailPanelObject.transform.localPosition = viewLocalPosition;
				// フラグがtrueであれば
				if (NGUIRoot.Instance.IsNGUIViewOpen)
				{
					// ポジションを設定する
					this.skillDetailPanelObject.transform.localPosition = viewLocalPositionOfAreaDungeon;
				}
				// レイヤーを設定する
				Utility.ChangeLayersRecursively(skillDetailPanelObject.transform, this.gameObject.layer);
			}
			// UIパネルを表示させる
			this.skillDetailPanelObject.GetComponent<UIPanel>().BringIn();
			// BringIn runs before SetDetail, so the panel is brought in and then filled with the
			// currently selected pair.
			this.skillDetailPanelObject.GetComponent<CardSkillDetailView>().SetDetail(this, this.selectCardPair, true);
		}
	}

	/// <summary>
	/// 育成時の能力詳細ボタンが押された時に呼び出される処理
	/// </summary>
	/// <param name="ptr">カーソル情報</param>
	private void OnAssistDetailButton(ref POINTER_INFO ptr)
	{
		// クリックの処理
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// The assist and ability buttons share one panel object. Whichever is tapped first
			// creates it, and only the state passed to SetDetail differs.
			if (!this.abilityDetailPanelObject)
			{
				// 能力詳細プレハブを生成する
				this.abilityDetailPanelObject = Instantiate<GameObject>(this.abilityDetailPanelPrefab);
				// 親のオブジェクトを設定する
				this.abilityDetailPanelObject.transform.parent = this.transform.parent;
				// ポジションを設定する
				this.abilityDetailPanelObject.transform.localPosition = viewLocalPosition;
				// フラグがtrueであれば
				if (NGUIRoot.Instance.IsNGUIViewOpen)
				{
					// ポジションを設定する
					this.abilityDetailPanelObject.transform.localPosition = viewLocalPositionOfAreaDungeon;
				}
				// レイヤーを設定する
				Utility.ChangeLayersRecursively(abilityDetailPanelObject.transform, this.gameObject.layer);
			}
			// UIパネルを表示させる
			this.abilityDetailPanelObject.GetComponent<UIPanel>().BringIn();
			// The Assist state makes the shared panel show the assist ability details.
			this.abilityDetailPanelObject.GetComponent<CardAbilityDetailView>().SetDetail(this.selectCardPair, CardAbilityDetailView.AbilityDetailViewState.Assist);
		}
	}

	/// <summary>
	/// 能力詳細ボタンが押された時に呼び出される処理
	/// </summary>
	/// <param name="ptr">カーソル情報</param>
	private void OnAbilityDetailButton(ref POINTER_INFO ptr)
	{
		// クリックの処理
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Same lazy creation as the assist handler; if that button was tapped first, the
			// existing panel is reused.
			if (!this.abilityDetailPanelObject)
			{
				// 能力詳細プレハブを生成する
				this.abilityDetailPanelObject = Instantiate<GameObject>(this.abilityDetailPanelPrefab);
				// 親のオブジェクトを設定する
				this.abilityDetailPanelObject.transform.parent = this.transform.parent;
				// ポジションを設定する
				this.abilityDetailPanelObject.transform.localPosition = viewLocalPosition;
				// フラグがtrueであれば
				if (NGUIRoot.Instance.IsNGUIViewOpen)
				{
					// ポジションを設定する
					this.abilityDetailPanelObject.transform.localPosition = viewLocalPositionOfAreaDungeon;
				}
				// レイヤーを設定する
				Utility.ChangeLayersRecursively(abilityDetailPanelObject.transform, this.gameObject.layer);
			}
			// UIパネルを表示させる
			this.abilityDetailPanelObject.GetComponent<UIPanel>().BringIn();
			// The Ability state makes the same shared panel show the ability details.
			this.abilityDetailPanelObject.GetComponent<CardAbilityDetailView>().SetDetail(this.selectCardPair, CardAbilityDetailView.AbilityDetailViewState.Ability);
		}
	}

	/// <summary>
	/// スキルの操作ボタンが押された時に呼び出される処理
	/// </summary>
	/// <param name="ptr">カーソル情報</param>
	private void OnSkillOperateButton(ref POINTER_INFO ptr)
	{
		// クリックの処理
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Checked again at tap time, because the card's move or material state can change
			// after the buttons were wired.
			if (this.CheckActiveSkillOperate())
			{
				// The operate panel sits 10 units further forward than the detail panels, at z
				// -30. It starts inactive; the operate view shows it through the BringIn callback
				// passed below.
				if (!this.skillOperatePanelObject)
				{
					// スキル操作プレハブを生成する
					this.skillOperatePanelObject = Instantiate<GameObject>(this.skillOperatePanelPrefab);
					// 親のオブジェクトを設定する
					this.skillOperatePanelObject.transform.parent = this.transform.parent;
					// ポジションを設定する
					this.skillOperatePanelObject.transform.localPosition = viewLocalPosition + viewLocalPositionOffset;
					// スキル操作を非アクティブにする
					Utility.SetActive(this.skillOperatePanelObject, false);
					// レイヤーを設定する
					Utility.ChangeLayersRecursively(skillOperatePanelObject.transform, this.gameObject.layer);
				}

				//スキルのインデックスを取得
				Skill selectedSkill = ptr.targetObj.Data as Skill;

				// The Skill stored as button data in SetData is looked up in the card's list; a
				// skill that matches no entry resolves to index 0.
				int index = this.GetSkillIndex(selectedSkill);
				CardSkillOperateView skillOperateView = this.skillOperatePanelObject.GetComponent<CardSkillOperateView>();

				// スキル操作表示
				skillOperateView.SetDetail(this, this.cardModel, index, selectedSkill, this.selectCardPair,
				                          () => this.skillOperatePanelObject.GetComponent<UIPanel>().BringIn(), this.OnCardSkillChange);
			}
			else
			{
				// 操作できない旨を知らせるダイアログを表示
				this.ShowNoSkillOperateConfirmation();
			}
		}
	}

	/// <summary>
	/// スキルユニオン追加ボタンが押された時に呼び出される処理
	/// </summary>
	/// <param name="ptr">カーソル情報</param>
	private void OnSkillUnionAddButton(ref POINTER_INFO ptr)
	{
		// クリックの処理
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Checked again at tap time for the same reason as the operate button.
			if (this.CheckActiveSkillOperate())
			{
				// The union-add panel also sits at z -30 and stays inactive until the stock data
				// arrives.
				if (!this.skillUnionAddPanelObject)
				{
					// スキルユニオン追加プレハブを生成する
					this.skillUnionAddPanelObject = Instantiate<GameObject>(this.skillUnionAddPanelPrefab);
					// 親のオブジェクトを設定する
					this.skillUnionAddPanelObject.transform.parent = this.transform.parent;
					// ポジションを設定する
					this.skillUnionAddPanelObject.transform.localPosition = viewLocalPosition + viewLocalPositionOffset;
					// スキルユニオン追加を非アクティブにする
					Utility.SetActive(this.skillUnionAddPanelObject, false);
					// レイヤーを設定する
					Utility.ChangeLayersRecursively(skillUnionAddPanelObject.transform, this.gameObject.layer);
				}

				// The indicator begun next stays up until the server reply comes back in the
				// callback below.
				CardSkillUnionAddPanelView skillUnionAddPanelView = this.skillUnionAddPanelObject.GetComponent<CardSkillUnionAddPanelView>();

				// サーバからデータ取得
				GameModel.Current.IndicatorController.BeginIndicator();
				// スキルストック取得コールバック
				GameModel.Current.SkillStock.GetSkillStock(
					(List<Solleren.TSS.RPC.SkillStock> skillStockList) =>
						{
							// The indicator ends first, then the panel is filled with the model,
							// pair and stock list, and only then made active.
							GameModel.Current.IndicatorController.EndIndicator();
							skillUnionAddPanelView.UnionAddSetData(this.cardModel, this.selectCardPair, skillStockList);
							Utility.SetActiveSelf(skillUnionAddPanelView.gameObject, true);
						});
			}
			else
			{
				// 操作できない旨を知らせるダイアログを表示
				this.ShowNoSkillOperateConfirmation();
			}
		}
	}

	/// <summary>
	/// スキルの詳細ボタンが押された時に呼ばれる
	/// </summary>
	/// <param name="ptr">カーソル情報</param>
	private void OnAddSkillDetailButton(ref POINTER_INFO ptr, CardModelBase cardModel, int index, CardMasterPair pair, Skill selectedSkill)
	{
		// クリックの処理
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// カードスキル追加/詳細候補リスト
			if (this.candidateListView == null)
			{
				// カードスキル追加/詳細候補リスト生成
				this.candidateListView = NGUIRoot.InstantiateGetComponent<CardSkillAddDetailCandidateListViewForNGUI>(cardSkillAddDetailCandidateListPanelPrefab);
			}

			// The candidate list is created under the NGUI root on first use. It is opened with an
			// empty callback before its parameters are set.
			this.candidateListView.Open(() => { }, true);
			// After a change, this callback rebuilds all four rows with the stored hide flag and
			// refreshes the skill detail panel if one exists.
			this.candidateListView.SetParams(cardModel, index, pair, selectedSkill,
				() =>
				{
					// スキル入力の表示を更新する
					this.SetOutline(pair, this.isHideButton);
					// スキル詳細の表示を更新する
					this.UpdateSkillDetail();
				});
		}
	}

	/// <summary>
	/// スキルのインデックスを取得する
	/// </summary>
	/// <param name="skill">スキル</param>
	/// <returns>スキルのインデックス</returns>
	public int GetSkillIndex(Skill skill)
	{
		// スキルを調べる
		for (int count = 0; count < this.selectCardPair.Card.Skill.Count; count++)
		{
			// スキル番号を一致させる
			if (this.selectCardPair.Card.Skill[count] == skill)
			{
				// 条件を満たせば、現在のindexを返す
				return count;
			}
		}

		// 見つからなければ、0を返す
		return 0;
	}

	/// <summary>
	/// スキル操作が行えないことを表示するダイアログ
	/// </summary>
	void ShowNoSkillOperateConfirmation()
	{
		// The dialog has a single Ok button that closes it.
		GameModel.Current.ShowDialog(
			  TermDefinition.Instance.OperateSkillErrorMessage
			, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, f => GameModel.Current.CloseDialog(), null)
			, null
		);
	}

	/// <summary>
	/// スキルトレードボタンを非表示にする
	/// </summary>
	/// <returns>スキルトレードボタンの非表示フラグ</returns>
	public bool IsHideOperate()
	{
		// スキルトレードボタンのフラグを返す
		if (isHideButton)
		{
			// The hide flag alone is enough to hide the operate controls.
			return true;
		}

		// Operation is also hidden whenever the card state refuses it, even if the hide flag is
		// clear.
		if (!CheckActiveSkillOperate())
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// スキルトレードボタン非表示フラグを変更する
	/// </summary>
	public void SetHideOperate(bool hide)
	{
		// Only changes the flag; rows keep their current buttons until SetData runs again.
		isHideButton = hide;
	}

	/// <summary>
	/// カードの状態、スキルの操作が行われるかを判定する
	/// </summary>
	/// <returns>スキルの操作が行われるか判定</returns>
	private bool CheckActiveSkillOperate()
	{
		// Requires SetOutline to have set the selected pair first.
		CardCharacter card = this.selectCardPair.Card;

		// カードに動きが付いていたら表示しない
		if (this.cardModel.HasCardMoveType(card.CardId))
		{
			return false;
		}
		// A card whose assist target has a move type is locked as well.
		if (cardModel.HasCardMoveType(card.AssistTargetCardId))
		{
			return false;
		}

		// 素材ユニオンの素材カードは表示しない
		if (cardModel.Cards.IsMaterialExclusiveCard(card.CardId))
		{
			// Exclusive material cards are locked.
			return false;
		}

		// Reached only when all three checks pass.
		return true;
	}
}
