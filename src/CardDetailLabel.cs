/*
 * Decides which of four badges a card shows: maximum parameters, skill restricted, skill built up,
 * and has enchant. The decision uses data stored by SetData and the card's master record.
 * ShowLabel computes the flags through CheckEachLabel, then hides the whole label when none apply
 * or when the card is small. Start only fills in the badge texts.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using EZGUI;
using System.Collections.Generic;
using UnityEngine;

public class CardDetailLabel : MonoBehaviour
{
	[SerializeField]
	private GameObject maxParamLabelGo;

	[SerializeField]
	private GameObject skillRestrictedLabelGo;

	[SerializeField]
	private GameObject skillBuiltUpLabelGo;

	[SerializeField]
	private GameObject hasEnchantLabelGo;

	[SerializeField]
	private SpriteText maxParamLabelText;

	[SerializeField]
	private SpriteText skillRestrictedLabelText;

	[SerializeField]
	private SpriteText skillBuiltUpLabelText;

	[SerializeField]
	private SpriteText hasEnchantLabelText;

	private int cardNumber;

	private bool isMaximalStatus;

	private List<Skill> skills;

	private int? mainSkillLevel;

	private bool isSmallCard;

	/// <summary>
	/// Text components not assigned in the inspector are skipped.
	/// </summary>
	private void Start()
	{
		if (this.maxParamLabelText != null)
		{
			this.maxParamLabelText.Text = TermDefinition.Instance.ParameterMax;
		}
		if (this.skillRestrictedLabelText != null)
		{
			this.skillRestrictedLabelText.Text = TermDefinition.Instance.SkillRestricted;
		}
		if (this.skillBuiltUpLabelText != null)
		{
			this.skillBuiltUpLabelText.Text = TermDefinition.Instance.SkillBuiltUp;
		}
		if (this.hasEnchantLabelText != null)
		{
			this.hasEnchantLabelText.Text = TermDefinition.Instance.HasEnchant;
		}
	}

	public void SetData(int cardNumber, bool isMaximalStatus, int? skillLevel, List<Skill> skills, bool isSmallCard)
	{
		this.cardNumber = cardNumber;
		this.isMaximalStatus = isMaximalStatus;
		this.mainSkillLevel = skillLevel;
		this.skills = skills;
		this.isSmallCard = isSmallCard;
	}

	/// <summary>
	/// Small cards never show the label. With flg false the label is simply hidden, without
	/// computing any flags.
	/// </summary>
	public void ShowLabel(bool flg)
	{
		if (this.isSmallCard)
		{
			Utility.SetActiveRecursively(base.gameObject, false);
			return;
		}
		Utility.SetActiveRecursively(base.gameObject, flg);
		if (!flg)
		{
			return;
		}
		bool isRestricted = false;
		bool isBuiltUp = false;
		bool hasEnchant = false;
		this.CheckEachLabel(out isRestricted, out isBuiltUp, out hasEnchant);
		Utility.SetActiveRecursively(this.maxParamLabelGo, this.isMaximalStatus);
		Utility.SetActiveRecursively(this.skillRestrictedLabelGo, isRestricted);
		Utility.SetActiveRecursively(this.skillBuiltUpLabelGo, isBuiltUp);
		Utility.SetActiveRecursively(this.hasEnchantLabelGo, hasEnchant);
		// No badge applies, so the empty container is hidden too.
		if (!this.isMaximalStatus && !isRestricted && !isBuiltUp && !hasEnchant)
		{
			Utility.SetActiveRecursively(base.gameObject, false);
		}
	}

	/// <summary>
	/// With no skills, the card counts as built up only when the main skill level exceeds the
	/// master's level, and both must be present. Two or more skills mark it restricted. For
	/// example, with a master skill of ID 10 at level 3, skills [{10, 4}] give built up, while
	/// [{10, 3}, {20, 1}] give restricted only.
	/// </summary>
	private void CheckEachLabel(out bool isRestricted, out bool isBuiltUp, out bool hasEnchant)
	{
		isRestricted = false;
		isBuiltUp = false;
		hasEnchant = false;
		CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(this.cardNumber);
		if (this.skills == null || this.skills.Count == 0)
		{
			if (cardMaster.SkillLevel.HasValue && this.mainSkillLevel.HasValue && this.mainSkillLevel.Value > cardMaster.SkillLevel.Value)
			{
				isBuiltUp = true;
			}
			return;
		}
		if (this.skills.Count >= 2)
		{
			isRestricted = true;
		}
		int count = this.skills.Count;
		for (int i = 0; i < count; i++)
		{
			Skill skill = this.skills[i];
			if (skill != null)
			{
				if (skill.HasEnchanted())
				{
					hasEnchant = true;
				}
				// The first skill is compared with the master's own skill. If it is a different
				// skill, any level of 2 or more counts as built up.
				if (i == 0)
				{
					if (cardMaster.SkillId == skill.SkillId)
					{
						if (cardMaster.SkillLevel.HasValue && cardMaster.SkillLevel.Value < skill.SkillLevel)
						{
							isBuiltUp = true;
						}
					}
					else if (skill.SkillLevel >= 2)
					{
						isBuiltUp = true;
					}
				}
				else if (skill.SkillLevel >= 2)
				{
					isBuiltUp = true;
				}
			}
		}
	}
}
