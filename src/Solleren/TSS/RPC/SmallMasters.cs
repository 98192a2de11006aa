/*
 * Holds the small master tables and single settings of one answer as public properties, and
 * converts between them and JSON text. Loading goes from a string through JsonMapper.ToObject to a
 * JsonData tree, then to the JsonExtensions Create overload picked by a typed null; LoadJson, both
 * Parse overloads and ParseList all end in such a Create call. Writing goes the other way through
 * ToString, which emits the same snake_case keys, so the object overload of JsonExtensions.ToJson,
 * which returns ToString, gives the instance's JSON text. Each nested row or setting is written by
 * the ToJson overload its type resolves to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// 小さいマスター群
    /// The small master tables and settings that come in one answer (/master/small_masters).
    /// GameModel.Current.Master.SmallMasters.Data holds the loaded copy.
    /// </summary>
    public partial class SmallMasters : IJsonLoadable<SmallMasters>
    {
        /// <summary>
        /// Only a parameterless constructor exists, so an instance is filled through the public
        /// setters; until then every list and object property is null and every int is 0, and
        /// ToString writes those as "null" and 0.
        /// </summary>
        public SmallMasters()
        {
        }

        #region Json属性

        /// <summary>territory_level_master</summary>
        public List<TerritoryLevelMaster> TerritoryLevelMaster { get; set; }
        /// <summary>combat_power_rank_master</summary>
        public List<CombatPowerRankMaster> CombatPowerRankMaster { get; set; }
        /// <summary>union_cost_master</summary>
        public List<UnionCostMaster> UnionCostMaster { get; set; }
        /// <summary>card_rarity_master</summary>
        public List<CardRarityMaster> CardRarityMaster { get; set; }
        /// <summary>formation_master</summary>
        public List<FormationMaster> FormationMaster { get; set; }
        /// <summary>require_fame_for_village_master</summary>
        public List<int> RequireFameForVillageMaster { get; set; }
        /// <summary>element_compatibility_master</summary>
        public List<ElementCompatibility> ElementCompatibilityMaster { get; set; }
        /// <summary>train_troop_count_max</summary>
        public int TrainTroopCountMax { get; set; }
        /// <summary>reduce_time_dungeon_hunt_master</summary>
        public ReduceTimeDungeonHuntMaster ReduceTimeDungeonHuntMaster { get; set; }
        /// <summary>seconds_of_village_to_territory</summary>
        public int SecondsOfVillageToTerritory { get; set; }
        /// <summary>seconds_of_remove_territory</summary>
        public int SecondsOfRemoveTerritory { get; set; }
        /// <summary>skill_stock_limit</summary>
        public int SkillStockLimit { get; set; }
        /// <summary>card_extend_max</summary>
        public int CardExtendMax { get; set; }
        /// <summary>world_map_size</summary>
        public int WorldMapSize { get; set; }
        /// <summary>base_capture_registration_max</summary>
        public int BaseCaptureRegistrationMax { get; set; }
        /// <summary>base_capture_show_dispatch_max</summary>
        public int BaseCaptureShowDispatchMax { get; set; }
        /// <summary>bookmark_count_max</summary>
        public int BookmarkCountMax { get; set; }
        /// <summary>alliance_bookmark_count_max</summary>
        public int AllianceBookmarkCountMax { get; set; }
        /// <summary>up_deck_cost_num</summary>
        public int UpDeckCostNum { get; set; }
        /// <summary>war_setting_master</summary>
        public WarSettingMaster WarSettingMaster { get; set; }
        /// <summary>strife_setting_master</summary>
        public WarSettingMaster StrifeSettingMaster { get; set; }
        /// <summary>important_installations_master (null when the key is absent)</summary>
        public ImportantInstallationsMaster ImportantInstallationsMaster { get; set; }
        /// <summary>troop_effect_ratio</summary>
        public TroopEffectRatio TroopEffectRatio { get; set; }
        /// <summary>default_skill_max_level</summary>
        public int DefaultSkillMaxLevel { get; set; }
        /// <summary>second_skill_max_level</summary>
        public int SecondSkillMaxLevel { get; set; }
        /// <summary>tower_stamina_recovery_duration</summary>
        public int TowerStaminaRecoveryDuration { get; set; }
        /// <summary>stamina_max</summary>
        public int StaminaMax { get; set; }
        /// <summary>strife_rank_win_count</summary>
        public List<int> StrifeRankWinCount { get; set; }
        /// <summary>collabo_master</summary>
        public List<CollaboMaster> CollaboMaster { get; set; }
        /// <summary>voice_master (null when the key is absent)</summary>
        public List<VoiceMaster> VoiceMaster { get; set; }
        /// <summary>coupon_master</summary>
        public List<CouponMaster> CouponMaster { get; set; }
        /// <summary>item_stock_keep_enchant_image_id</summary>
        public int ItemStockKeepEnchantImageId { get; set; }
        /// <summary>chat_setting_master</summary>
        public ChatSettingMaster ChatSettingMaster { get; set; }
        /// <summary>limited_item_set_master (null when the key is absent)</summary>
        public List<LimitedItemSetMaster> LimitedItemSetMaster { get; set; }
        /// <summary>assist_setting_master</summary>
        public AssistSettingMaster AssistSettingMaster { get; set; }
        /// <summary>alliance_experience_word_master</summary>
        public List<AllianceWordMaster> AllianceExperienceWordMaster { get; set; }
        /// <summary>alliance_mood_word_master</summary>
        public List<AllianceWordMaster> AllianceMoodWordMaster { get; set; }

        #endregion

        /// <summary>
        /// Writes the instance as a JSON object with the same snake_case keys that the loader in
        /// JsonExtensions reads, so ToJson and ToJsonData round-trip through it.
        /// </summary>
        public override string ToString()
        {
            // Each entry is one complete "key":value fragment. A list property that is null
            // becomes the JSON literal null, and a non-null list becomes a bracketed array of its
            // elements' ToJson texts. For example, an empty RequireFameForVillageMaster gives
            // "require_fame_for_village_master":[] because string.Join over no items returns an
            // empty string. Single values go through JsonExtensions.ToJson, whose object overload
            // writes null as "null". The keys are written in the order of this array. The comma
            // after the last entry belongs to the C# array initializer and adds no element, so no
            // trailing comma reaches the JSON.
            var dictionary = new[] {
                "\"territory_level_master\":" + (TerritoryLevelMaster == null ? "null" : "[" + string.Join(",", TerritoryLevelMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"combat_power_rank_master\":" + (CombatPowerRankMaster == null ? "null" : "[" + string.Join(",", CombatPowerRankMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"union_cost_master\":" + (UnionCostMaster == null ? "null" : "[" + string.Join(",", UnionCostMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"card_rarity_master\":" + (CardRarityMaster == null ? "null" : "[" + string.Join(",", CardRarityMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"formation_master\":" + (FormationMaster == null ? "null" : "[" + string.Join(",", FormationMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"require_fame_for_village_master\":" + (RequireFameForVillageMaster == null ? "null" : "[" + string.Join(",", RequireFameForVillageMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"element_compatibility_master\":" + (ElementCompatibilityMaster == null ? "null" : "[" + string.Join(",", ElementCompatibilityMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"train_troop_count_max\":" + JsonExtensions.ToJson(TrainTroopCountMax),
                "\"reduce_time_dungeon_hunt_master\":" + JsonExtensions.ToJson(ReduceTimeDungeonHuntMaster),
                "\"seconds_of_village_to_territory\":" + JsonExtensions.ToJson(SecondsOfVillageToTerritory),
                "\"seconds_of_remove_territory\":" + JsonExtensions.ToJson(SecondsOfRemoveTerritory),
                "\"skill_stock_limit\":" + JsonExtensions.ToJson(SkillStockLimit),
                "\"card_extend_max\":" + JsonExtensions.ToJson(CardExtendMax),
                "\"world_map_size\":" + JsonExtensions.ToJson(WorldMapSize),
                "\"base_capture_registration_max\":" + JsonExtensions.ToJson(BaseCaptureRegistrationMax),
                "\"base_capture_show_dispatch_max\":" + JsonExtensions.ToJson(BaseCaptureShowDispatchMax),
                "\"bookmark_count_max\":" + JsonExtensions.ToJson(BookmarkCountMax),
                "\"alliance_bookmark_count_max\":" + JsonExtensions.ToJson(AllianceBookmarkCountMax),
                "\"up_deck_cost_num\":" + JsonExtensions.ToJson(UpDeckCostNum),
                "\"war_setting_master\":" + JsonExtensions.ToJson(WarSettingMaster),
                "\"strife_setting_master\":" + JsonExtensions.ToJson(StrifeSettingMaster),
                "\"important_installations_master\":" + JsonExtensions.ToJson(ImportantInstallationsMaster),
                "\"troop_effect_ratio\":" + JsonExtensions.ToJson(TroopEffectRatio),
                "\"default_skill_max_level\":" + JsonExtensions.ToJson(DefaultSkillMaxLevel),
                "\"second_skill_max_level\":" + JsonExtensions.ToJson(SecondSkillMaxLevel),
                "\"tower_stamina_recovery_duration\":" + JsonExtensions.ToJson(TowerStaminaRecoveryDuration),
                "\"stamina_max\":" + JsonExtensions.ToJson(StaminaMax),
                "\"strife_rank_win_count\":" + (StrifeRankWinCount == null ? "null" : "[" + string.Join(",", StrifeRankWinCount.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"collabo_master\":" + (CollaboMaster == null ? "null" : "[" + string.Join(",", CollaboMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"voice_master\":" + (VoiceMaster == null ? "null" : "[" + string.Join(",", VoiceMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"coupon_master\":" + (CouponMaster == null ? "null" : "[" + string.Join(",", CouponMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"item_stock_keep_enchant_image_id\":" + JsonExtensions.ToJson(ItemStockKeepEnchantImageId),
                "\"chat_setting_master\":" + JsonExtensions.ToJson(ChatSettingMaster),
                "\"limited_item_set_master\":" + (LimitedItemSetMaster == null ? "null" : "[" + string.Join(",", LimitedItemSetMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"assist_setting_master\":" + JsonExtensions.ToJson(AssistSettingMaster),
                "\"alliance_experience_word_master\":" + (AllianceExperienceWordMaster == null ? "null" : "[" + string.Join(",", AllianceExperienceWordMaster.Select(x => x.ToJson()).ToArray()) + "]"),
                "\"alliance_mood_word_master\":" + (AllianceMoodWordMaster == null ? "null" : "[" + string.Join(",", AllianceMoodWordMaster.Select(x => x.ToJson()).ToArray()) + "]"),
            };
            // Joining the fragments with commas and wrapping them in braces gives one JSON object.
            // The values are already JSON text, so nothing is escaped or quoted again here. With
            // no fragments the result would be "{}", but this array always holds all 38 fragments.
            return "{" + string.Join(",", dictionary) + "}";
        }

        /// <summary>
        /// Satisfies IJsonLoadable by handing json to the static Parse. The instance it is called
        /// on is never read or changed, so callers must use the returned object.
        /// </summary>
        public SmallMasters LoadJson(JsonData json)
        {
            return Parse(json);
        }

        /// <summary>
        /// Entry point for raw JSON text; the string-to-tree step happens only here, so both Parse
        /// overloads load through the same JsonData path.
        /// </summary>
        public static SmallMasters Parse(string json)
        {
            // JsonMapper.ToObject turns the text into a JsonData tree, and the JsonData overload
            // of Parse then builds the object from that tree.
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// Builds a SmallMasters from an already parsed tree; LoadJson and the string overload both
        /// arrive here.
        /// </summary>
        public static SmallMasters Parse(JsonData jsonData)
        {
            // The cast null only picks the Create overload for SmallMasters and carries no value.
            // If JsonExtensions has no Create written for SmallMasters, the call binds to the
            // generic Create<T> instead. Its TypedLoader searches by reflection for a public
            // static, non-generic Create taking (JsonData, SmallMasters) and returning
            // SmallMasters. Without such a method, the loader it keeps throws
            // NotSupportedException each time it runs.
            return jsonData.Create((SmallMasters)null);
        }

        /// <summary>
        /// Loads several SmallMasters from one JSON text. Unlike Parse, it goes straight from
        /// JsonMapper.ToObject to Create, with no JsonData overload in between.
        /// </summary>
        public static List<SmallMasters> ParseList(string json)
        {
            // The typed null selects the Create overload for List<SmallMasters>. The generic
            // fallback rule described for Parse applies here too, with List<SmallMasters> as T.
            return JsonMapper.ToObject(json).Create((List<SmallMasters>)null);
        }
    }
}
