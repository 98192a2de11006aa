/*
 * Shows one card in a lottery lineup list. SetParams caches the card number, maximal-status flag,
 * skill level and skills, draws the illustration and optional detail label, and for box lotteries
 * shows a remaining/total badge. Initialize must run first to set the open-card callback and
 * IsExist. A button click passes the cached values to that callback.
 */
using UnityEngine;

using System;
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class LineupCardForNGUI : NGUIBase
{	
	[SerializeField]
	private CardDetailIllustForNGUI cardIllust;

	[SerializeField]
	private CardDetailLabelForNGUI cardDetailLabel;
	
	[SerializeField]
	private NGUIButton button;

	[SerializeField]
	private UISprite remainingNumBackground;
	
	[SerializeField]
	private UILabel remainingNumText;
	
	[SerializeField]
	private UISprite zeroNumberBackground;
	
	[SerializeField]
	private UILabel zeroNumberText;
	
	[SerializeField]
	private UISprite outOfDeck;

	private int cardNumber;

	private bool isMaximalStatus;

	/// <summary>
	/// Starts at 1 and stays so until SetParams runs, so a click before that sends level 1.
	/// </summary>
	private int skillLevel = 1;

	private List<Skill> skills;

	/// <summary>
	/// Receives card number, maximal status, skill level and skills when the card is clicked.
	/// </summary>
	private Action<int, bool, int, List<Skill>> openCardInfo;

	/// <summary>
	/// The click is forwarded only while IsExist is true.
	/// </summary>
	public bool IsExist { get; set; }

	/// <summary>
	/// initialize
	/// </summary>
	/// <param name="openCardInfo">Open card info.</param>
	public void Initialize(Action<int, bool, int, List<Skill>> openCardInfo, bool isExist)
	{
		this.openCardInfo = openCardInfo;
		this.IsExist = isExist;
		
		// Registers the click handler. Until SetParams runs, the cached card values are still
		// their defaults.
		this.button.SetOnClickDelegate(OnButton);
	}

	/// <summary>
	/// Sets the parameters.
	/// </summary>
	/// <param name="cardNumber">Card number.</param>
	/// <param name="isMaximalStatus">If set to <c>true</c> is maximal status.</param>
	/// <param name="mainSkillLevel">Main skill level.</param>
	/// <param name="material">Illustration View.</param>
	/// <param name="skills">Skills.</param>
	/// <param name="isSmallCard">If set to <c>true</c> is small card.</param>
	/// <param name="isBoxLot">If set to <c>true</c> is box lot.</param>
	/// <param name="remainingNum">Remaining number.</param>
	/// <param name="totalNum">Total number.</param>
	public void SetParams(int cardNumber, bool isMaximalStatus, int? mainSkillLevel, Material material, List<Skill> skills, bool isSmallCard, bool isBoxLot, int? remainingNum, int? totalNum, bool isGrayScale = false)
	{
		// Every status overlay is hidden first, so a reused item does not keep a previous card's
		// badge. Only ShowLineupCardStatus turns them back on.
		Utility.SetActiveSelf(this.remainingNumBackground.gameObject, false);
		Utility.SetActiveSelf(this.remainingNumText.gameObject, false);
		Utility.SetActiveSelf(this.zeroNumberBackground.gameObject, false);
		Utility.SetActiveSelf(this.zeroNumberText.gameObject, false);
		Utility.SetActiveSelf(this.outOfDeck.gameObject, false);
		
		var cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
		
		this.cardNumber = cardNumber;
		this.isMaximalStatus = isMaximalStatus;
		// Uses the passed level if given, else the master's SkillLevel, else 1. For example, null
		// passed with a null master level gives 1.
		this.skillLevel = (mainSkillLevel.HasValue ? mainSkillLevel.Value : (cardMaster.SkillLevel ?? 1));
		this.skills = skills;
		
		// Activates the item, which may have been inactive before.
		Utility.SetActiveSelf(this.gameObject, true);

		// 描画設定
		this.cardIllust.SetDataWithSetOnceLoadDelegate(
			cardMaster,
			CardDetailIllustForNGUI.IllustType.Lineup,
			this.skillLevel,
			isGrayScale);
		
		// The detail label is optional on this prefab, so it is skipped when not assigned.
		if (this.cardDetailLabel != null)
		{
			this.cardDetailLabel.SetData(
				cardNumber,
				isMaximalStatus,
				this.skillLevel,
				skills,
				isSmallCard);
		}
		
		// The badge is shown only for box lotteries with both counts given. Otherwise the overlays
		// stay hidden from the reset above.
		if (isBoxLot && remainingNum.HasValue && totalNum.HasValue)
		{
			this.ShowLineupCardStatus(remainingNum.Value, totalNum.Value);
		}
	}

	/// <summary>
	/// Shows the detail label.
	/// </summary>
	/// <param name="flg">If set to <c>true</c> flg.</param>
	public void ShowDetailLabel(bool flg)
	{
		if (this.cardDetailLabel != null)
		{
			this.cardDetailLabel.ShowLabel(flg);
		}
	}
	
	/// <summary>
	/// ShowLineupCardStatus
	/// </summary>
	private void ShowLineupCardStatus(int remainingNum, int totalNum)
	{
		// A count of 0 shows the zero badge and the out-of-deck mark, for example "0/3".
		if (remainingNum == 0)
		{
			Utility.SetActiveSelf(this.zeroNumberBackground.gameObject, true);
			Utility.SetActiveSelf(this.zeroNumberText.gameObject, true);
			Utility.SetActiveSelf(this.outOfDeck.gameObject, true);
			
			this.zeroNumberText.text = string.Format("{0}/{1}", remainingNum, totalNum);
		}
		else if (1 <= remainingNum && this.remainingNumBackground != null)
		{
			Utility.SetActiveSelf(this.remainingNumBackground.gameObject, true);
			Utility.SetActiveSelf(this.remainingNumText.gameObject, true);
			
			this.remainingNumText.text = string.Format("{0}/{1}", remainingNum, totalNum);
		}
	}

	/// <summary>
	/// On button
	/// </summary>
	/// <param name="button">Button.</param>
	private void OnButton(NGUIButton button)
	{
		// Copies the callback to a local before checking and calling it.
		var action = this.openCardInfo;
		if (action != null && this.IsExist)
		{
			action(this.cardNumber, this.isMaximalStatus, this.skillLevel, this.skills);			
		}
	}
}
