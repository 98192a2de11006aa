/*
 * Converts DungeonFloor between object form and LitJson data. Create reads scalar keys with direct
 * casts, nested positions through the Position overload and area outlines through the
 * DungeonAreaOutline array overload. A floor is therefore assembled from the same readers used for
 * those types. The list overload applies the object reader to each array element in order.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this DungeonFloor item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this DungeonFloor item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<DungeonFloor> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static DungeonFloor Create(this JsonData jsonData, DungeonFloor dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonFloor();
            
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
				if(jsonData.TryGetValue("size_x", out data))
					item.SizeX = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("size_y", out data))
					item.SizeY = (int)data;
			}
			
			{
				JsonData data;
				// LastPosition and GoalArea are cleared when their keys are missing, while
				// StartArea is only assigned when its key is present.
				if(jsonData.TryGetValue("last_position", out data))
					item.LastPosition = Create(data, (Position)null);
				else
					item.LastPosition = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("start_area", out data))
					item.StartArea = Create(data, (Position)null);
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("goal_area", out data))
					item.GoalArea = Create(data, (Position)null);
				else
					item.GoalArea = null;
			}
			
			{
				JsonData data;
				// A non-array value here yields null, and each outline that isn't an object
				// becomes a null element, as the DungeonAreaOutline list overload does.
				if(jsonData.TryGetValue("area_outlines", out data))
					item.AreaOutlines = Create(data, (List<DungeonAreaOutline>)null);
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("hunt_time", out data))
					item.HuntTime = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("skill_affected_hunt_time", out data))
					item.SkillAffectedHuntTime = (int)data;
			}
			
			{
				JsonData data;
				// Reparsed as List<int?> rather than List<int>, so the element type admits null. A
				// present JSON null leaves the property as constructed, and an absent key sets it
				// to null.
				if(jsonData.TryGetValue("area_count_list_necessary_to_reward", out data))
				{
					if (data != null)
						item.AreaCountListNecessaryToReward = JsonMapper.ToObject<List<int?>>(data.ToJson());
				}
				else
					item.AreaCountListNecessaryToReward = null;
			}
			
            return item;
        }
        
        public static List<DungeonFloor> Create(this JsonData jsonData, List<DungeonFloor> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonFloor>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonFloor)null));
            return list;
        }
    }
}
