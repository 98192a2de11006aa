/*
 * Picks one region of a shared label texture for a map tile's sliced sprite, either by relation to
 * the player or by element. The last choice is kept in uv and applied only when the object has a
 * UISlicedSprite.
 */
using UnityEngine;
using EZGUI;
using Solleren.TSS.Constant;
using Solleren.TSS.RPC;

public class MapTileLabelView : MonoBehaviour {

	private Rect uv { get; set; }

	public void SetType(Solleren.TSS.RPC.AllianceRelation type)
	{
		SetType(type, null);
	}

	public void SetType(Solleren.TSS.RPC.AllianceRelation type, int? legionId)
	{
		// A legion id, when given, decides the label and type is ignored; ids 1 to 4 each map to a
		// label.
		if (legionId != null)
		{
			// 梟雄軍勢同盟
			switch(legionId)
			{
			// An id outside 1 to 4 leaves uv unchanged, so the previously stored region is applied
			// again.
			case 1:
				uv = MapTileLabel.friendLabelUV;
				break;
			case 2:
				uv = MapTileLabel.enemyLabelUV;
				break;
			case 3:
				uv = MapTileLabel.ownLabelUV;
				break;
			case 4:
				uv = MapTileLabel.allianceLabelUV;
				break;
			}
		}
		else
		{
			// 従来表示
			switch (type)
			{
			case Solleren.TSS.RPC.AllianceRelation.Myself:
				uv = MapTileLabel.ownLabelUV;
				break;
				
			case Solleren.TSS.RPC.AllianceRelation.Alliance:
				uv = MapTileLabel.allianceLabelUV;
				break;    
	
			// Legion and friendly alliances share the friend label.
			case Solleren.TSS.RPC.AllianceRelation.Legion:
			case Solleren.TSS.RPC.AllianceRelation.FriendlyAlliance:
				uv = MapTileLabel.friendLabelUV;
				break;       
	
			case Solleren.TSS.RPC.AllianceRelation.OtherAlliance:
				uv = MapTileLabel.enemyLabelUV;
				break;
	
			case Solleren.TSS.RPC.AllianceRelation.AntagonisticAlliance:
				uv = MapTileLabel.antagonistLabelUV;
				break;

			// Any other relation returns before touching the sprite, leaving its current UVs.
			default:
				return;
			}
		}
		UISlicedSprite sprite = GetComponent<UISlicedSprite>();
		if (sprite != null)
		{
			sprite.SetUVs(uv);
		}
	}

	public void SetElementType(int element)
	{
		switch(element)
		{
		case (int)Element.Fire:
			uv = MapTileLabel.fireElementUV;
			break;

		case (int)Element.Water:
			uv = MapTileLabel.waterElementUV;
			break;

		case (int)Element.Earth:
			uv = MapTileLabel.earthElementUV;
			break;

		case (int)Element.Wind:
			uv = MapTileLabel.windElementUV;
			break;

		case (int)Element.Light:
			uv = MapTileLabel.lightElementUV;
			break;

		case (int)Element.Dark:
			uv = MapTileLabel.darkElementUV;
			break;

		case (int)Element.NpcPower:
			uv = MapTileLabel.npcPowerElementUV;
			break;

		// Unknown element values fall back to the wind region.
		default:
			uv = MapTileLabel.windElementUV;
			break;
		}

		UISlicedSprite sprite = GetComponent<UISlicedSprite>();
		if (sprite != null)
		{
			sprite.SetUVs(uv);
		}
	}
}
