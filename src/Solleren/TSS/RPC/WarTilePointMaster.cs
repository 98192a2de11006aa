/*
 * Pairs a tile rank with a point value and moves the pair between objects and JSON. The
 * all-argument constructor and the property setters fill the same two ints. ToString writes them
 * under tile_rank and tile_point. The static Parse overloads and ParseList rebuild single objects
 * or lists through JsonData.Create.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WarTilePointMaster の概要の説明です
	/// </summary>
	public class WarTilePointMaster : IJsonLoadable<WarTilePointMaster>
	{
		public WarTilePointMaster(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WarTilePointMaster(
			int tileRank
			, int tilePoint
		){
			this.TileRank = tileRank;
			this.TilePoint = tilePoint;
		}



		public int TileRank { get; set; }


		public int TilePoint { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			string jsonString = string.Join(",",
				new string[]{
					"\"tile_rank\":" + this.TileRank.ToJson(),
					"\"tile_point\":" + this.TilePoint.ToJson()
				}
			);
			
			return "{" + jsonString + "}";
		}


		/// <summary>
		/// LoadJson leaves this instance alone and returns what Parse(JsonData) creates.
		/// </summary>
		public WarTilePointMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarTilePointMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WarTilePointMaster Parse(JsonData jsonData)
		{
			return jsonData.Create<WarTilePointMaster>( (null as WarTilePointMaster) );
		}
		
		public static List<WarTilePointMaster> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WarTilePointMaster>>( (null as List<WarTilePointMaster>) );
		}
			
	}//class WarTilePointMaster : IJsonLoadable<WarTilePointMaster>
	
}//namespace Solleren.TSS.RPC
