/*
 * Shows caller-supplied text in its serialized label.
 */
using Solleren.TSS.Models;
using UnityEngine;
using PP.Common;

public class DungeonHuntingTimeView : NGUIBase
{
	[SerializeField]
	private UILabel timeLabel;

	public void RefreshView(string text)
	{
		timeLabel.text = text;
	}
}
