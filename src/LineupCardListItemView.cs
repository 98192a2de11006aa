using UnityEngine;

using System;
using System.Collections.Generic;

using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Lineup card list item view.
/// </summary>
public class LineupCardListItemView : NGUIBase, ILineupCardListItemView
{
	[SerializeField]
	private LineupCardForNGUI card;

	[SerializeField]
	private GameObject cardNewIcon;	

	public LineupCardForNGUI LineupCard
	{
		get { return this.card; }
	}

	/// <summary>
	/// Initialize
	/// </summary>
	/// <param name="openCardInfo">Open card info.</param>
	public void Initialize(Action<int, bool, int, List<Skill>> openCardInfo, bool isNew)
	{
		// The whole item is activated before the card is set up. This undoes any earlier hiding.
		Utility.SetActiveRecursively(this.gameObject, true);
		
		// The tile is always marked as existing, so taps open card info.
		this.card.Initialize(openCardInfo, true);
		
		// The new icon follows isNew.
		Utility.SetActive(this.cardNewIcon, isNew);
	}

	/// <summary>
	/// Shows the card detail label.
	/// </summary>
	/// <param name="flg">If set to <c>true</c> flg.</param>
	public void ShowCardDetailLabel(bool flg)
	{
		this.card.ShowDetailLabel(flg);
	}	
}
