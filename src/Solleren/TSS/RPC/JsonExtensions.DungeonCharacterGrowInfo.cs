/*
 * Maps DungeonCharacterGrowInfo to and from LitJson data, pairing before and after values for
 * stats and skill experience. Output goes through the item's ToString. Input is read key by key in
 * Create, and the array overload hands each element to it and returns null for anything that isn't
 * an array.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this DungeonCharacterGrowInfo item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this DungeonCharacterGrowInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<DungeonCharacterGrowInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static DungeonCharacterGrowInfo Create(this JsonData jsonData, DungeonCharacterGrowInfo dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonCharacterGrowInfo();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("card_id", out data))
					item.CardId = (int)data;
			}
			
			{
				JsonData data;
				// The status array is serialized back to text and reparsed as List<double>, so
				// [10, 12.5] becomes 10.0 and 12.5. Unlike the skill exp keys, a missing or null
				// entry leaves BeforeStatus as constructed.
				if(jsonData.TryGetValue("before_status", out data))
				{
					if (data != null)
						item.BeforeStatus = JsonMapper.ToObject<List<double>>(data.ToJson());
				}
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("after_status", out data))
				{
					if (data != null)
						item.AfterStatus = JsonMapper.ToObject<List<double>>(data.ToJson());
				}
			}
			
			{
				JsonData data;
				// An absent key is stored as null rather than left alone, so the nullable property
				// shows that no skill experience came in.
				if(jsonData.TryGetValue("before_skill_exp", out data))
					item.BeforeSkillExp = (int?)data;
				else
					item.BeforeSkillExp = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("after_skill_exp", out data))
					item.AfterSkillExp = (int?)data;
				else
					item.AfterSkillExp = null;
			}
			
            return item;
        }
        
        public static List<DungeonCharacterGrowInfo> Create(this JsonData jsonData, List<DungeonCharacterGrowInfo> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonCharacterGrowInfo>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonCharacterGrowInfo)null));
            return list;
        }
    }
}
