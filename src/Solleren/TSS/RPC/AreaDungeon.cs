/*
 * Holds one area dungeon read from JSON. Each property matches a snake_case key, and the
 * properties marked null-when-absent are the nullable ones. Parse and ParseList turn a string or a
 * JsonData into instances through the JsonExtensions Create overloads. ToString writes the same
 * keys back out as a JSON object. The collabo members pass this dungeon's bonus list to the
 * current game's collabo model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// エリアダンジョン情報
    /// One area dungeon of the dungeon list, with its floors, areas and rewards.
    /// </summary>
    public class AreaDungeon : IDungeonData, IJsonLoadable<AreaDungeon>
    {
        /// <summary>
        /// Leaves every property at its default: zero for ints, false for bools, and null for
        /// strings, lists and the nullable bool.
        /// </summary>
        public AreaDungeon()
        {
        }

        /// <summary>
        /// Stores each argument as given, so the lists are shared by reference with the caller.
        /// </summary>
        public AreaDungeon(int dungeonId, int dungeonType, string dungeonName, int areaCount, int unlockedAreaCount, int floorCount, int currentFloor, List<int?> areaCountListNecessaryToReward, string campaignImageId, string limitedDungeonTerm, List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList, List<string> skillInfo, bool? canGrowSkill, bool hasRewardList, bool canReduceTime)
        {
            this.DungeonId = dungeonId;
            this.DungeonType = dungeonType;
            this.DungeonName = dungeonName;
            this.AreaCount = areaCount;
            this.UnlockedAreaCount = unlockedAreaCount;
            this.FloorCount = floorCount;
            this.CurrentFloor = currentFloor;
            this.AreaCountListNecessaryToReward = areaCountListNecessaryToReward;
            this.CampaignImageId = campaignImageId;
            this.LimitedDungeonTerm = limitedDungeonTerm;
            this.CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList;
            this.SkillInfo = skillInfo;
            this.CanGrowSkill = canGrowSkill;
            this.HasRewardList = hasRewardList;
            this.CanReduceTime = canReduceTime;
        }

        #region Json属性

        /// <summary>dungeon_id</summary>
        public int DungeonId { get; set; }
        /// <summary>dungeon_type</summary>
        public int DungeonType { get; set; }
        /// <summary>dungeon_name</summary>
        public string DungeonName { get; set; }
        /// <summary>area_count</summary>
        public int AreaCount { get; set; }
        /// <summary>unlocked_area_count</summary>
        public int UnlockedAreaCount { get; set; }
        /// <summary>floor_count</summary>
        public int FloorCount { get; set; }
        /// <summary>current_floor</summary>
        public int CurrentFloor { get; set; }
        /// <summary>area_count_list_necessary_to_reward (null when the key is absent)</summary>
        public List<int?> AreaCountListNecessaryToReward { get; set; }
        /// <summary>campaign_image_id (null when the key is absent)</summary>
        public string CampaignImageId { get; set; }
        /// <summary>limited_dungeon_term (null when the key is absent)</summary>
        public string LimitedDungeonTerm { get; set; }
        /// <summary>card_rarity_collabo_point_bonus_list (null when the key is absent)</summary>
        public List<CardRarityCollaboPointBonus> CardRarityCollaboPointBonusList { get; set; }
        /// <summary>skill_info (null when the key is absent)</summary>
        public List<string> SkillInfo { get; set; }
        /// <summary>can_grow_skill (null when the key is absent)</summary>
        public bool? CanGrowSkill { get; set; }
        /// <summary>has_reward_list</summary>
        public bool HasRewardList { get; set; }
        /// <summary>can_reduce_time</summary>
        public bool CanReduceTime { get; set; }

        #endregion

        /// <summary>
        /// 表示用のダンジョン名
        /// </summary>
        public string DisplayName
        {
            // Shows the dungeon name unchanged.
            get { return DungeonName; }
        }

        /// <summary>
        /// コラボボーナスが有効か
        /// </summary>
        public bool IsCollaboBonusEnabled
        {
            // The bonus list may be null when the key was absent, and it is passed through to the
            // collabo model as it is.
            get { return GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList); }
        }

        /// <summary>
        /// コラボボーナスの合計割合 of the unit's cards (attack and support), counted on the dungeon cards.
        /// </summary>
        public int GetCollaboBunusPercent(Unit unit)
        {
            // Passes a null role to GetCardIds rather than a single role. The collabo model then
            // weighs those ids against the bonus list and the dungeon model's card set.
            return GameModel.Current.Collabo.GetCollboBonusPercent(unit.GetCardIds(null).ToArray(),
                CardRarityCollaboPointBonusList, GameModel.Current.Dungeon.Card);
        }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            // Each entry is a quoted key, a colon and a value. A null list is written as the
            // literal null, and otherwise each element's own ToJson output is joined inside square
            // brackets. Scalars, strings and the nullable bool go through JsonExtensions.ToJson.
            var dictionary = new[] {
                "\"dungeon_id\":" + JsonExtensions.ToJson(DungeonId),
                "\"dungeon_type\":" + JsonExtensions.ToJson(DungeonType),
                "\"dungeon_name\":" + JsonExtensions.ToJson(DungeonName),
                "\"area_count\":" + JsonExtensions.ToJson(AreaCount),
                "\"unlocked_area_count\":" + JsonExtensions.ToJson(UnlockedAreaCount),
                "\"floor_count\":" + JsonExtensions.ToJson(FloorCount),
                "\"current_floor\":" + JsonExtensions.ToJson(CurrentFloor),
                "\"area_count_list_necessary_to_reward\":" + (AreaCountListNecessaryToReward == null ? "null" : "[" + string.Join(",", AreaCountListNecessaryToReward.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"campaign_image_id\":" + JsonExtensions.ToJson(CampaignImageId),
                "\"limited_dungeon_term\":" + JsonExtensions.ToJson(LimitedDungeonTerm),
                "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList == null ? "null" : "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"skill_info\":" + (SkillInfo == null ? "null" : "[" + string.Join(",", SkillInfo.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"can_grow_skill\":" + JsonExtensions.ToJson(CanGrowSkill),
                "\"has_reward_list\":" + JsonExtensions.ToJson(HasRewardList),
                "\"can_reduce_time\":" + JsonExtensions.ToJson(CanReduceTime),
            };
            // Joins the entries with commas inside braces, so keys always come out in this fixed
            // order.
            return "{" + string.Join(",", dictionary) + "}";
        }

        public AreaDungeon LoadJson(JsonData json)
        {
            // Does not fill this instance; it returns whatever Parse builds from the given data.
            return Parse(json);
        }

        public static AreaDungeon Parse(string json)
        {
            // The text is first read into a JsonData tree by JsonMapper, then mapped by the
            // JsonData overload.
            return Parse(JsonMapper.ToObject(json));
        }

        public static AreaDungeon Parse(JsonData jsonData)
        {
            // The typed null only chooses which Create overload and result type to use; it carries
            // no values.
            return jsonData.Create((AreaDungeon)null);
        }

        public static List<AreaDungeon> ParseList(string json)
        {
            // The whole string must parse to something Create can map to a list of AreaDungeon,
            // normally a JSON array of dungeon objects.
            return JsonMapper.ToObject(json).Create((List<AreaDungeon>)null);
        }
    }
}
