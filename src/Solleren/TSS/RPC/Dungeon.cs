using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// ダンジョン情報
    /// One dungeon of the dungeon list, with its hunt details and bonuses.
    /// </summary>
    public class Dungeon : IDungeonData, IJsonLoadable<Dungeon>
    {
        public Dungeon()
        {
        }

        public Dungeon(int dungeonId, int dungeonType, int dungeonLevel, string dungeonName, double huntRate, List<string> parameterBonusEffect, List<HuntDetail> huntDetail, string campaignImageId, string limitedDungeonTerm, double? huntRateForAdding, List<CardRarityCollaboPointBonus> cardRarityCollaboPointBonusList, List<string> skillInfo, bool? canGrowSkill, bool hasRewardList, bool canReduceTime)
        {
            this.DungeonId = dungeonId;
            this.DungeonType = dungeonType;
            this.DungeonLevel = dungeonLevel;
            this.DungeonName = dungeonName;
            this.HuntRate = huntRate;
            this.ParameterBonusEffect = parameterBonusEffect;
            this.HuntDetail = huntDetail;
            this.CampaignImageId = campaignImageId;
            this.LimitedDungeonTerm = limitedDungeonTerm;
            this.HuntRateForAdding = huntRateForAdding;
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
        /// <summary>dungeon_level</summary>
        public int DungeonLevel { get; set; }
        /// <summary>dungeon_name</summary>
        public string DungeonName { get; set; }
        /// <summary>hunt_rate</summary>
        public double HuntRate { get; set; }
        /// <summary>parameter_bonus_effect (null when the key is absent)</summary>
        public List<string> ParameterBonusEffect { get; set; }
        /// <summary>hunt_detail</summary>
        public List<HuntDetail> HuntDetail { get; set; }
        /// <summary>campaign_image_id (null when the key is absent)</summary>
        public string CampaignImageId { get; set; }
        /// <summary>limited_dungeon_term (null when the key is absent)</summary>
        public string LimitedDungeonTerm { get; set; }
        /// <summary>hunt_rate_for_adding (null when the key is absent)</summary>
        public double? HuntRateForAdding { get; set; }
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
            get { return DungeonName; }
        }

        /// <summary>
        /// コラボボーナスが有効か
        /// </summary>
        public bool IsCollaboBonusEnabled
        {
            get { return GameModel.Current.Collabo.IsCollaboBonusEnabled(CardRarityCollaboPointBonusList); }
        }

        /// <summary>
        /// コラボボーナスの合計割合 of the unit's cards (attack and support), counted on the dungeon cards.
        /// </summary>
        public int GetCollaboBunusPercent(Unit unit)
        {
            return GameModel.Current.Collabo.GetCollboBonusPercent(unit.GetCardIds(null).ToArray(),
                CardRarityCollaboPointBonusList, GameModel.Current.Dungeon.Card);
        }

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            var dictionary = new[] {
                "\"dungeon_id\":" + JsonExtensions.ToJson(DungeonId),
                "\"dungeon_type\":" + JsonExtensions.ToJson(DungeonType),
                "\"dungeon_level\":" + JsonExtensions.ToJson(DungeonLevel),
                "\"dungeon_name\":" + JsonExtensions.ToJson(DungeonName),
                "\"hunt_rate\":" + JsonExtensions.ToJson(HuntRate),
                "\"parameter_bonus_effect\":" + (ParameterBonusEffect == null ? "null" : "[" + string.Join(",", ParameterBonusEffect.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"hunt_detail\":" + (HuntDetail == null ? "null" : "[" + string.Join(",", HuntDetail.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"campaign_image_id\":" + JsonExtensions.ToJson(CampaignImageId),
                "\"limited_dungeon_term\":" + JsonExtensions.ToJson(LimitedDungeonTerm),
                "\"hunt_rate_for_adding\":" + JsonExtensions.ToJson(HuntRateForAdding),
                "\"card_rarity_collabo_point_bonus_list\":" + (CardRarityCollaboPointBonusList == null ? "null" : "[" + string.Join(",", CardRarityCollaboPointBonusList.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"skill_info\":" + (SkillInfo == null ? "null" : "[" + string.Join(",", SkillInfo.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"can_grow_skill\":" + JsonExtensions.ToJson(CanGrowSkill),
                "\"has_reward_list\":" + JsonExtensions.ToJson(HasRewardList),
                "\"can_reduce_time\":" + JsonExtensions.ToJson(CanReduceTime),
            };
            return "{" + string.Join(",", dictionary) + "}";
        }

        public Dungeon LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static Dungeon Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static Dungeon Parse(JsonData jsonData)
        {
            return jsonData.Create((Dungeon)null);
        }

        public static List<Dungeon> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<Dungeon>)null);
        }
    }
}
