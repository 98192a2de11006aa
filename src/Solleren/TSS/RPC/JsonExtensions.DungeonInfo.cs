/*
 * Converts DungeonInfo to and from LitJson data. Writing uses the item's ToString text, reading
 * copies each known key from a JSON object, and arrays are mapped element by element.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this DungeonInfo item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this DungeonInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        /// <summary>
        /// Passes a per-element converter to the general ToJsonData helper; the converter turns
        /// each DungeonInfo into its parsed JsonData.
        /// </summary>
        public static JsonData ToJsonData(
            this IEnumerable<DungeonInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static DungeonInfo Create(this JsonData jsonData, DungeonInfo dummy)
        {
            // Returns null for a null or non-object input, for example a JSON string or number.
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonInfo();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_id", out data))
					item.DungeonId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_name", out data))
					item.DungeonName = (string)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("is_area_dungeon", out data))
					item.IsAreaDungeon = (bool)data;
			}
			
			{
				JsonData data;
				// Unlike is_area_dungeon, this key is cleared to null when absent, so a
				// DungeonInfo without a term never keeps a value from construction.
				if(jsonData.TryGetValue("limited_dungeon_term", out data))
					item.LimitedDungeonTerm = (string)data;
				else
					item.LimitedDungeonTerm = null;
			}
			
            return item;
        }
        
        public static List<DungeonInfo> Create(this JsonData jsonData, List<DungeonInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonInfo)null));
            return list;
        }
    }
}
