/*
 * Wraps a single lineup card as one list item, used for pickup cards, and passes it the tap
 * callback.
 */
using System;
using UnityEngine;

public class BoxLotPickupCardListItemView : MonoBehaviour
{
	[SerializeField] BoxLotLineupCard card;

	public BoxLotLineupCard LineupCard { get { return card; } }

	public void Initialize(Action<int, bool, int> openCardInfo)
	{
		card.Initialize(openCardInfo);
	}
}
