/*
 * Reads and writes DungeonFloorOutline, which carries a floor's number and name, area and reward
 * counts, and an unlock flag. ToJson and ToJsonData rely on ToString producing JSON text. The two
 * Create overloads turn a JSON object or array back into typed values.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this DungeonFloorOutline item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this DungeonFloorOutline item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<DungeonFloorOutline> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        /// <summary>
        /// No key here has an else branch, so a missing count such as got_floor_reward_count keeps
        /// whatever value a new DungeonFloorOutline starts with. The int and bool casts run only
        /// when the key exists.
        /// </summary>
        public static DungeonFloorOutline Create(this JsonData jsonData, DungeonFloorOutline dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonFloorOutline();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("floor_number", out data))
					item.FloorNumber = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("name", out data))
					item.Name = (string)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("area_count", out data))
					item.AreaCount = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("unlocked_area_count", out data))
					item.UnlockedAreaCount = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("floor_reward_count", out data))
					item.FloorRewardCount = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("got_floor_reward_count", out data))
					item.GotFloorRewardCount = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("has_unlocked", out data))
					item.HasUnlocked = (bool)data;
			}
			
            return item;
        }
        
        public static List<DungeonFloorOutline> Create(this JsonData jsonData, List<DungeonFloorOutline> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonFloorOutline>();
            // jsonData.Count is read on each pass. The output keeps the input order, so index 0 in
            // the array is index 0 in the list.
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonFloorOutline)null));
            return list;
        }
    }
}
