/*
 * Holds a summary of one dungeon floor: its number, name, area and reward counts and unlock state.
 * ToString writes these fields out as a JSON object with snake_case keys. The static Parse and
 * ParseList methods build instances from JSON text or from already parsed JsonData through
 * JsonExtensions.Create. LoadJson routes the IJsonLoadable contract to that same Parse path.
 */
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DungeonFloorOutline : IJsonLoadable<DungeonFloorOutline>
    {
        public DungeonFloorOutline() { }
        /// <summary>
        /// Sets every field that ToString writes, while IsSearchingFloor keeps its default of
        /// false.
        /// </summary>
        public DungeonFloorOutline(int floorNumber, string name, int areaCount, int unlockedAreaCount, int floorRewardCount, int gotFloorRewardCount, bool hasUnlocked)
        {
            FloorNumber = floorNumber;
            Name = name;
            AreaCount = areaCount;
            UnlockedAreaCount = unlockedAreaCount;
            FloorRewardCount = floorRewardCount;
            GotFloorRewardCount = gotFloorRewardCount;
            HasUnlocked = hasUnlocked;
        }

        /// <summary>
        /// ToString does not write this property and the constructor does not set it, so it does
        /// not appear in the JSON output.
        /// </summary>
        public bool IsSearchingFloor { get; set; }
        public int FloorNumber { get; set; }
        public string Name { get; set; }
        public int AreaCount { get; set; }
        public int UnlockedAreaCount { get; set; }
        public int FloorRewardCount { get; set; }
        public int GotFloorRewardCount { get; set; }
        public bool HasUnlocked { get; set; }

        /// <summary>
        /// Builds the JSON by hand, joining each quoted key and its JsonExtensions.ToJson value
        /// with commas inside braces, for example {"floor_number":3,"name":...}.
        /// </summary>
        public override string ToString()
        {
            var objs = new string[] {
                "\"floor_number\":" + JsonExtensions.ToJson(this.FloorNumber),
                "\"name\":" + JsonExtensions.ToJson(this.Name),
                "\"area_count\":" + JsonExtensions.ToJson(this.AreaCount),
                "\"unlocked_area_count\":" + JsonExtensions.ToJson(this.UnlockedAreaCount),
                "\"floor_reward_count\":" + JsonExtensions.ToJson(this.FloorRewardCount),
                "\"got_floor_reward_count\":" + JsonExtensions.ToJson(this.GotFloorRewardCount),
                "\"has_unlocked\":" + JsonExtensions.ToJson(this.HasUnlocked)
            };
            return "{" + string.Join(",", objs) + "}";
        }

        /// <summary>
        /// Returns a new object from Parse instead of filling in this instance.
        /// </summary>
        public DungeonFloorOutline LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DungeonFloorOutline Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DungeonFloorOutline Parse(JsonData jsonData)
        {
            // The typed null argument tells Create which type to build.
            return JsonExtensions.Create(jsonData, (DungeonFloorOutline)null);
        }

        public static List<DungeonFloorOutline> ParseList(string json)
        {
            // Parses the whole text once and builds the list in a single Create call.
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DungeonFloorOutline>)null);
        }
    }
}
