/*
 * Shows a skill detail panel for a card: a skill detail block created on first use, the list of
 * addable skill candidates and, for an enchanted skill, an enchant row whose button opens an
 * operate view. One SetParams overload starts from an owned skill and can show the enchant row;
 * the other starts from a card number and always uses the layout without it. Both call Initialize,
 * fill the detail and then apply one of two fixed layouts.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System;
using UnityEngine;

public class CardSkillAddDetailCandidateListView : MonoBehaviour
{
	// スキル詳細の部分の位置
	private static readonly Vector3 skillDetailPosition = new Vector3(0f, 73.5f, -1f);

	// エンチャント所持時のレイアウト
	private const float BackgroundPanelHeightWithoutEnchant = 274f;
	/// <summary>
	/// Compared with the plain layout, the enchanted layout makes the panel and the sprite 52
	/// taller, moves both down by 26, and moves the candidate list down by 52 (from -1 to -53).
	/// </summary>
	private const float BackgroundPanelHeightWithEnchant = 326f;
	private const float DifferenceBackgroundPanelHeight = 52f;
	private const float BackgroundPanelPositionYWithoutEnchant = 25.5f;
	private const float BackgroundPanelPositionYWithEnchant = -0.5f;
	private const float BackgroundSpriteHeightWithoutEnchant = 229f;
	private const float BackgroundSpriteHeightWithEnchant = 281f;
	private const float BackgroundSpritePositionYWithoutEnchant = 15.5f;
	private const float BackgroundSpritePositionYWithEnchant = -10.5f;
	private const float CardSkillColumnListPositionYWithoutEnchant = -1f;
	private const float CardSkillColumnListPositionYWithEnchant = -53f;

	// エンチャント操作画面を表示する際のオフセット値
	private const float offsetEnchantOperateViewZ = -10f;

	[SerializeField] private SpriteText skillLabel;
	[SerializeField] private GameObject skillDetailPrefab;
	[SerializeField] private CardSkillAddCandidateColumnList cardSkillAddCandidateColumnList;
	[SerializeField] private CommonPanelBackground backgroundPanel;
	[SerializeField] private UISlicedSprite backgroundSprite;
	[SerializeField] private EnchantDetailColumn enchantColumn;
	[SerializeField] private GameObject enchantOperatePrefab;

	private Action onEnchantDeleted;

	private SkillDetail skillDetail;
	private SkillEnchantOperateController _enchantOperateController;
	/// <summary>
	/// Found among the parent's children or created under the parent on first use. Unity's object
	/// bool check also treats a destroyed controller as missing, so a new one is created.
	/// </summary>
	private SkillEnchantOperateController EnchantOperateController {
		get {
			if (!this._enchantOperateController) {
				this._enchantOperateController =
					 Utility.GetComponentInChild<SkillEnchantOperateController>(this.transform.parent) ??
					 Utility.InstantiateGetComponent<SkillEnchantOperateController>(this.transform.parent.gameObject, this.enchantOperatePrefab);
			}
			return this._enchantOperateController;
		}
	}

	public void SetParams(
		CardModelBase cardModel,
		int index,
		CardMasterPair pair,
		Skill selectedSkill,
		Action onEnchantDeleted)
	{
		this.onEnchantDeleted = onEnchantDeleted;
		Initialize();
		// The enchant flag feeds the detail block and also picks the layout below.
		var hasEnchanted = selectedSkill.HasEnchanted();
		SetSkillDetail(pair.Master, selectedSkill.SkillLevel, selectedSkill.SkillExp, hasEnchanted);
		cardSkillAddCandidateColumnList.SetParams(pair.Master.SkillId);

		if (hasEnchanted)
		{
			SetEnchantDetail(cardModel, index, pair, selectedSkill);
			AdjustLayoutWithEnchant();
		}
		else
		{
			AdjustLayoutWithoutEnchant();
		}
	}

	/// <summary>
	/// A null level or exp falls back to the master's values in SetSkillDetail.
	/// </summary>
	public void SetParams(int cardNumber, int? skillLevel, int? skillExp)
	{
		Initialize();
		var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
		SetSkillDetail(cardMaster, skillLevel, skillExp, false);
		cardSkillAddCandidateColumnList.SetParams(cardMaster.SkillId);

		AdjustLayoutWithoutEnchant();
	}

	/// <summary>
	/// Runs on every SetParams call, so the close handler is set again each time.
	/// </summary>
	private void Initialize()
	{
		backgroundPanel.Title = TermDefinition.Instance.SkillDetail;
		backgroundPanel.CloseButton.SetInputDelegate(OnCloseButton);
		skillLabel.Text = TermDefinition.Instance.Skill;
	}

	private void SetSkillDetail(CardCharacterMaster master, int? skillLevel, int? skillExp, bool hasEnchanted)
	{
		if (skillDetail == null)
		{
			skillDetail = Utility.InstantiateGetComponent<SkillDetail>(gameObject, skillDetailPrefab);
			skillDetail.transform.localPosition = skillDetailPosition;
		}

		var skillMaster = GameModel.Current.Master.GetSkillMaster(master.SkillId);
		// The level falls back from the given value to the master's level, then to 1; with no
		// given level and a master level of 3, the result is 3. A missing exp becomes the total
		// exp for that level.
		var curSkillLevel = skillLevel ?? master.SkillLevel ?? 1;
		var detailText = skillMaster.GetSkillDetailText(curSkillLevel);
		var curSkillExp = skillExp ?? skillMaster.GetTotalExp(curSkillLevel);
		skillDetail.SetData(skillMaster, detailText, curSkillLevel, curSkillExp, hasEnchanted);
	}

	private void SetEnchantDetail(CardModelBase cardModel, int index, CardMasterPair pair, Skill selectedSkill)
	{
		var enchantMaster = selectedSkill.GetSkillEnchantMaster();
		var enchantLevel = selectedSkill.EnchantLevel;
		// Name and comment are empty when no enchant master is found, but they still get the
		// colour tag prefix below.
		var enchantName = enchantMaster == null ? string.Empty : enchantMaster.NameWithLevel(enchantLevel);
		var enchantDetail = enchantMaster == null ? string.Empty : enchantMaster.Comment(enchantLevel);
		enchantColumn.SetParams(
			TermDefinition.Instance.Enchant,
			"[#FF3C3C]" + enchantName,
			"[#FF3C3C]" + enchantDetail,
			TermDefinition.Instance.EnchantOperate,
			() =>
			{
				// 画面を開く
				var enchantColumnTransform = transform;
				// Puts the operate view at this panel's x and y, offset by -10 on z.
				EnchantOperateController.transform.position = enchantColumnTransform.position.SetZ(enchantColumnTransform.position.z + offsetEnchantOperateViewZ);
				// The callback gets the updated skill: the detail is redrawn from it, the layout
				// drops the enchant row, then the caller's onEnchantDeleted runs.
				EnchantOperateController.Initialize(cardModel, index, pair, selectedSkill, (skill) =>
				{
					SetSkillDetail(pair.Master, skill.SkillLevel, skill.SkillExp, skill.HasEnchanted());
					AdjustLayoutWithoutEnchant();
					if (onEnchantDeleted != null)
					{
						onEnchantDeleted();
					}
				});
				EnchantOperateController.Open();
			}
		);
	}

	/// <summary>
	/// Both layout methods set the same five values plus the enchant row's visibility, and every
	/// SetParams ends by calling one of them.
	/// </summary>
	private void AdjustLayoutWithoutEnchant()
	{
		backgroundPanel.Height = BackgroundPanelHeightWithoutEnchant;
		backgroundPanel.transform.localPosition = backgroundPanel.transform.localPosition.SetY(BackgroundPanelPositionYWithoutEnchant);
		backgroundSprite.SetSize(backgroundSprite.width, BackgroundSpriteHeightWithoutEnchant);
		backgroundSprite.transform.localPosition = backgroundSprite.transform.localPosition.SetY(BackgroundSpritePositionYWithoutEnchant);
		cardSkillAddCandidateColumnList.transform.localPosition = cardSkillAddCandidateColumnList.transform.localPosition.SetY(CardSkillColumnListPositionYWithoutEnchant);
		Utility.SetActiveSelf(enchantColumn.gameObject, false);
	}

	private void AdjustLayoutWithEnchant()
	{
		backgroundPanel.Height = BackgroundPanelHeightWithEnchant;
		backgroundPanel.transform.localPosition = backgroundPanel.transform.localPosition.SetY(BackgroundPanelPositionYWithEnchant);
		backgroundSprite.SetSize(backgroundSprite.width, BackgroundSpriteHeightWithEnchant);
		backgroundSprite.transform.localPosition = backgroundSprite.transform.localPosition.SetY(BackgroundSpritePositionYWithEnchant);
		cardSkillAddCandidateColumnList.transform.localPosition = cardSkillAddCandidateColumnList.transform.localPosition.SetY(CardSkillColumnListPositionYWithEnchant);
		Utility.SetActiveSelf(enchantColumn.gameObject, true);
	}

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Close();
		}
	}

	/// <summary>
	/// SetParams does not show the panel; the caller opens and closes it, and these toggle the
	/// whole hierarchy.
	/// </summary>
	public void Open()
	{
		Utility.SetActiveRecursively(gameObject, true);
	}

	public void Close()
	{
		Utility.SetActiveRecursively(gameObject, false);
	}
}
