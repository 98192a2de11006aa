/*
 * Maps tile data to a region of the sprite sheet: GetSpritePosition classifies a MapTileData as a
 * MapTileSpriteType and reads its UV rect from ReadOnlyMemory.MapTileSpritePositionsTable.
 * Structure checks such as castles and fortresses run before the generic ranking by tile type and
 * power. GetTileElement separately derives an element index for labels, and
 * MapTileSpritePositionsTable pairs a sprite type with its UVs.
 */
namespace Solleren.TSS.Views
{
	using UnityEngine;

	using Solleren.TSS.Constant;
	using Solleren.TSS.Map;
	using Solleren.Extensions;
	using Solleren.TSS.RPC;
	using Solleren.TSS.Models;

	public class MapTileViewModel
	{
		/// <summary>
		/// Power bands for resource tiles: exactly 1 gives Plain1, below 3 gives Plain2, below 5
		/// gives level 1, below 8 gives level 2, and anything higher gives level 3.
		/// </summary>
		const int RankPowerThresholdlowest = 1;
		const int RankPowerThresholdLow = 3;
		const int RankPowerThresholdMiddle = 5;
		const int RankPowerThresholdHigh = 8;

		/// <summary>
		/// 土地データを元に城、砦、土地のスプライトを取得する
		/// </summary>
		/// <returns></returns>
		/// <param name="data"></param>
		public static Rect GetSpritePosition(MapTileData data)
		{
			MapTileSpriteType spriteType = GetMapTileSpriteType(data);
			return ReadOnlyMemory.MapTileSpritePositionsTable[spriteType];
		}
		
		/// <summary>
		/// ロード中の画像を取得する
		/// </summary>
		public static Rect LoadingSpritePosition
		{
			// Loading uses the Base entry, the same rect that unlisted tile types fall back to.
			get { return ReadOnlyMemory.MapTileSpritePositionsTable[MapTileSpriteType.Base]; }
		}
		
		/// <summary>
		/// ブロックスプライトを取得する
		/// </summary>
		public static Rect BlockSpritePosition
		{
			get { return ReadOnlyMemory.MapTileSpritePositionsTable[MapTileSpriteType.Block]; }
		}

		/// <summary>
		/// 城、砦、土地のスプライトタイプを取得する
		/// </summary>
		/// <returns>The map tile sprite type.</returns>
		/// <param name="data">Data.</param>
		static MapTileSpriteType GetMapTileSpriteType(MapTileData data)
		{
			/// 空地エレメント判定
			/// tileType→tileElement→power→土地画像の順
			MapTileSpriteType spriteType = MapTileSpriteType.Block;
			
			// With detail, the first match wins in this order: NPC castle, ancient castle,
			// fortress, server-supplied dynamic type, then tile-type ranking. The initial Block
			// value is overwritten on every path.
			if (data.Detail != null)
			{
				// NPCキャッスル ペラプラークランと、ジオ族でタイプが違う    
				if (data.IsNpcCastle())
				{
					spriteType = data.GetNpcCastleSpriteType();//城判定
				}
				// 古城判定は動的判別タイプを持っていない
				else if (data.IsAncientCastle())
				{
					spriteType = data.GetAncientCastleSpriteType();//古城判定
				}
				// 砦判定は動的判別タイプを持っていない
				else if (data.IsFortress())
				{
					spriteType = data.GetFortressSpriteType();//砦判定
				}
				else if (data.Detail.DynamicMapTileSpriteType != null)
				{
					// The dynamic value is cast directly to the enum.
					spriteType = (MapTileSpriteType)data.Detail.DynamicMapTileSpriteType.Value;//見方攻城中の城、砦、要塞参照TIP.7209参照
				}
				else
				{
					spriteType = GetMapTileSpriteType (data.TileType, data.TileElement, data.TilePower);
				}
			}
			else if(data.IsNpcCastle())
			{
				// Without detail, only the NPC castle check runs before the tile-type ranking.
				spriteType = data.GetNpcCastleSpriteType();//城判定
			}
			else
			{
				spriteType = GetMapTileSpriteType (data.TileType, data.TileElement, data.TilePower);
			}

			return spriteType;
		}     

		/// <summary>
		/// タイルのタイプから土地の画像を取得する
		/// </summary>
		/// <returns>The map tile sprite type.</returns>
		/// <param name="tileType">Tile type.</param>
		/// <param name="power">Power.</param>
		static MapTileSpriteType GetMapTileSpriteType(MapTileData.Type tileType, MapTileData.Element element, int power)
		{
			// For example, Money with power 6 is not 1, not below 3 and not below 5, but is below
			// 8, so it gives Gold2; power 0 gives Plain2 because it is below 3.
			switch (tileType)
			{
			case MapTileData.Type.Money:
				if (power == RankPowerThresholdlowest) {
					return  MapTileSpriteType.Plain1;
				}
				if (power < RankPowerThresholdLow) {
					return  MapTileSpriteType.Plain2;
				}
				if (power < RankPowerThresholdMiddle) {
					return  MapTileSpriteType.Gold1;
				}
				if (power < RankPowerThresholdHigh) {
					return  MapTileSpriteType.Gold2;
				}
				return  MapTileSpriteType.Gold3;
				
			case MapTileData.Type.Mana:
				if (power == RankPowerThresholdlowest) {
					return  MapTileSpriteType.Plain1;
				}
				if (power < RankPowerThresholdLow) {
					return  MapTileSpriteType.Plain2;
				}
				if (power < RankPowerThresholdMiddle) {
					return  MapTileSpriteType.Mana1;
				}
				if (power < RankPowerThresholdHigh) {
					return  MapTileSpriteType.Mana2;
				}
				return  MapTileSpriteType.Mana3;
				
			case MapTileData.Type.Composite:
				if (power == RankPowerThresholdlowest) {
					return  MapTileSpriteType.Plain1;
				}
				if (power < RankPowerThresholdLow) {
					return  MapTileSpriteType.Plain2;
				}
				if (power < RankPowerThresholdMiddle) {
					return  MapTileSpriteType.Composite1;
				}
				if (power < RankPowerThresholdHigh) {
					return  MapTileSpriteType.Composite2;
				}
				return  MapTileSpriteType.Composite3;
				
			case MapTileData.Type.Crystal:
				return MapTileSpriteType.Crystal;
				
			case MapTileData.Type.Barren:
				return MapTileSpriteType.Barren;
				
			case MapTileData.Type.NpcCastle:
				return MapTileSpriteType.NpcCastle;
				
			case MapTileData.Type.NpcFort:
				return MapTileSpriteType.NpcFort;
				
			case MapTileData.Type.Cathedral:
				return MapTileSpriteType.Cathedral;
				
			// Temple and BuffTemple share one sprite.
			case MapTileData.Type.Temple: case MapTileData.Type.BuffTemple:
				return MapTileSpriteType.Temple;
				
			case MapTileData.Type.NoEntry:
				return MapTileSpriteType.NoEntry;
				
			case MapTileData.Type.ManaFountain:
				return MapTileSpriteType.ManaFountain;
				
			case MapTileData.Type.ManaAlter:
				return MapTileSpriteType.ManaAlter;
				
			case MapTileData.Type.CIC:
				return MapTileSpriteType.CIC;
				
			case MapTileData.Type.Treasure:
				return MapTileSpriteType.Treasure;
				
			case MapTileData.Type.ArtOfWar:
				return MapTileSpriteType.ArtOfWar;
				
			case MapTileData.Type.Neutral:
				return MapTileSpriteType.Neutral;
				
			default:
				// Unlisted tile types get the Base sprite.
				return MapTileSpriteType.Base;
			}
		}
		
		
		/// <summary>
		/// キャラクターの属性値表示
		/// NPC城は敵カード番号から属性を取得する
		/// 
		/// 最近属性値を下ぼ込みところ始めたが、まだ始められていないマスがあるため、
		/// その場合にデフォの属性を表示している
		/// 
		/// </summary>
		public static int GetTileElement( MapTileData tile )
		{
			// Resolves to -1 for tiles with detail that have neither an enemy card number nor
			// village type 3.
			int index;
			                     
			if ( tile.Detail != null )
			{
				var enemyCardNumber = tile.Detail.SimpleVillage.EnemyCardNumber;
				
				if ( enemyCardNumber != null )
				{
					// The element comes from the NPC card master entry looked up by the enemy card
					// number.
					var card = GameModel.Current.Master.GetNPCCardMaster(enemyCardNumber.Value);
					index = card.Element.Index();
				}
				else if ( (tile.Detail.SimpleVillage.VillageType == 3))
				{
					// The element enum value is shifted down by one, e.g. a value of 2 gives index
					// 1; the same rule applies to tiles without detail.
					index = (int)tile.TileElement-1;
				}
				else
				{
					index = -1;
				}
			} 
			else 
			{
				index = (int)tile.TileElement-1;
			}
			
			return index;
		}
	}

	/// <summary>
	/// Pairs a sprite type with its UV rect through public, mutable fields set by the constructor.
	/// </summary>
	public class MapTileSpritePositionsTable
	{
     
		public MapTileSpriteType MapTileSpriteType;  
		public Rect SpriteUVs;

		public MapTileSpritePositionsTable(MapTileSpriteType mapTileSpriteType, Rect spriteUVs)
		{
			MapTileSpriteType = mapTileSpriteType;
			SpriteUVs = spriteUVs;
		}
	}
}
