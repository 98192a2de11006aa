/*
 * Lays out the war score content: both sides' state lines at the top, then one tile-count row per
 * tile type below them. SetData sizes the state area from the larger line count and moves the tile
 * container beneath it. On the first call it creates the rows from the prefab, keyed by tile type.
 * Later calls reuse those rows by key and restack them in the order of the new list.
 */
#pragma warning disable 108
using System.Linq;
using UnityEngine;
using EZGUI;
using System.Collections.Generic;
using Solleren.TSS.RPC;

public class WarScorePanelContentView : MonoBehaviour {
	const int stateTitleTextBaseLine = 20;

	[SerializeField]
	GameObject tileCountListItemPrefab;

	[SerializeField]
	SpriteText stateTitleText;
	
	[SerializeField]
	SpriteText allianceStateText;

	[SerializeField]
	SpriteText enemyStateText;

	[SerializeField]
	SimpleSprite stateBottomBorderSprite;

	[SerializeField]
	GameObject tileCountContainer;
	
	/// <summary>
	/// Null until the first SetData. Later lists may only contain TileTypes present in that first
	/// list, or the lookup throws.
	/// </summary>
	Dictionary<int, WarTileCountListItemView> tileCountListItemViewList;

	[SerializeField]
	int stateAreaHeight;

	[SerializeField]
	float stateTextLineHeight;
	
	[SerializeField]
	int stateTextTopMargin;
	
	[SerializeField]
	int contentBottomMargin;
	
	public void SetData(WarScoreInfo allianceScoreInfo, WarScoreInfo enemyScoreInfo, List<WarTileCount> mapTileCounts)
	{
		var height = 0;

		var allianceStateCount = allianceScoreInfo.States != null ? allianceScoreInfo.States.Count : 0;
		var enemyStateCount = enemyScoreInfo.States != null ? enemyScoreInfo.States.Count : 0;

		allianceStateText.Text = FormatStates(allianceScoreInfo.States);
		enemyStateText.Text = FormatStates(enemyScoreInfo.States);

		// With several lines, the area is the top margin plus the taller side's text. Example:
		// line height 30, alliance 3 lines, enemy 1 gives 90 and 30; a margin of 20 makes the area
		// 110. The texts sit at -(110-90)/2 = -10, the title at -55+20 = -35, and the border at
		// -110.
		if (allianceStateCount > 1 || enemyStateCount > 1)
		{
			var allianceStateTextHeight = (int)(stateTextLineHeight * allianceStateCount);
			var enemyStateTextHeight = (int)(stateTextLineHeight * enemyStateCount);
			var maxHeight = allianceStateTextHeight > enemyStateTextHeight ? allianceStateTextHeight : enemyStateTextHeight;
			var adjustedStateAreaHeight = stateTextTopMargin + maxHeight;
			var adjustedStateTextTopMargin = (adjustedStateAreaHeight - maxHeight) / 2;

			allianceStateText.transform.localPosition = new Vector3(allianceStateText.transform.localPosition.x, -adjustedStateTextTopMargin, 0);
			enemyStateText.transform.localPosition = new Vector3(enemyStateText.transform.localPosition.x, -adjustedStateTextTopMargin, 0);

			height += adjustedStateAreaHeight;

			stateTitleText.transform.localPosition = new Vector3(0, -adjustedStateAreaHeight / 2 + stateTitleTextBaseLine, 0);
			stateBottomBorderSprite.gameObject.transform.localPosition = new Vector3(0, -adjustedStateAreaHeight, 0);
			
		}
		else
		{
			// With at most one line per side, the fixed serialized area height and top margin are
			// used.
			height += stateAreaHeight;

			stateTitleText.transform.localPosition = new Vector3(0, -stateAreaHeight / 2 + stateTitleTextBaseLine, 0);
			allianceStateText.transform.localPosition = new Vector3(allianceStateText.transform.localPosition.x, -stateTextTopMargin, 0);
			enemyStateText.transform.localPosition = new Vector3(enemyStateText.transform.localPosition.x, -stateTextTopMargin, 0);
			stateBottomBorderSprite.gameObject.transform.localPosition = new Vector3(0, -stateAreaHeight, 0);
			
		}

		tileCountContainer.transform.localPosition = new Vector3(0, -height, -10);

		var index = 0;
		if (tileCountListItemViewList == null)
		{
			tileCountListItemViewList = new Dictionary<int, WarTileCountListItemView>();
			foreach (var tileCount in mapTileCounts)
			{
				var prefabInstance = Object.Instantiate(tileCountListItemPrefab) as GameObject;
				prefabInstance.transform.parent = tileCountContainer.transform;
				// Rows are placed at y 0, -68, -136 and so on.
				prefabInstance.transform.localPosition = new Vector3(0, index, 0);
				var tileCountListItemView = prefabInstance.GetComponent<WarTileCountListItemView>();
				// Dictionary.Add throws if two entries share a TileType.
				tileCountListItemViewList.Add(tileCount.TileType, tileCountListItemView);
				tileCountListItemView.SetData(tileCount);
				index -= WarTileCountListItemView.Height;
				height += WarTileCountListItemView.Height;
			}
		}
		else
		{
			foreach (var tileCount in mapTileCounts)
			{
				var tileCountListItemView = tileCountListItemViewList[tileCount.TileType];
				tileCountListItemView.transform.localPosition = new Vector3(0, index, 0);
				tileCountListItemView.SetData(tileCount);
				index -= WarTileCountListItemView.Height;
				height += WarTileCountListItemView.Height;
			}
		}

		height += contentBottomMargin;
	}

	string FormatStates(List<string> states)
	{
		if (states == null || states.Count == 0)
		{
			return string.Empty;
		}
		// Joins the entries with line breaks, so two states become two lines. Null or empty gives
		// an empty string.
		return states.Aggregate((a, b) => a + "\n" + b);
	}
}
