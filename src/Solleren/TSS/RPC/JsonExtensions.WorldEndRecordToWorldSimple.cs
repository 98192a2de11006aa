// warning CS0219: 変数 'fll' は代入されていますが、その値が使用されることがありません
#pragma warning disable 219
// warning CS1591: 公開されている型またはメンバー 'XXXX' のコメントがXMLになし
#pragma warning disable 1591
// warning CS3001: 識別子としてはCLS規則に準拠していません
#pragma warning disable 3001

using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		/// <summary>
		/// Turns each reward table into a tree with the single-item converter, then hands the
		/// sequence to the generic ToJsonData overload that takes a selector.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<WorldEndRewardTable> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Returns null for a null or non-object node. Missing keys are handled field by field
		/// below.
		/// </summary>
		public static WorldEndRewardTable Create(this JsonData jsonData, WorldEndRewardTable dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var result = new WorldEndRewardTable();
			JsonData dataTitle;
			// When the "title" key is absent, Title is set to null explicitly. When "records" is
			// absent, Records keeps whatever value the new instance starts with.
			if (jsonData.TryGetValue("title", out dataTitle))
			{
				result.Title = (string)dataTitle;
			}
			else result.Title = null;
			JsonData dataRecords;
			if (jsonData.TryGetValue("records", out dataRecords))
			{
				// Delegates to the list overload, which returns null when the value is not an
				// array.
				result.Records = dataRecords.Create((List<WorldEndRewardTableRecord>)null);
			}
			return result;
		}
		
		/// <summary>
		/// Returns null unless the node is an array. Each element is converted in order, so an
		/// element that is not an object becomes a null entry; for example [{"title":"a"},5] yields
		/// two items, the second null.
		/// </summary>
		public static List<WorldEndRewardTable> Create(this JsonData jsonData, List<WorldEndRewardTable> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var list = new List<WorldEndRewardTable>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((WorldEndRewardTable)null));
			}
			return list;
		}
		/// <summary>
		/// A null record gives the text null. Otherwise the record's own ToString supplies the
		/// JSON.
		/// </summary>
		public static string ToJson(this WorldEndRewardTableRecord item)
		{
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// Converts through text: the JSON written by ToString is reparsed into a tree, so the tree
		/// holds exactly what ToString emits.
		/// </summary>
		public static JsonData ToJsonData(this WorldEndRewardTableRecord item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WorldEndRewardTableRecord> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Builds a record from an object node only. A non-object node gives null.
		/// </summary>
		public static WorldEndRewardTableRecord Create(this JsonData jsonData, WorldEndRewardTableRecord dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var result = new WorldEndRewardTableRecord();
			JsonData dataParameters;
			// The null test skips a present key whose value came back as null, leaving Parameters
			// unset.
			if (jsonData.TryGetValue("parameters", out dataParameters) && dataParameters != null)
			{
				// The subtree is written back to text and mapped into a List<string>, so the
				// array's elements are read as strings.
				result.Parameters = JsonMapper.ToObject<List<string>>(dataParameters.ToJson());
			}
			return result;
		}
		
		/// <summary>
		/// Same array rule as the table list: a non-array input gives null, and the output has one
		/// entry per element.
		/// </summary>
		public static List<WorldEndRewardTableRecord> Create(this JsonData jsonData, List<WorldEndRewardTableRecord> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var list = new List<WorldEndRewardTableRecord>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((WorldEndRewardTableRecord)null));
			}
			return list;
		}
		/// <summary>
		/// Null maps to the text null, so a missing setting can be written inside a larger JSON
		/// object.
		/// </summary>
		public static string ToJson(this WorldSettingMaster item)
		{
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// The tree is built by parsing ToString's output, so any change to ToString also changes
		/// this result.
		/// </summary>
		public static JsonData ToJsonData(this WorldSettingMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WorldSettingMaster> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Each key is read only if present. An absent world_id or taking_over_card_num leaves the
		/// int at its default of 0.
		/// </summary>
		public static WorldSettingMaster Create(this JsonData jsonData, WorldSettingMaster dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var result = new WorldSettingMaster();
			JsonData dataWorldId;
			if (jsonData.TryGetValue("world_id", out dataWorldId))
			{
				result.WorldId = (int)dataWorldId;
			}
			JsonData dataWorldEndDetailList;
			if (jsonData.TryGetValue("world_end_detail_list", out dataWorldEndDetailList))
			{
				// The detail list comes from the list overload for its item type, which gives null
				// when the value is not an array.
				result.WorldEndDetailList = dataWorldEndDetailList.Create((List<WorldEndDetailListItem>)null);
			}
			JsonData dataTakingOverCardNum;
			if (jsonData.TryGetValue("taking_over_card_num", out dataTakingOverCardNum))
			{
				result.TakingOverCardNum = (int)dataTakingOverCardNum;
			}
			return result;
		}
		
		public static List<WorldSettingMaster> Create(this JsonData jsonData, List<WorldSettingMaster> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var list = new List<WorldSettingMaster>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((WorldSettingMaster)null));
			}
			return list;
		}
		public static string ToJson(this WorldSimpleInfo item)
		{
			return item == null ? "null" : item.ToString();
		}
		/// <summary>
		/// Reparses ToString's text, so this tree and ToJson always agree.
		/// </summary>
		public static JsonData ToJsonData(this WorldSimpleInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}
		
		public static JsonData ToJsonData(this IEnumerable<WorldSimpleInfo> list)
		{
			return list.ToJsonData(x => x.ToJsonData());
		}
		
		/// <summary>
		/// Any of the three keys may be absent. Missing ones stay at 0 or null, and a non-object
		/// node returns null.
		/// </summary>
		public static WorldSimpleInfo Create(this JsonData jsonData, WorldSimpleInfo dummy)
		{
			if (jsonData == null || !jsonData.IsObject) return null;
			var result = new WorldSimpleInfo();
			JsonData dataWorldId;
			if (jsonData.TryGetValue("world_id", out dataWorldId))
			{
				result.WorldId = (int)dataWorldId;
			}
			JsonData dataWorldName;
			if (jsonData.TryGetValue("world_name", out dataWorldName))
			{
				result.WorldName = (string)dataWorldName;
			}
			JsonData dataDescription;
			if (jsonData.TryGetValue("description", out dataDescription))
			{
				result.Description = (string)dataDescription;
			}
			return result;
		}
		
		/// <summary>
		/// Maps array elements one-to-one, keeping their order. A non-array input returns null, not
		/// an empty list.
		/// </summary>
		public static List<WorldSimpleInfo> Create(this JsonData jsonData, List<WorldSimpleInfo> dummy)
		{
			if (jsonData == null || !jsonData.IsArray) return null;
			var list = new List<WorldSimpleInfo>();
			for (var i = 0; i < jsonData.Count; i++)
			{
				list.Add(jsonData[i].Create((WorldSimpleInfo)null));
			}
			return list;
		}
		
		/// <summary>
		/// Turns .NET boolean text into JSON literals. True.ToString() gives "True", which becomes
		/// "true"; any other text, such as "12", passes through unchanged.
		/// </summary>
		private static string ftl<T>(T x)
		{
			var str = x.ToString();
			if (str == "True") return "true";
			if (str == "False") return "false";
			return str;
		}
		
		/// <summary>
		/// Forwards to the ToJson overload chosen for T[], which decides the array format.
		/// </summary>
		private static string ftm<T>(T[] x)
		{
			return ToJson(x);
		}
		
		/// <summary>
		/// Forwards jagged arrays to the matching ToJson overload in the same way.
		/// </summary>
		private static string ftn<T>(T[][] x)
		{
			return ToJson(x);
		}
	}
}
