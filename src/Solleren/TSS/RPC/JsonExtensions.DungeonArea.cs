/*
 * Converts DungeonArea to and from LitJson data. ToJson and ToJsonData use the item's ToString as
 * JSON text, and the Create overloads build one area from an object or a list of areas from an
 * array.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this DungeonArea item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        /// <summary>
        /// Parses the ToString output, so it depends on that output being valid JSON. Unlike ToJson
        /// there is no null check here, so item must not be null.
        /// </summary>
        public static JsonData ToJsonData(this DungeonArea item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<DungeonArea> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static DungeonArea Create(this JsonData jsonData, DungeonArea dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonArea();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("area_id", out data))
					item.AreaId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("position", out data))
					item.Position = Create(data, (Position)null);
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("outline_id", out data))
					item.OutlineId = (int)data;
			}
			
			{
				JsonData data;
				// Passing DungeonAreaLockState.Locked only selects the enum-typed Create overload.
				if(jsonData.TryGetValue("lock_status", out data))
					item.LockStatus = Create(data, DungeonAreaLockState.Locked);
			}
			
            return item;
        }
        
        public static List<DungeonArea> Create(this JsonData jsonData, List<DungeonArea> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonArea>();
            // Each element goes through the object overload in order, so a non-object element such
            // as 5 becomes a null entry rather than being skipped.
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonArea)null));
            return list;
        }
    }
}
