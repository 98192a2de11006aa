/*
 * Carries a tile type and three counts and converts them to and from JSON. ToString writes the
 * four ints as one JSON object with snake_case keys. The Parse family builds instances from JSON
 * text or a JsonData tree through JsonData.Create, and LoadJson reuses the same path.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WarTileCount の概要の説明です
	/// </summary>
	public class WarTileCount : IJsonLoadable<WarTileCount>
	{
		public WarTileCount(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WarTileCount(
			int tileType
			, int allianceCount
			, int enemyCount
			, int mapCount
		){
			this.TileType = tileType;
			this.AllianceCount = allianceCount;
			this.EnemyCount = enemyCount;
			this.MapCount = mapCount;
		}



		public int TileType { get; set; }


		public int AllianceCount { get; set; }


		public int EnemyCount { get; set; }


		public int MapCount { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// Keys are written in a fixed order, tile_type, alliance_count, enemy_count,
			// map_count, each followed by that value's ToJson text.
			string jsonString = string.Join(",",
				new string[]{
					"\"tile_type\":" + this.TileType.ToJson(),
					"\"alliance_count\":" + this.AllianceCount.ToJson(),
					"\"enemy_count\":" + this.EnemyCount.ToJson(),
					"\"map_count\":" + this.MapCount.ToJson()
				}
			);
			
			return "{" + jsonString + "}";
		}


		/// <summary>
		/// Does not fill this instance; the parsed object is returned, so callers must use the
		/// result.
		/// </summary>
		public WarTileCount LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarTileCount Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WarTileCount Parse(JsonData jsonData)
		{
			// A typed null, not an existing instance, is the second argument to Create.
			return jsonData.Create<WarTileCount>( (null as WarTileCount) );
		}
		
		public static List<WarTileCount> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WarTileCount>>( (null as List<WarTileCount>) );
		}
			
	}//class WarTileCount : IJsonLoadable<WarTileCount>
	
}//namespace Solleren.TSS.RPC
