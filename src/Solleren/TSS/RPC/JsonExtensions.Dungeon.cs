/*
 * Turns parsed JSON into Dungeon objects. The object overload copies each known snake_case key
 * into the matching property, and the array overload runs it once per element. Scalars are cast
 * straight from JsonData, while nested lists go through other Create overloads, each picked by the
 * type of the null second argument. Absent keys leave the property as the new instance holds it,
 * except where an else branch sets null.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// The dummy argument is never read and only steers overload resolution. Input that isn't a
        /// JSON object, null included, gives null rather than an empty Dungeon.
        /// </summary>
        public static Dungeon Create(this JsonData jsonData, Dungeon dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new Dungeon();
            
			{
				// Every key gets its own block so the local data can be declared again for the
				// next key.
				JsonData data;
				if(jsonData.TryGetValue("dungeon_id", out data))
					item.DungeonId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_type", out data))
					item.DungeonType = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_level", out data))
					item.DungeonLevel = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_name", out data))
					item.DungeonName = (string)data;
			}
			
			{
				JsonData data;
				// Fractional numbers arrive as doubles and whole ones as ints, so the branch picks
				// the matching cast: 0.75 is stored as is, while 3 goes through the int cast.
				if(jsonData.TryGetValue("hunt_rate", out data))
					if (data != null && data.IsDouble)
						item.HuntRate = (double)data;
					else
						item.HuntRate = (int)data;
			}
			
			{
				JsonData data;
				// The array is written back to JSON text and reparsed as List<string>. A present
				// null leaves the property untouched, and an absent key sets it to null.
				if(jsonData.TryGetValue("parameter_bonus_effect", out data))
				{
					if (data != null)
						item.ParameterBonusEffect = JsonMapper.ToObject<List<string>>(data.ToJson());
				}
				else
					item.ParameterBonusEffect = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("hunt_detail", out data))
					item.HuntDetail = Create(data, (List<HuntDetail>)null);
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("campaign_image_id", out data))
					item.CampaignImageId = (string)data;
				else
					item.CampaignImageId = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("limited_dungeon_term", out data))
					item.LimitedDungeonTerm = (string)data;
				else
					item.LimitedDungeonTerm = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("hunt_rate_for_adding", out data))
					if (data != null && data.IsDouble)
						item.HuntRateForAdding = (double)data;
					else
						item.HuntRateForAdding = (int?)data;
				else
					item.HuntRateForAdding = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out data))
					item.CardRarityCollaboPointBonusList = Create(data, (List<CardRarityCollaboPointBonus>)null);
				else
					item.CardRarityCollaboPointBonusList = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("skill_info", out data))
				{
					if (data != null)
						item.SkillInfo = JsonMapper.ToObject<List<string>>(data.ToJson());
				}
				else
					item.SkillInfo = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("can_grow_skill", out data))
					item.CanGrowSkill = (bool?)data;
				else
					item.CanGrowSkill = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("has_reward_list", out data))
					item.HasRewardList = (bool)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("can_reduce_time", out data))
					item.CanReduceTime = (bool)data;
			}
			
            return item;
        }
        
        public static List<Dungeon> Create(this JsonData jsonData, List<Dungeon> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<Dungeon>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((Dungeon)null));
            return list;
        }
    }
}
