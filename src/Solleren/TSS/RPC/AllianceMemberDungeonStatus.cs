/*
 * Carries one alliance member's dungeon state to and from JSON: user and dungeon ids, an optional
 * level and unlocked-area count, a search end date as text, and a reduce-time count. Incoming text
 * is parsed by JsonMapper.ToObject into JsonData and handed to JsonExtensions.Create. Outgoing
 * JSON is assembled by ToString from a fixed list of snake_case fields.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AllianceMemberDungeonStatus : IJsonLoadable<AllianceMemberDungeonStatus>
    {
        public AllianceMemberDungeonStatus()
        {
        }

        public AllianceMemberDungeonStatus(int userId, int dungeonId, int? dungeonLevel, int? totalUnlockedAreaCount, string searchEndDate, int reduceTimeCount)
        {
            UserId = userId;
            DungeonId = dungeonId;
            DungeonLevel = dungeonLevel;
            TotalUnlockedAreaCount = totalUnlockedAreaCount;
            SearchEndDate = searchEndDate;
            ReduceTimeCount = reduceTimeCount;
        }

        public int UserId { get; set; }

        public int DungeonId { get; set; }

        public int? DungeonLevel { get; set; }

        public int? TotalUnlockedAreaCount { get; set; }

        /// <summary>
        /// Kept as the raw date string; nothing here parses it into a date type.
        /// </summary>
        public string SearchEndDate { get; set; }

        public int ReduceTimeCount { get; set; }

        public override string ToString()
        {
            // The two nullable ints are checked with HasValue first. With DungeonLevel unset and
            // TotalUnlockedAreaCount 4, the output holds "dungeon_level":null and passes 4 to
            // ToJson for the area count. SearchEndDate has no such check and goes to ToJson as it
            // is.
            string[] fields = new string[]
            {
                "\"user_id\":" + JsonExtensions.ToJson(UserId),
                "\"dungeon_id\":" + JsonExtensions.ToJson(DungeonId),
                "\"dungeon_level\":" + (!DungeonLevel.HasValue ? "null" : JsonExtensions.ToJson(DungeonLevel)),
                "\"total_unlocked_area_count\":" + (!TotalUnlockedAreaCount.HasValue ? "null" : JsonExtensions.ToJson(TotalUnlockedAreaCount)),
                "\"search_end_date\":" + JsonExtensions.ToJson(SearchEndDate),
                "\"reduce_time_count\":" + JsonExtensions.ToJson(ReduceTimeCount)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns a fresh object from Parse and leaves the receiver unchanged.
        /// </summary>
        public AllianceMemberDungeonStatus LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AllianceMemberDungeonStatus Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AllianceMemberDungeonStatus Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AllianceMemberDungeonStatus)null);
        }

        public static List<AllianceMemberDungeonStatus> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AllianceMemberDungeonStatus>)null);
        }
    }
}
