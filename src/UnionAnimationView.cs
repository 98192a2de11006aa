/*
 * Builds and drives the union result screen. SetData stacks progress bars downward (one for combat
 * power, one per skill, and at most one for the assist ability) and places thumbnails of the base
 * and material cards. A Start method plays the goddess animation, and StartProgress gives each bar
 * its target from the resulting card. Update then advances the bars every frame until all report
 * done, after which the next button replaces the skip button. Tapping next runs FinishAnimation,
 * which destroys the bars and calls the caller's callback. SetData must run before any Start
 * method because progressBars, operatedSkillIndex and isLimitBreakUnion come from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solleren;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.ViewModels;
using EZGUI;
using Solleren.Extensions;
using UnityEngine;

/// <summary>
/// ユニオンシーン_アニメーションビュー
/// </summary>
public class UnionAnimationView : MonoBehaviour
{
	/// <summary>カードの平面Y座標</summary>
	const float CardsY = 59;

	/// <summary>カードの平面Z座標</summary>
	const float CardsZ = -10;

	/// <summary>プログレスバーの開始Y座標</summary>
	const float ProgressBarsY = -35;

	/// <summary>プログレスバー間の間隔</summary>
	const float ProgresssBarGap = 18;

	/// <summary>プログレスバープレハブ</summary>
	[SerializeField]
	private GameObject progressBarPrefab = null;

	/// <summary>次へボタン</summary>
	[SerializeField]
	private UIButton nextButton = null;

	/// <summary>スキップボタン</summary>
	[SerializeField]
	private UIButton skipButton = null;

	/// <summary>カードサムネイル（プレハブ）</summary>
	[SerializeField]
	private GameObject cardThumbnailPrefab = null;

	/// <summary>女神アニメーション</summary>
	[SerializeField]
	private Animation goddessAnimation = null;

	/// <summary>リミットブレイクアニメーション</summary>
	[SerializeField]
	private Animation limitBreakAnimation = null;

	/// <summary>スキルリミットブレイクアニメーション</summary>
	[SerializeField]
	private Animation skillLimitBreakAnimation = null;

	/// <summary>スキルエンチャントエフェクト</summary>
	[SerializeField]
	private SkillEnchantLightningEffectView enchantEffectView = null;

	/// <summary>
	/// Base card thumbnail, destroyed and recreated on every SetData call.
	/// </summary>
	private GameObject baseCardIllustObject = null;

	/// <summary>
	/// Material card thumbnails, destroyed on the next SetData call.
	/// </summary>
	private List<GameObject> materialCardIllustObject = null;

	/// <summary>
	/// Set at the end of SetData; StartAnimation plays the limit break animation only when this is
	/// true.
	/// </summary>
	private bool isLimitBreakUnion;

	private CardModelBase cardModel;

	/// <summary>
	/// Position in the card's skill list of the skill matching operatedSkillId. Its bar is
	/// progressBars[1 + index] because index 0 is the combat power bar. This is not reset when no
	/// id matches, so it keeps its previous value.
	/// </summary>
	private int operatedSkillIndex;

	private List<UnionProgressBar> progressBars;

	/// <summary>
	/// Non-null only while bars animate. It is the same list instance as progressBars; Update polls
	/// it and the skip handler iterates it.
	/// </summary>
	private List<UnionProgressBar> animatedProgressBars;

	/// <summary>
	/// Y position for the next bar; AddProgressBar lowers it by the gap after each bar.
	/// </summary>
	private float progressBarY;

	/// <summary>
	/// 毎フレーム更新
	/// </summary>
	private void Update()
	{
		if (animatedProgressBars != null)
		{
			// Count calls UpdateProgressAnimation on every bar each frame, with no short-circuit,
			// and counts the bars returning true.
			int finishedCount = animatedProgressBars.Count(level => level.UpdateProgressAnimation());
			if (finishedCount >= animatedProgressBars.Count)
			{
				// Clearing the list stops polling, so EnableButtons runs once per animation run.
				animatedProgressBars = null;
				EnableButtons(true);
			}
		}
	}

	/// <summary>
	/// データ設定（スキルの変化なし）
	/// </summary>
	public void SetData(CardModelBase cardModel, int baseCardId, IEnumerable<int> materialCardIds)
	{
		SetData(cardModel, baseCardId, materialCardIds, null);
	}

	/// <summary>
	/// データ設定
	/// </summary>
	/// <param name="cardModel">カードモデル</param>
	/// <param name="baseCardId">ベースカードID</param>
	/// <param name="materialCardIds">素材カードIDリスト</param>
	/// <param name="operatedSkillId">計算によって変化するスキルID</param>
	public void SetData(CardModelBase cardModel, int baseCardId, IEnumerable<int> materialCardIds, int? operatedSkillId)
	{
		this.cardModel = cardModel;

		var card = cardModel.Cards.GetCardAndMaster(baseCardId);
		// Capacity covers the combat power bar plus one bar per skill; an assist bar simply grows
		// the list.
		progressBars = new List<UnionProgressBar>(card.Card.Skill.Count + 1);
		// Centers the stack vertically. For example, with 3 skills: -35 + 2 * 18 / 2 = -17, so the
		// four bars land at -17, -35, -53 and -71.
		progressBarY = ProgressBarsY + (card.Card.Skill.Count - 1) * ProgresssBarGap / 2;

		var databaseExpTable = new List<int>();
		// Collects each rank's NextCombatPower, stopping at the first null entry.
		foreach (var data in GameModel.Current.Master.CombatPowerRanks)
		{
			if (data == null)
			{
				break;
			}

			databaseExpTable.Add(data.NextCombatPower);
		}

		// 戦闘力
		var combatPowerRank = card.Card.BaseCombatPower;
		// The GetCombatPowerRank result goes in the level slot and the base combat power in the
		// exp slot, with 0 as max level.
		var combatPowerExp = GameModel.Current.Master.GetCombatPowerRank(combatPowerRank);
		AddProgressBar(combatPowerExp, combatPowerRank, 0, card.Master.CharacterName + TermDefinition.Instance.CombatPower, databaseExpTable, UnionProgressBar.BAR_TYPE.BAR_TYPE_COMBAT_POWER);

		// スキル
		card.Card.Skill.ForEach((skill, index) =>
		{
			var skillMasterData = GameModel.Current.Master.Skills.Data.Find(x => skill.SkillId == x.SkillId);
			var databaseExpTable2 = new List<int>();
			// Records the index only on a match, so the last matching skill wins.
			if (operatedSkillId != null && operatedSkillId.Value == skill.SkillId)
			{
				operatedSkillIndex = index;
			}

			// 0始まりにするために空要素を先頭に追加
			databaseExpTable2.Add(0);
			databaseExpTable2.AddRange(skillMasterData.Exp);

			var skillName = GetSkillProgressBarText(skillMasterData.SkillName, skill.HasEnchanted());
			var barType = UnionProgressBar.BAR_TYPE.BAR_TYPE_NORMAL_SKILL;
			// Enchanted skills get their own bar type, but StartProgress animates it the same way
			// as a normal skill.
			if (skill.HasEnchanted())
			{
				barType = UnionProgressBar.BAR_TYPE.BAR_TYPE_SKILL_ENCHANT;
			}

			AddProgressBar(skill.SkillLevel, skill.SkillExp, skill.SkillMaxLevel, skillName, databaseExpTable2, barType);
		});

		// アシストアビリティ
		if (card.Card.AssistAbility != null)
		{
			// The list holds only the single ability, so at most one assist bar is added after the
			// skill bars.
			var assistAbilityList = new List<AssistAbility>();
			assistAbilityList.Add(card.Card.AssistAbility);
			assistAbilityList.ForEach((assist, index) =>
			{
				var assistMaster = GameModel.Current.Master.GetAssistAbilityMaster(assist.AssistAbilityId);
				if (assistMaster != null)
				{
					var databaseExpTable2 = new List<int>();

					// 0始まりにするために空要素を先頭に追加
					databaseExpTable2.Add(0);
					databaseExpTable2.AddRange(assistMaster.Exp);

					var abilityName = GetAssistAbilityProgressBarText(assistMaster.AbilityName);

					// Assist max level comes from the master-wide default skill max level.
					AddProgressBar(assist.AssistAbilityLevel, assist.AssistAbilityExp, GameModel.Current.Master.SmallMasters.Data.DefaultSkillMaxLevel, abilityName, databaseExpTable2, UnionProgressBar.BAR_TYPE.BAR_TYPE_ASSIST_SKILL);
				}
			});
		}

		if (baseCardIllustObject != null)
		{
			UnityEngine.Object.Destroy(baseCardIllustObject);
		}

		// 既に生成されたオブジェクトは破棄しておく
		if (materialCardIllustObject != null)
		{
			foreach (var card2 in materialCardIllustObject)
			{
				UnityEngine.Object.Destroy(card2);
			}
		}

		baseCardIllustObject = CreateBaseCardIllust(
			   card,
			   new Vector3(-120, CardsY, CardsZ));

		materialCardIllustObject = new List<GameObject>();
		// Spreads the materials over 50 units. With 5 materials the x positions are 145, 135, 125,
		// 115 and 105. With no materials the float division gives infinity, but the loop never
		// runs.
		float deltaX = 50f / materialCardIds.Count();
		float posX = 45 + 100;
		foreach (var baseCardId2 in materialCardIds)
		{
			var card2 = cardModel.Cards.GetCardAndMaster(baseCardId2);
			var material = CreateBaseCardIllust(
				   card2,
					new Vector3((float)posX, (float)CardsY, (float)CardsZ - 0.01f * -posX));
			materialCardIllustObject.Add(material);
			posX -= deltaX;
		}

		nextButton.Text = TermDefinition.Instance.Next;
		skipButton.Text = TermDefinition.Instance.OpeningSkip;
		// Shows skip and hides next until the bars finish.
		EnableButtons(false);

		this.isLimitBreakUnion = GameModel.Current.Union.CheckLimitBreak(baseCardId, materialCardIds, true);
	}

	/// <summary>
	/// プログレスバーの表示名を取得する
	/// </summary>
	/// <param name="skillName">有効化されたスキルの名前</param>
	/// <param name="hasEnchanted">有効化されたか否か</param>
	/// <returns>スキル名</returns>
	private string GetSkillProgressBarText(string skillName, bool hasEnchanted)
	{
		// The color tag is prefixed to the skill name only, not to the format's label argument.
		var color = hasEnchanted ? "[#FED8D4]" : string.Empty;
		return string.Format(TermDefinition.Instance.UnionProgressBarText, TermDefinition.Instance.Skill, color + skillName);
	}

	/// <summary>
	/// プログレスバーの表示名を取得する
	/// </summary>
	/// <param name="assistAbilityName">アシストアビリティアビリティの名前</param>
	/// <returns>アシストアビリティ名</returns>
	private string GetAssistAbilityProgressBarText(string assistAbilityName)
	{
		return string.Format(TermDefinition.Instance.UnionProgressBarText, TermDefinition.Instance.AssistAbility, assistAbilityName);
	}

	/// <summary>
	/// 女神アニメーションの開始
	/// </summary>
	public void StartAnimation(CardCharacter cardCharacter, Action callback)
	{
		StartGoddessAnimation();

		// The limit break animation plays together with the goddess, before the bars start.
		if (isLimitBreakUnion)
		{
			this.limitBreakAnimation.Play();
		}

		this.StartProgress(cardCharacter, callback);
	}

	/// <summary>
	/// スキルリミットブレイクアニメーションの開始(カード単体)
	/// </summary>
	/// <param name="cardCharacter">カード</param>
	public void StartSkillLimitBreakAnimation(CardCharacter cardCharacter, Action callback)
	{
		this.StartGoddessAnimation();

		var limitBreakSkillProgressBar = this.progressBars[1 + this.operatedSkillIndex];

		// During this phase skip only skips the limit break bar; StartProgress later rebinds skip
		// to OnSkipButtonPress.
		skipButton.SetInputDelegate(this.SkipSkillLimitBreakAnimation);
		// When the bar's limit break finishes, the bar is rebuilt from the post-union skill (new
		// max level and exp table) before progress starts.
		limitBreakSkillProgressBar.StartSkillLimitBreakAnimation(() =>
		{
			var skill = cardCharacter.Skill[this.operatedSkillIndex];
			var databaseExpTable2 = new List<int>();

			// 0始まりにするために空要素を先頭に追加
			databaseExpTable2.Add(0);
			databaseExpTable2.AddRange(skill.GetSkillMaster().Exp);

			var skillName = GetSkillProgressBarText(skill.GetSkillMaster().SkillName, skill.HasEnchanted());
			var barType = UnionProgressBar.BAR_TYPE.BAR_TYPE_NORMAL_SKILL;
			if (skill.HasEnchanted())
			{
				barType = UnionProgressBar.BAR_TYPE.BAR_TYPE_SKILL_ENCHANT;
			}

			limitBreakSkillProgressBar.SetData(skill.SkillLevel, skill.SkillExp, skill.SkillMaxLevel, skillName, databaseExpTable2, barType);

			skillLimitBreakAnimation.Play();

			this.StartProgress(cardCharacter, () =>
			{
				// Rewinds the skill limit break clip before the caller's callback.
				AnimationUtility.ResetCurrentClip(this.skillLimitBreakAnimation);

				if (callback != null)
				{
					callback();
				}
			});
		});
	}

	/// <summary>
	/// スキルリミットブレイクアニメーションのスキップ
	/// </summary>
	public void SkipSkillLimitBreakAnimation(ref POINTER_INFO ptr)
	{
		// Ignores every pointer event except a tap.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			var limitBreakSkillProgressBar = this.progressBars[1 + this.operatedSkillIndex];
			limitBreakSkillProgressBar.SkipSkillLimitBreakAnimation();
		}
	}

	/// <summary>
	/// スキルエンチャントアニメーションの開始(カード単体)
	/// </summary>
	/// <param name="card">カード</param>
	public void StartSkillEnchantAnimation(CardCharacter card, Action callback)
	{
		// Activated here; deactivated again in the callback passed to StartProgress.
		Utility.SetActiveSelf(this.enchantEffectView.gameObject, true);
		// Skipping at this stage skips both the lightning effect and the bar's enchant animation.
		this.skipButton.SetInputDelegate((ref POINTER_INFO ptr) =>
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				this.enchantEffectView.Skip();
				var progressBar = this.progressBars[1 + this.operatedSkillIndex];
				progressBar.SkipSkillEnchantAnimation();
			}
		});

		this.StartGoddessAnimation();

		var operatedProgressBar = this.progressBars[1 + this.operatedSkillIndex];
		// Places the effect at the operated bar's world Y.
		enchantEffectView.Initialize(operatedProgressBar.transform.position.y);

		var skill = card.Skill[this.operatedSkillIndex];
		var coloredProgressBarText = GetSkillProgressBarText(skill.GetSkillMaster().SkillName, true);
		// The first callback retitles the bar with the colored enchanted name; the second starts
		// the progress animation.
		enchantEffectView.Play(() => { operatedProgressBar.SetTitle(coloredProgressBarText); }, () =>
		{
			this.StartProgress(card, () =>
			{
				Utility.SetActiveSelf(this.enchantEffectView.gameObject, false);
				if (callback != null)
				{
					callback();
				}
			});

			// Shows next and hides skip at once, without waiting for Update to see all bars
			// finish.
			this.EnableButtons(true);
		});
		operatedProgressBar.StartSkillEnchantAnimation();
	}

	/// <summary>
	/// アニメーション終了
	/// </summary>
	public void FinishAnimation()
	{
		this.FinishAnimation(null);
	}

	/// <summary>
	/// アニメーション終了
	/// </summary>
	/// <param name="func">終了後に呼ぶ処理</param>
	private void FinishAnimation(Action func)
	{
		HideAnimations();
		// Bars are destroyed but progressBars still references them, so SetData must run again
		// before the next Start method.
		foreach (var progress in this.progressBars)
		{
			UnityEngine.Object.Destroy(progress.gameObject);
		}

		// Stops Update from polling destroyed bars.
		animatedProgressBars = null;

		if (func != null)
		{
			func();
		}
	}

	private void AddProgressBar(int level, int exp, int maxLevel, string name, List<int> expTable, UnionProgressBar.BAR_TYPE barType)
	{
		// Instantiated as a child of this view.
		var progressBar = Utility.InstantiateGetComponent<UnionProgressBar>(this.gameObject, this.progressBarPrefab);
		progressBar.transform.localPosition = new Vector3(0, progressBarY, -1);
		progressBarY -= ProgresssBarGap;
		progressBar.SetData(level, exp, maxLevel, name, expTable, barType);
		this.progressBars.Add(progressBar);
	}

	/// <summary>
	/// Every Start method funnels into this method. It sets each bar's target from cardCharacter,
	/// the card after the union, then hands the bars to Update and wires up both buttons.
	/// </summary>
	private void StartProgress(CardCharacter cardCharacter, Action func)
	{
		this.progressBars.ForEach((progressBar, i) =>
		{
			if (progressBar.BarType == UnionProgressBar.BAR_TYPE.BAR_TYPE_COMBAT_POWER)
			{
				progressBar.SetupProgressAnimation(cardCharacter.BaseCombatPower);
			}
			else if (progressBar.BarType == UnionProgressBar.BAR_TYPE.BAR_TYPE_NORMAL_SKILL || progressBar.BarType == UnionProgressBar.BAR_TYPE.BAR_TYPE_SKILL_ENCHANT)
			{
				// Skill bar i maps to Skill[i - 1] because the combat power bar sits at index 0.
				// This depends on skill bars directly following it.
				progressBar.SetupProgressAnimation(cardCharacter.Skill[i - 1].SkillExp);
			}
			else if (progressBar.BarType == UnionProgressBar.BAR_TYPE.BAR_TYPE_ASSIST_SKILL)
			{
				// The assist bar exists only if SetData found an assist ability, so this reads
				// AssistAbility only in that case.
				progressBar.SetupProgressAnimation(cardCharacter.AssistAbility.AssistAbilityExp);
			}
		});

		// Update starts polling these bars on the next frame.
		this.animatedProgressBars = this.progressBars;
		// Tapping next destroys the bars and then runs func.
		nextButton.SetInputDelegate((ref POINTER_INFO ptr) =>
		{
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
			{
				FinishAnimation(func);
			}
		});
		skipButton.SetInputDelegate(this.OnSkipButtonPress);
	}

	/// <summary>
	/// ベースカードイラストを表示するオブジェクトを作成
	/// </summary>
	/// <param name="pair">カード</param>
	/// <param name="pos">画像を表示する場所</param>
	/// <returns>作った画像を表示するオブジェクト</returns>
	private GameObject CreateBaseCardIllust(CardMasterPair pair, Vector3 pos)
	{
		var card = UnityEngine.Object.Instantiate(cardThumbnailPrefab) as GameObject;
		var cardComponent = card.gameObject.GetComponent<CardThumbnailView>();
		// Gives the thumbnail a view model using the UNION deck type.
		cardComponent.SetData(new CardViewModel(cardModel, DeckView.DeckType.UNION) { Card = pair.Card });

		// Once the thumbnail starts, its coroutines are stopped and it is disposed, leaving a
		// static image.
		cardComponent.SetStartCallBack(() =>
		{
			cardComponent.DisposeAndStopAllCoroutines();
		});

		card.transform.parent = this.transform;
		card.transform.localPosition = pos;
		// The near-zero Z scale flattens the thumbnail.
		card.transform.localScale = new Vector3(1.2f, 1.2f, 0.001f);

		return card;
	}

	private void EnableButtons(bool isEnabled)
	{
		// Exactly one of the two buttons is visible at any time.
		nextButton.Hide(!isEnabled);
		skipButton.Hide(isEnabled);
	}

	private void StartGoddessAnimation()
	{
		// 女神アニメーション
		goddessAnimation.GetComponent<SimpleSprite>().Hide(false);
		// Zeroes both limit break effects' tint alpha before the goddess plays.
		this.HideLimitBreakMaterials();
		this.HideSkillLimitBreakMaterials();
		goddessAnimation.Play();
	}

	private void HideAnimations()
	{
		// アニメーションの停止
		goddessAnimation.Stop();
		limitBreakAnimation.Stop();
		skillLimitBreakAnimation.Stop();

		// 見えなくしておく
		goddessAnimation.GetComponent<SimpleSprite>().Hide(true);
		// Only the limit break tint is cleared here; the skill limit break tint is cleared by the
		// next StartGoddessAnimation.
		this.HideLimitBreakMaterials();
	}

	/// <summary>
	/// リミットブレイクマテリアル隠し
	/// </summary>
	private void HideLimitBreakMaterials()
	{
		foreach (Transform material in this.limitBreakAnimation.transform)
		{
			// Reading Renderer.material creates a per-renderer material copy; this sets half-gray
			// tint with zero alpha.
			material.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));
		}
	}

	/// <summary>
	/// スキルリミットブレイクマテリアル隠し
	/// </summary>
	private void HideSkillLimitBreakMaterials()
	{
		foreach (Transform material in this.skillLimitBreakAnimation.transform)
		{
			material.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.0f));
		}
	}

	/// <summary>
	/// 演出スキップフラグを立てる
	/// </summary>
	/// <param name="ptr">タップ情報</param>
	private void OnSkipButtonPress(ref POINTER_INFO ptr)
	{
		// Does nothing when no bars are animating.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.animatedProgressBars != null)
		{
			foreach (var progressBar in this.animatedProgressBars)
			{
				progressBar.SkipProgressAnimation();
			}
		}
	}
}
