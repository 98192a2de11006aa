/*
 * Bundles a dungeon sync snapshot: server time text, queued dungeons, routed area ids, a search
 * end date and an unread-report flag. JSON text is parsed with JsonMapper.ToObject and turned into
 * objects by JsonExtensions.Create. ToString rebuilds one JSON object with snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class AreaDungeonSynchronizeInfo : IJsonLoadable<AreaDungeonSynchronizeInfo>
    {
        public AreaDungeonSynchronizeInfo()
        {
        }

        public AreaDungeonSynchronizeInfo(string serverTime, List<QueueDungeon> dungeonQueues, List<int?> routedAreaIds, string searchEndDate, bool hasUnreadReport)
        {
            ServerTime = serverTime;
            DungeonQueues = dungeonQueues;
            RoutedAreaIds = routedAreaIds;
            SearchEndDate = searchEndDate;
            HasUnreadReport = hasUnreadReport;
        }

        public string ServerTime { get; set; }

        public List<QueueDungeon> DungeonQueues { get; set; }

        /// <summary>
        /// Elements are nullable ints, so the list can hold null entries. Each element, null or
        /// not, is passed to ToJson as it is.
        /// </summary>
        public List<int?> RoutedAreaIds { get; set; }

        public string SearchEndDate { get; set; }

        public bool HasUnreadReport { get; set; }

        public override string ToString()
        {
            // Both lists and SearchEndDate become JSON null when unset, and an empty list becomes
            // []. ServerTime has no check. For RoutedAreaIds [3, 5], the field is
            // "routed_area_ids":[x,y], where x and y are the ToJson text of 3 and 5.
            string[] fields = new string[]
            {
                "\"server_time\":" + JsonExtensions.ToJson(ServerTime),
                "\"dungeon_queues\":" + (DungeonQueues == null ? "null" : "[" + string.Join(",", DungeonQueues.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"routed_area_ids\":" + (RoutedAreaIds == null ? "null" : "[" + string.Join(",", RoutedAreaIds.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
                "\"search_end_date\":" + (SearchEndDate == null ? "null" : JsonExtensions.ToJson(SearchEndDate)),
                "\"has_unread_report\":" + JsonExtensions.ToJson(HasUnreadReport)
            };
            return "{" + string.Join(",", fields) + "}";
        }

        /// <summary>
        /// Returns the Parse result rather than filling the receiver.
        /// </summary>
        public AreaDungeonSynchronizeInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static AreaDungeonSynchronizeInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static AreaDungeonSynchronizeInfo Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (AreaDungeonSynchronizeInfo)null);
        }

        public static List<AreaDungeonSynchronizeInfo> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<AreaDungeonSynchronizeInfo>)null);
        }
    }
}
