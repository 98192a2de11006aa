/*
 * Stacks two lineup card slots in one list item so that normal cards appear two per item, and
 * gives both slots the same tap callback.
 */
using System;
using UnityEngine;

public class BoxLotNormalCardListItemView : MonoBehaviour
{
	[SerializeField] private BoxLotLineupCard topCard;
	[SerializeField] private BoxLotLineupCard bottomCard;

	public BoxLotLineupCard LineupCardTop { get { return topCard; } }
	public BoxLotLineupCard LineupCardBottom { get { return bottomCard; } }

	public void Initialize(Action<int, bool, int> openCardInfo)
	{
		topCard.Initialize(openCardInfo);
		bottomCard.Initialize(openCardInfo);
	}
}
