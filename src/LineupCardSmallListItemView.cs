using UnityEngine;

using System;
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Lineup card small list item view.
/// </summary>
public class LineupCardSmallListItemView : NGUIBase, ILineupCardListItemView
{	
	[SerializeField]
	private LineupCardForNGUI topCard;
	
	[SerializeField]
	private LineupCardForNGUI bottomCard;

    public LineupCardForNGUI LineupTopCard
	{
		get { return this.topCard; }
	}
	
	public LineupCardForNGUI LineupBottomCard
	{
		get { return this.bottomCard; }
	}

	/// <summary>
	/// Init
	/// </summary>
	/// <param name="openCardInfo">Open card info.</param>
	public void Initialize(Action<int, bool, int, List<Skill>> openCardInfo, bool isNew)
	{
		// Both tiles of the pair are activated and share one callback.
		Utility.SetActiveRecursively(this.gameObject, true);
		// isNew is not used here, and this view has no new icon.
		this.topCard.Initialize(openCardInfo, true);
		this.bottomCard.Initialize(openCardInfo, true);
	}

	/// <summary>
	/// Shows the card detail label.
	/// </summary>
	/// <param name="flg">If set to <c>true</c> flg.</param>
	public void ShowCardDetailLabel(bool flg)
	{
		this.topCard.ShowDetailLabel(flg);
		this.bottomCard.ShowDetailLabel(flg);
	}	
}
