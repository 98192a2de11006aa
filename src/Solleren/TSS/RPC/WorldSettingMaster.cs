/*
 * Groups a world id, the world's end detail list and a taking-over card count, and converts them
 * to and from JSON. ToString writes world_id, then the detail list as an array of each item's
 * ToJson text, then taking_over_card_num. The nested items and their reward tables supply their
 * own serialization.
 */
using System.Linq;
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WorldSettingMaster の概要の説明です
	/// </summary>
	public class WorldSettingMaster : IJsonLoadable<WorldSettingMaster>
	{
		public WorldSettingMaster(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WorldSettingMaster(
			int worldId
			, List<WorldEndDetailListItem> worldEndDetailList
			, int takingOverCardNum
		){
			this.WorldId = worldId;
			this.WorldEndDetailList = worldEndDetailList;
			this.TakingOverCardNum = takingOverCardNum;
		}



		public int WorldId { get; set; }


		public List<WorldEndDetailListItem> WorldEndDetailList { get; set; }


		public int TakingOverCardNum { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// List order is kept in the array; an empty list writes world_end_detail_list as [].
			string jsonString = string.Join(",",
				new string[]{
					"\"world_id\":" + this.WorldId.ToJson(),
					 "\"world_end_detail_list\":[" + string.Join(",", this.WorldEndDetailList.Select(i => i.ToJson()).ToArray()) + "]",
					"\"taking_over_card_num\":" + this.TakingOverCardNum.ToJson()
				}
			);
			
			return "{" + jsonString + "}";
		}


		/// <summary>
		/// The parse result is returned; this instance is not filled.
		/// </summary>
		public WorldSettingMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WorldSettingMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WorldSettingMaster Parse(JsonData jsonData)
		{
			return jsonData.Create<WorldSettingMaster>( (null as WorldSettingMaster) );
		}
		
		public static List<WorldSettingMaster> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WorldSettingMaster>>( (null as List<WorldSettingMaster>) );
		}
			
	}//class WorldSettingMaster : IJsonLoadable<WorldSettingMaster>
	
}//namespace Solleren.TSS.RPC
