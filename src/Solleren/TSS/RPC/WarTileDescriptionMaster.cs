/*
 * Carries a tile type id with its name, effect and description text, and converts it to and from
 * JSON. ToString emits one JSON object whose keys are the snake_case forms of the four properties.
 * Parse from a string first builds a JsonData tree with JsonMapper, then hands it to the JsonData
 * overload, which LoadJson also uses.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WarTileDescriptionMaster の概要の説明です
	/// </summary>
	public class WarTileDescriptionMaster : IJsonLoadable<WarTileDescriptionMaster>
	{
		public WarTileDescriptionMaster(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WarTileDescriptionMaster(
			int tileType
			, string tileTypeName
			, string tileEffect
			, string tileDescription
		){
			this.TileType = tileType;
			this.TileTypeName = tileTypeName;
			this.TileEffect = tileEffect;
			this.TileDescription = tileDescription;
		}



		public int TileType { get; set; }


		public string TileTypeName { get; set; }


		public string TileEffect { get; set; }


		public string TileDescription { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// Each string property is passed to ToJson as it is, with no null branch here.
			string jsonString = string.Join(",",
				new string[]{
					"\"tile_type\":" + this.TileType.ToJson(),
					"\"tile_type_name\":" + this.TileTypeName.ToJson(),
					"\"tile_effect\":" + this.TileEffect.ToJson(),
					"\"tile_description\":" + this.TileDescription.ToJson()
				}
			);
			
			return "{" + jsonString + "}";
		}


		/// <summary>
		/// Returns a new object; the receiver's properties stay as they were.
		/// </summary>
		public WarTileDescriptionMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarTileDescriptionMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WarTileDescriptionMaster Parse(JsonData jsonData)
		{
			return jsonData.Create<WarTileDescriptionMaster>( (null as WarTileDescriptionMaster) );
		}
		
		public static List<WarTileDescriptionMaster> ParseList(string json)
		{
			// The whole string is read as one list of masters rather than a single object.
			return JsonMapper.ToObject(json).Create<List<WarTileDescriptionMaster>>( (null as List<WarTileDescriptionMaster>) );
		}
			
	}//class WarTileDescriptionMaster : IJsonLoadable<WarTileDescriptionMaster>
	
}//namespace Solleren.TSS.RPC
