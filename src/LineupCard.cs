using UnityEngine;

using System;
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// EZGUI version of one lineup card: the illustration, its detail label and a button that opens
/// the card's details.
/// </summary>
public class LineupCard : MonoBehaviour
{
	[SerializeField]
	private CardDetailIllust cardIllust;

	[SerializeField]
	private CardDetailLabel cardDetailLabel;

	private int cardNumber;

	private bool isMaximalStatus;

	private int skillLevel = 1;

	private List<Skill> skills;

	private Action<int, bool, int, List<Skill>> openCardInfo;

	public bool IsExist { get; set; }

	/// <summary>
	/// initialize
	/// </summary>
	/// <param name="openCardInfo">Open card info.</param>
	/// <param name="isExist">Taps open the details only when true.</param>
	public void Initialize(Action<int, bool, int, List<Skill>> openCardInfo, bool isExist)
	{
		this.openCardInfo = openCardInfo;
		this.IsExist = isExist;

		this.GetComponent<EZGUI.UIButton>().SetInputDelegate(OnButton);
	}

	/// <summary>
	/// initialize with a callback that takes no skills.
	/// </summary>
	public void Initialize(Action<int, bool, int> openCardInfo, bool isExist)
	{
		this.Initialize(openCardInfo == null ? null : new Action<int, bool, int, List<Skill>>((number, isMaximal, level, skills) => openCardInfo(number, isMaximal, level)), isExist);
	}

	/// <summary>
	/// Sets the parameters.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	/// <param name="isMaximalStatus">If set to <c>true</c> is maximal status.</param>
	/// <param name="mainSkillLevel">Main skill level; the master's level, then 1, when null.</param>
	/// <param name="material">Illustration material; the default one when null.</param>
	/// <param name="skills">Skills.</param>
	public void SetParams(int cardNumber, bool isMaximalStatus, int? mainSkillLevel = null, Material material = null, List<Skill> skills = null)
	{
		var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);

		this.cardNumber = cardNumber;
		this.isMaximalStatus = isMaximalStatus;
		this.skillLevel = (mainSkillLevel.HasValue ? mainSkillLevel.Value : (cardMaster.SkillLevel ?? 1));
		this.skills = skills;

		Utility.SetActiveSelf(this.gameObject, true);

		this.cardIllust.SetData(cardNumber, this.skillLevel, CardDetailIllust.IllustType.Lineup, material);

		if (this.cardDetailLabel != null)
		{
			this.cardDetailLabel.SetData(cardNumber, isMaximalStatus, this.skillLevel, skills, false);
		}
	}

	/// <summary>
	/// On button
	/// </summary>
	private void OnButton(ref EZGUI.POINTER_INFO ptr)
	{
		if (ptr.evt == EZGUI.POINTER_INFO.INPUT_EVENT.TAP)
		{
			var action = this.openCardInfo;
			if (action != null && this.IsExist)
			{
				action(this.cardNumber, this.isMaximalStatus, this.skillLevel, this.skills);
			}
		}
	}
}
