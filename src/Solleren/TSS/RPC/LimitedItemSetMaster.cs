/*
 * Describes a set of limited items with its id, name, RequiredCp, optional tips and optional sale
 * term in minutes. It converts to and from JSON the same way as the LimitedItem records it
 * contains, and ToString nests each item's own JSON.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class LimitedItemSetMaster : IJsonLoadable<LimitedItemSetMaster>
	{
		public LimitedItemSetMaster() {}
	
		public LimitedItemSetMaster(int limitedItemSetId, string name, List<LimitedItem> limitedItemList, int requiredCp, TipsMaster tipsMaster, int? saleTermMinutes)
		{
			LimitedItemSetId = limitedItemSetId;
			Name = name;
			LimitedItemList = limitedItemList;
			RequiredCp = requiredCp;
			TipsMaster = tipsMaster;
			SaleTermMinutes = saleTermMinutes;
		}
	
		public int LimitedItemSetId { get; set; }
		public string Name { get; set; }
		public List<LimitedItem> LimitedItemList { get; set; }
		public int RequiredCp { get; set; }
		public TipsMaster TipsMaster { get; set; }
		/// <summary>
		/// Null means the set has no sale term, and ToString then writes null for it.
		/// </summary>
		public int? SaleTermMinutes { get; set; }
		
		public override string ToString()
		{
			// Each LimitedItem is converted by JsonExtensions.ToJson. limited_item_list has no
			// null branch, so LimitedItemList must be non-null, and an empty list gives [].
			// TipsMaster and SaleTermMinutes print null when unset, for example
			// "sale_term_minutes":null.
			var props = new string[] {
				"\"limited_item_set_id\":" + JsonExtensions.ToJson(LimitedItemSetId),
				"\"name\":" + JsonExtensions.ToJson(Name),
				"\"limited_item_list\":[" + string.Join(",", LimitedItemList.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"required_cp\":" + JsonExtensions.ToJson(RequiredCp),
				"\"tips_master\":" + (TipsMaster == null ? "null" : JsonExtensions.ToJson(TipsMaster)),
				"\"sale_term_minutes\":" + (SaleTermMinutes == null ? "null" : JsonExtensions.ToJson(SaleTermMinutes)),
			};
			return "{" + string.Join(",", props) + "}";
		}
	
		public LimitedItemSetMaster LoadJson(JsonData json)
		{
			// Returns a new parsed instance rather than filling this one.
			return Parse(json);
		}
	
		public static LimitedItemSetMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
	
		public static LimitedItemSetMaster Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (LimitedItemSetMaster)null);
		}
	
		public static List<LimitedItemSetMaster> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<LimitedItemSetMaster>)null);
		}
	}
}
