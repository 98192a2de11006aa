/*
 * Holds the result of one dungeon area run: report ids, dungeon type and names, success type, area
 * and floor reward lists, a skill-growth message, per-character growth entries and a next-area
 * message. Text is parsed by JsonMapper.ToObject and handed to JsonExtensions.Create, which builds
 * one report or a list. ToString writes the report back as a single JSON object. Each list is
 * written element by element through JsonExtensions.ToJson and joined inside brackets.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AreaDungeonReport : IJsonLoadable<AreaDungeonReport>
    {
        public AreaDungeonReport()
        {
        }

        public AreaDungeonReport(int dungeonReportId, int dungeonReportDetailId, int dungeonType, string dungeonName, string limitedDungeonTerm, string areaName, int successType, List<RewardItem> areaRewards, List<RewardItem> floorRewards, string skillGrowthMessage, List<DungeonCharacterGrowInfo> characterGrow, string nextAreaMessage)
        {
            DungeonReportId = dungeonReportId;
            DungeonReportDetailId = dungeonReportDetailId;
            DungeonType = dungeonType;
            DungeonName = dungeonName;
            LimitedDungeonTerm = limitedDungeonTerm;
            AreaName = areaName;
            SuccessType = successType;
            AreaRewards = areaRewards;
            FloorRewards = floorRewards;
            SkillGrowthMessage = skillGrowthMessage;
            CharacterGrow = characterGrow;
            NextAreaMessage = nextAreaMessage;
        }

        public int DungeonReportId { get; set; }

        public int DungeonReportDetailId { get; set; }

        public int DungeonType { get; set; }

        public string DungeonName { get; set; }

        public string LimitedDungeonTerm { get; set; }

        public string AreaName { get; set; }

        public int SuccessType { get; set; }

        public List<RewardItem> AreaRewards { get; set; }

        public List<RewardItem> FloorRewards { get; set; }

        public string SkillGrowthMessage { get; set; }

        /// <summary>
        /// Unlike the two reward lists, this list must be non-null whenever ToString is called. Its
        /// Select has no null guard, and Enumerable.Select throws on a null source.
        /// </summary>
        public List<DungeonCharacterGrowInfo> CharacterGrow { get; set; }

        public string NextAreaMessage { get; set; }

        public override string ToString()
        {
            // Optional values get a null check first: LimitedDungeonTerm, both reward lists,
            // SkillGrowthMessage and NextAreaMessage become JSON null when unset, while
            // DungeonName and AreaName go straight to ToJson. For two area rewards the field reads
            // "area_rewards":[a,b], where a and b are each reward's ToJson text. An empty list
            // yields "area_rewards":[].
            string[] fields = new string[]
            {
                "\"dungeon_report_id\":" + JsonExtensions.ToJson(DungeonReportId),
                "\"dungeon_report_detail_id\":" + JsonExtensions.ToJson(DungeonReportDetailId),
                "\"dungeon_type\":" + JsonExtensions.ToJson(DungeonType),
                "\"dungeon_name\":" + JsonExtensions.ToJson(DungeonName),
                "\"limited_dungeon_term\":" + (LimitedDungeonTerm == null ? "null" : JsonExtensions.ToJson(LimitedDungeonTerm)),
                "\"area_name\":" + JsonExtensions.ToJson(AreaName),
                "\"success_type\":" + JsonExtensions.ToJson(SuccessType),
                "\"area_rewards\":" + (AreaRewards == null ? "null" : "[" + string.Join(",", AreaRewards.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"floor_rewards\":" + (FloorRewards == null ? "null" : "[" + string.Join(",", FloorRewards.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"skill_growth_message\":" + (SkillGrowthMessage == null ? "null" : JsonExtensions.ToJson(SkillGrowthMessage)),
                "\"character_grow\":[" + string.Join(",", CharacterGrow.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
                "\"next_area_message\":" + (NextAreaMessage == null ? "null" : JsonExtensions.ToJson(NextAreaMessage))
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Builds a new report through Parse and returns it; this instance stays as it was.
        /// </summary>
        public AreaDungeonReport LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AreaDungeonReport Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AreaDungeonReport Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AreaDungeonReport)null);
        }

        public static List<AreaDungeonReport> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AreaDungeonReport>)null);
        }
    }
}
