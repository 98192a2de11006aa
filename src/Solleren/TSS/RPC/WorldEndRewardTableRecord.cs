/*
 * Wraps one row of reward table cells as a list of strings and handles its JSON form. ToString
 * emits a single parameters key whose array holds each string's ToJson text in list order. The
 * static Parse overloads turn a string or a JsonData tree into a record, and ParseList does the
 * same for a list.
 */
using System.Linq;
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WorldEndRewardTableRecord の概要の説明です
	/// </summary>
	public class WorldEndRewardTableRecord : IJsonLoadable<WorldEndRewardTableRecord>
	{
		public WorldEndRewardTableRecord(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WorldEndRewardTableRecord(
			List<string> parameters
		){
			this.Parameters = parameters;
		}



		public List<string> Parameters { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// For example, Parameters holding "A" and "B" yield "parameters":[ then the two ToJson
			// texts separated by a comma, then ].
			string jsonString = string.Join(",",
				new string[]{
					 "\"parameters\":[" + string.Join(",", this.Parameters.Select(i => i.ToJson()).ToArray()) + "]"
				}
			);
			
			return "{" + jsonString + "}";
		}


		public WorldEndRewardTableRecord LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WorldEndRewardTableRecord Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WorldEndRewardTableRecord Parse(JsonData jsonData)
		{
			return jsonData.Create<WorldEndRewardTableRecord>( (null as WorldEndRewardTableRecord) );
		}
		
		public static List<WorldEndRewardTableRecord> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WorldEndRewardTableRecord>>( (null as List<WorldEndRewardTableRecord>) );
		}
			
	}//class WorldEndRewardTableRecord : IJsonLoadable<WorldEndRewardTableRecord>
	
}//namespace Solleren.TSS.RPC
