/*
 * Carries a world id, name and description and converts them to and from JSON. ToString writes
 * world_id, world_name and description in that order. The Parse overloads and ParseList build one
 * object or a list from JSON text or a JsonData tree.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WorldSimpleInfo の概要の説明です
	/// </summary>
	public class WorldSimpleInfo : IJsonLoadable<WorldSimpleInfo>
	{
		public WorldSimpleInfo(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WorldSimpleInfo(
			int worldId
			, string worldName
			, string description
		){
			this.WorldId = worldId;
			this.WorldName = worldName;
			this.Description = description;
		}



		public int WorldId { get; set; }


		public string WorldName { get; set; }


		public string Description { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// Both strings go to ToJson as they are; no null branch is taken here.
			string jsonString = string.Join(",",
				new string[]{
					"\"world_id\":" + this.WorldId.ToJson(),
					"\"world_name\":" + this.WorldName.ToJson(),
					"\"description\":" + this.Description.ToJson()
				}
			);
			
			return "{" + jsonString + "}";
		}


		/// <summary>
		/// Returns a new object; this one is unchanged.
		/// </summary>
		public WorldSimpleInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WorldSimpleInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WorldSimpleInfo Parse(JsonData jsonData)
		{
			return jsonData.Create<WorldSimpleInfo>( (null as WorldSimpleInfo) );
		}
		
		public static List<WorldSimpleInfo> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WorldSimpleInfo>>( (null as List<WorldSimpleInfo>) );
		}
			
	}//class WorldSimpleInfo : IJsonLoadable<WorldSimpleInfo>
	
}//namespace Solleren.TSS.RPC
