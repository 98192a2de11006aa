/*
 * Carries a header, body text and a reward table for one entry of a detail list, with JSON output
 * and parsing. ToString nests the table's ToJson text under the table key, so the table type's own
 * serialization forms that part. The Parse overloads and ParseList rebuild items through
 * JsonData.Create.
 */
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// WorldEndDetailListItem の概要の説明です
	/// </summary>
	public class WorldEndDetailListItem : IJsonLoadable<WorldEndDetailListItem>
	{
		public WorldEndDetailListItem(){
		}


		/// <summary>
		/// 全部入りコンストラクタ
		/// </summary>
		public WorldEndDetailListItem(
			string header
			, string text
			, WorldEndRewardTable table
		){
			this.Header = header;
			this.Text = text;
			this.Table = table;
		}



		public string Header { get; set; }


		public string Text { get; set; }


		public WorldEndRewardTable Table { get; set; }


		/// <summary>
		/// 出力
		/// </summary>
		public override string ToString()
		{
			// Each null property is written as the literal null instead of going through ToJson;
			// for example, an item with only Header set writes text and table as null.
			string jsonString = string.Join(",",
				new string[]{
					"\"header\":" + ( ( this.Header == null ) ? "null" : this.Header.ToJson() ),
					"\"text\":" + ( ( this.Text == null ) ? "null" : this.Text.ToJson() ),
					"\"table\":" + ( ( this.Table == null ) ? "null" : this.Table.ToJson() )
				}
			);
			
			return "{" + jsonString + "}";
		}


		public WorldEndDetailListItem LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WorldEndDetailListItem Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}

		public static WorldEndDetailListItem Parse(JsonData jsonData)
		{
			// Creates a fresh item from the tree; a typed null, not an instance, is the second
			// argument.
			return jsonData.Create<WorldEndDetailListItem>( (null as WorldEndDetailListItem) );
		}
		
		public static List<WorldEndDetailListItem> ParseList(string json)
		{
			return JsonMapper.ToObject(json).Create<List<WorldEndDetailListItem>>( (null as List<WorldEndDetailListItem>) );
		}
			
	}//class WorldEndDetailListItem : IJsonLoadable<WorldEndDetailListItem>
	
}//namespace Solleren.TSS.RPC
