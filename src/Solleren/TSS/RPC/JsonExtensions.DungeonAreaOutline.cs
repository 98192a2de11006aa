/*
 * Serializes DungeonAreaOutline through its ToString text and reads it back from JsonData, either
 * as one object or as an array of them. Create fills properties from snake_case keys, with one
 * guarded lookup per key.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// A null item becomes the JSON literal null instead of throwing. Otherwise the result is
        /// whatever ToString returns.
        /// </summary>
        public static string ToJson(this DungeonAreaOutline item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this DungeonAreaOutline item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<DungeonAreaOutline> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        public static DungeonAreaOutline Create(this JsonData jsonData, DungeonAreaOutline dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonAreaOutline();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("outline_id", out data))
					item.OutlineId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("reward_name", out data))
					item.RewardName = (string)data;
			}
			
			{
				JsonData data;
				// An absent key is explicitly stored as null, so RewardCardId is null whenever the
				// key is missing. When the key is present, the nullable cast is used instead of
				// the plain int cast the other ids get.
				if(jsonData.TryGetValue("reward_card_id", out data))
					item.RewardCardId = (int?)data;
				else
					item.RewardCardId = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("tile_image_id", out data))
					item.TileImageId = (int)data;
			}
			
            return item;
        }
        
        public static List<DungeonAreaOutline> Create(this JsonData jsonData, List<DungeonAreaOutline> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonAreaOutline>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonAreaOutline)null));
            return list;
        }
    }
}
