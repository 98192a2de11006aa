/*
 * Shows one tile type's alliance, map and enemy counts. The tile image is taken from the shared
 * positions table only on the first SetData, so later calls update just the counts.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Constant;
using Solleren.TSS.Views;
using EZGUI;

public class WarTileCountListItemView : MonoBehaviour
{
	public const int Height = 68;
	
	[SerializeField]
	SimpleSprite tileSprite;

	[SerializeField]
	SpriteText allianceCountText;
	
	[SerializeField]
	SpriteText mapCountText;
	
	[SerializeField]
	SpriteText enemyCountText;
	
	bool init;
	
	public void SetData(WarTileCount data)
	{
		allianceCountText.Text = data.AllianceCount.ToString();
		mapCountText.Text = data.MapCount.ToString();
		enemyCountText.Text = data.EnemyCount.ToString();
		if (!init)
		{
			init = true;
			tileSprite.SetUVs(ReadOnlyMemory.MapTileSpritePositionsTable[(MapTileSpriteType)data.TileType]);
		}
	}
}
