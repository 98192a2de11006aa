/*
 * Serializes a DungeonReport and rebuilds it from JsonData. The object Create reads the report's
 * messages, ids and flags with direct casts. It builds the reward lists and the character growth
 * entries through the list overloads for RewardItem and DungeonCharacterGrowInfo. The array
 * overload applies the object reader to each element in order.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        public static string ToJson(this DungeonReport item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        
        public static JsonData ToJsonData(this DungeonReport item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        
        public static JsonData ToJsonData(
            this IEnumerable<DungeonReport> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        
        /// <summary>
        /// Past the type check nothing validates the input: every key is optional, and whatever
        /// JSON value a key holds is handed straight to its cast.
        /// </summary>
        public static DungeonReport Create(this JsonData jsonData, DungeonReport dummy)
        {
            if (jsonData == null || !jsonData.IsObject)
                return null;
            var item = new DungeonReport();
            
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_report_id", out data))
					item.DungeonReportId = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_type", out data))
					item.DungeonType = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("dungeon_name", out data))
					item.DungeonName = (string)data;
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
				// Unlike the hunt rates read for Dungeon, a JSON null here leaves the property
				// untouched instead of reaching the int cast. For example, 0.4 takes the double
				// branch and 2 takes the int branch.
				if(jsonData.TryGetValue("hunt_rate_before", out data))
					if (data != null && data.IsDouble)
						item.HuntRateBefore = (double)data;
					else if (data != null)
						item.HuntRateBefore = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("hunt_rate_after", out data))
					if (data != null && data.IsDouble)
						item.HuntRateAfter = (double)data;
					else if (data != null)
						item.HuntRateAfter = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("title_message", out data))
					item.TitleMessage = (string)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("reward_message", out data))
					item.RewardMessage = (string)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("success_type", out data))
					item.SuccessType = (int)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("is_reward_full", out data))
					item.IsRewardFull = (bool)data;
			}
			
			{
				JsonData data;
				// A missing reward key sets Reward to null, but a missing character_grow key
				// leaves CharacterGrow as constructed, so the two lists differ in what an absent
				// key produces.
				if(jsonData.TryGetValue("reward", out data))
					item.Reward = Create(data, (List<RewardItem>)null);
				else
					item.Reward = null;
			}
			
			{
				JsonData data;
				// Goes through the DungeonCharacterGrowInfo list overload, which returns null for
				// a non-array and a null entry for each non-object element.
				if(jsonData.TryGetValue("character_grow", out data))
					item.CharacterGrow = Create(data, (List<DungeonCharacterGrowInfo>)null);
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("skill_growth_message", out data))
					item.SkillGrowthMessage = (string)data;
				else
					item.SkillGrowthMessage = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("is_goal", out data))
					item.IsGoal = (bool)data;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("next_dungeon_message", out data))
					item.NextDungeonMessage = (string)data;
				else
					item.NextDungeonMessage = null;
			}
			
			{
				JsonData data;
				if(jsonData.TryGetValue("goal_reward", out data))
					item.GoalReward = Create(data, (List<RewardItem>)null);
				else
					item.GoalReward = null;
			}
			
			{
				JsonData data;
				// The dungeon types are reparsed as List<int?> from the array's JSON text. A
				// present null keeps the constructed value, and an absent key stores null.
				if(jsonData.TryGetValue("next_dungeon_type", out data))
				{
					if (data != null)
						item.NextDungeonType = JsonMapper.ToObject<List<int?>>(data.ToJson());
				}
				else
					item.NextDungeonType = null;
			}
			
            return item;
        }
        
        public static List<DungeonReport> Create(this JsonData jsonData, List<DungeonReport> dummy)
        {
            if (jsonData == null || !jsonData.IsArray)
                return null;
            var list = new List<DungeonReport>();
            for (var i = 0; i < jsonData.Count; ++i)
                list.Add(jsonData[i].Create((DungeonReport)null));
            return list;
        }
    }
}
