using System;
using System.Collections;
using System.Collections.Generic;
using EZGUI;
using UnityEngine;

/// <summary>
/// ユニオンシーン_プログレスバー
/// One bar of the union animation: a title, the level (or combat power) and an exp gauge that is
/// filled from the current exp to the exp after the union, frame by frame.
/// </summary>
public class UnionProgressBar : MonoBehaviour
{
	/// <summary>バーの種類</summary>
	public enum BAR_TYPE
	{
		BAR_TYPE_COMBAT_POWER,
		BAR_TYPE_NORMAL_SKILL,
		BAR_TYPE_SKILL_ENCHANT,
		BAR_TYPE_ASSIST_SKILL
	}

	/// <summary>タイトル</summary>
	[SerializeField]
	private SpriteText titleText = null;

	/// <summary>レベル（戦闘力バーでは戦闘力）</summary>
	[SerializeField]
	private SpriteText levelText = null;

	/// <summary>経験値ゲージ</summary>
	[SerializeField]
	private UIProgressBar gauge = null;

	/// <summary>レベルアップ演出</summary>
	[SerializeField]
	private Animation levelUpAnimation = null;

	/// <summary>スキルリミットブレイク演出</summary>
	[SerializeField]
	private Animation skillLimitBreakAnimation = null;

	/// <summary>スキルエンチャント演出</summary>
	[SerializeField]
	private Animation skillEnchantAnimation = null;

	/// <summary>ゲージが満ちるまでの秒数</summary>
	[SerializeField]
	private float animationTime = 1.5f;

	private int level;

	private int exp;

	private int maxLevel;

	/// <summary>Entry n is the exp at which level n ends (and level n + 1 begins).</summary>
	private List<int> expTable;

	private int startExp;

	private int targetExp;

	private float progress;

	private bool isAnimating;

	private Action limitBreakCallback;

	public BAR_TYPE BarType { get; private set; }

	/// <summary>
	/// データ設定
	/// </summary>
	/// <param name="level">レベル（戦闘力バーでは戦闘力ランク）</param>
	/// <param name="exp">経験値（戦闘力バーでは戦闘力）</param>
	/// <param name="maxLevel">最大レベル（0は上限なし）</param>
	/// <param name="name">表示名</param>
	/// <param name="expTable">レベルごとの経験値テーブル</param>
	/// <param name="barType">バーの種類</param>
	public void SetData(int level, int exp, int maxLevel, string name, List<int> expTable, BAR_TYPE barType)
	{
		this.level = level;
		this.exp = exp;
		this.maxLevel = maxLevel;
		this.expTable = expTable ?? new List<int>();
		this.BarType = barType;
		this.isAnimating = false;
		this.SetTitle(name);
		this.Refresh();
	}

	/// <summary>
	/// タイトル設定
	/// </summary>
	public void SetTitle(string title)
	{
		if (this.titleText != null)
		{
			this.titleText.Text = title;
		}
	}

	/// <summary>
	/// 経験値アニメーションの準備
	/// </summary>
	/// <param name="targetExp">ユニオン後の経験値</param>
	public void SetupProgressAnimation(int targetExp)
	{
		this.startExp = this.exp;
		this.targetExp = targetExp;
		this.progress = 0f;
		this.isAnimating = true;
	}

	/// <summary>
	/// 経験値アニメーションを1フレーム進める
	/// </summary>
	/// <returns>終了していればtrue</returns>
	public bool UpdateProgressAnimation()
	{
		if (!this.isAnimating)
		{
			return true;
		}
		this.progress += (this.animationTime > 0f) ? Time.deltaTime / this.animationTime : 1f;
		if (this.progress >= 1f)
		{
			this.progress = 1f;
			this.isAnimating = false;
		}
		this.SetExp(Mathf.RoundToInt(Mathf.Lerp(this.startExp, this.targetExp, this.progress)));
		return !this.isAnimating;
	}

	/// <summary>
	/// 経験値アニメーションのスキップ
	/// </summary>
	public void SkipProgressAnimation()
	{
		if (this.isAnimating)
		{
			this.progress = 1f;
			this.isAnimating = false;
			this.SetExp(this.targetExp);
		}
	}

	/// <summary>
	/// スキルリミットブレイク演出の開始
	/// </summary>
	/// <param name="callback">演出終了時の処理</param>
	public void StartSkillLimitBreakAnimation(Action callback)
	{
		this.limitBreakCallback = callback;
		if (this.skillLimitBreakAnimation != null)
		{
			this.skillLimitBreakAnimation.Play();
		}
		base.StartCoroutine(this.WaitSkillLimitBreakAnimation());
	}

	/// <summary>
	/// スキルリミットブレイク演出のスキップ
	/// </summary>
	public void SkipSkillLimitBreakAnimation()
	{
		if (this.skillLimitBreakAnimation != null)
		{
			this.skillLimitBreakAnimation.Stop();
		}
		this.FinishSkillLimitBreakAnimation();
	}

	/// <summary>
	/// スキルエンチャント演出の開始
	/// </summary>
	public void StartSkillEnchantAnimation()
	{
		if (this.skillEnchantAnimation != null)
		{
			this.skillEnchantAnimation.Play();
		}
	}

	/// <summary>
	/// スキルエンチャント演出のスキップ
	/// </summary>
	public void SkipSkillEnchantAnimation()
	{
		if (this.skillEnchantAnimation != null)
		{
			this.skillEnchantAnimation.Stop();
		}
	}

	private IEnumerator WaitSkillLimitBreakAnimation()
	{
		yield return null;
		while (this.skillLimitBreakAnimation != null && this.skillLimitBreakAnimation.isPlaying)
		{
			yield return null;
		}
		this.FinishSkillLimitBreakAnimation();
	}

	/// <summary>
	/// The callback runs once, whether the effect ends or is skipped.
	/// </summary>
	private void FinishSkillLimitBreakAnimation()
	{
		var callback = this.limitBreakCallback;
		this.limitBreakCallback = null;
		if (callback != null)
		{
			callback();
		}
	}

	private void SetExp(int newExp)
	{
		this.exp = newExp;
		int newLevel = Math.Max(this.level, this.GetLevel(newExp));
		if (0 < this.maxLevel && this.BarType != BAR_TYPE.BAR_TYPE_COMBAT_POWER)
		{
			newLevel = Math.Min(newLevel, this.maxLevel);
		}
		if (newLevel > this.level && this.levelUpAnimation != null)
		{
			this.levelUpAnimation.Play();
		}
		this.level = newLevel;
		this.Refresh();
	}

	/// <summary>
	/// The first level whose end the exp has not reached; the table's length past its last entry.
	/// </summary>
	private int GetLevel(int value)
	{
		for (int i = 0; i < this.expTable.Count; i++)
		{
			if (value < this.expTable[i])
			{
				return i;
			}
		}
		return this.expTable.Count;
	}

	private bool IsMaxLevel
	{
		get
		{
			if (this.level >= this.expTable.Count)
			{
				return true;
			}
			return 0 < this.maxLevel && this.BarType != BAR_TYPE.BAR_TYPE_COMBAT_POWER && this.level >= this.maxLevel;
		}
	}

	private void Refresh()
	{
		if (this.levelText != null)
		{
			this.levelText.Text = (this.BarType == BAR_TYPE.BAR_TYPE_COMBAT_POWER) ? this.exp.ToString() : this.level.ToString();
		}
		if (this.gauge != null)
		{
			if (this.IsMaxLevel)
			{
				this.gauge.Value = 1f;
			}
			else
			{
				int from = (0 < this.level) ? this.expTable[this.level - 1] : 0;
				int to = this.expTable[this.level];
				this.gauge.Value = (to > from) ? (float)(this.exp - from) / (float)(to - from) : 1f;
			}
		}
	}
}
