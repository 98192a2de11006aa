/*
 * Converts Facility records between object form and LitJson data. Create reads ids, a level, state
 * flags and an optional past facility id from a JSON object, and the list overload repeats that
 * for each array element. ToJson and ToJsonData serialize through the item's ToString.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this Facility item)
        {
            // Yields the text null for a null facility, which is valid JSON on its own.
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this Facility item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<Facility> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static Facility Create(this JsonData jsonData, Facility dummy)
        {
            // Null or non-object input, such as a bare number, returns null, so callers of the
            // list overload must expect null entries.
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new Facility();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("village_id", out data))
					item.VillageId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("panel_id", out data))
					item.PanelId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("facility_id", out data))
					item.FacilityId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("facility_level", out data))
					item.FacilityLevel = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("is_building", out data))
					item.IsBuilding = (bool)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("is_rebuilding", out data))
					item.IsRebuilding = (bool)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("is_destroying", out data))
					item.IsDestroying = (bool)data;
			}
			
			{
				JsonData data;
				// This is the only field set to null when its key is absent. The other keys, for
				// example is_building, keep the constructed value when missing.
				if(jsonData.TryGetValue("past_facility_id", out data))
					item.PastFacilityId = (int?)data;
				else
					item.PastFacilityId = null;
			}
			
            return item;
        }
        
        public static List<Facility> Create(this JsonData jsonData, List<Facility> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<Facility>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((Facility)null));
            return list;
        }
    }
}
