/*
 * Holds a titled list of reward records and converts it to and from JSON. ToString writes Title,
 * or null when it is unset, plus an array built from each record's ToJson text joined by commas.
 * The Parse methods and ParseList rebuild tables through JsonData.Create.
 */
using System.Linq;
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WorldEndRewardTable の概要の説明です
	/// </summary>
	public class WorldEndRewardTable : IJsonLoadable<WorldEndRewardTable>
	{
		public WorldEndRewardTable(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WorldEndRewardTable(
			string title
			, List<WorldEndRewardTableRecord> records
		){
			this.Title = title;
			this.Records = records;
		}



		public string Title { get; set; }


		public List<WorldEndRewardTableRecord> Records { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// For example, two records give "records":[a,b], where a and b are the records' ToJson
			// texts; an empty list gives "records":[].
			string jsonString = string.Join(",",
				new string[]{
					"\"title\":" + ( ( this.Title == null ) ? "null" : this.Title.ToJson() ),
					 "\"records\":[" + string.Join(",", this.Records.Select(i => i.ToJson()).ToArray()) + "]"
				}
			);
			
			return "{" + jsonString + "}";
		}


		/// <summary>
		/// Returns a new table rather than filling this one.
		/// </summary>
		public WorldEndRewardTable LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WorldEndRewardTable Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WorldEndRewardTable Parse(JsonData jsonData)
		{
			return jsonData.Create<WorldEndRewardTable>( (null as WorldEndRewardTable) );
		}
		
		public static List<WorldEndRewardTable> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WorldEndRewardTable>>( (null as List<WorldEndRewardTable>) );
		}
			
	}//class WorldEndRewardTable : IJsonLoadable<WorldEndRewardTable>
	
}//namespace Solleren.TSS.RPC
