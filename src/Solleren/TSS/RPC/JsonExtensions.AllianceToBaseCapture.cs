/*
 * Converts between parsed LitJson trees and RPC model objects for alliance war, area dungeon,
 * assist ability and base capture data. Reading goes through Create overloads chosen by the static
 * type of a second argument whose value is never read. Each single-object overload checks for a
 * JSON object, builds a fresh model and copies only the keys that are present. Each list overload
 * checks for an array and calls the single-object overload once per element. Writing goes the
 * other way: ToJson returns the model's ToString text, and ToJsonData parses that text back into a
 * JsonData tree.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {

    public static partial class JsonExtensions {

        /// <summary>
        /// Returns null for a null node or for any node that is not an object, such as an array or
        /// a number, so callers must null-check the result. The dummy parameter is never read.
        /// Passing (AllianceWarInfo)null only steers overload resolution to this method.
        /// </summary>
        public static AllianceWarInfo Create(this JsonData jsonData, AllianceWarInfo dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            // A new instance is made on every call, so separate reads never share a model object.
            var result = new AllianceWarInfo();
            JsonData allianceId;
            // Non-nullable fields have no else branch. If alliance_id, alliance_name or
            // alliance_rate is absent, the property keeps whatever value the constructor gave it.
            if (jsonData.TryGetValue("alliance_id", out allianceId)) {
                result.AllianceId = (int)allianceId;
            }
            JsonData allianceName;
            if (jsonData.TryGetValue("alliance_name", out allianceName)) {
                result.AllianceName = (string)allianceName;
            }
            JsonData allianceRate;
            if (jsonData.TryGetValue("alliance_rate", out allianceRate)) {
                result.AllianceRate = (int)allianceRate;
            }
            JsonData nowWarAllianceRank;
            // Nullable fields set null explicitly when the key is absent. For example,
            // {"alliance_id":3} leaves NowWarAllianceRank, AllianceScore, MemberNum and
            // RateDifference all null, and AllianceId becomes 3.
            if (jsonData.TryGetValue("now_war_alliance_rank", out nowWarAllianceRank)) {
                result.NowWarAllianceRank = (int?)nowWarAllianceRank;
            } else {
                result.NowWarAllianceRank = null;
            }
            JsonData allianceScore;
            if (jsonData.TryGetValue("alliance_score", out allianceScore)) {
                result.AllianceScore = (int?)allianceScore;
            } else {
                result.AllianceScore = null;
            }
            JsonData memberNum;
            if (jsonData.TryGetValue("member_num", out memberNum)) {
                result.MemberNum = (int?)memberNum;
            } else {
                result.MemberNum = null;
            }
            JsonData rateDifference;
            if (jsonData.TryGetValue("rate_difference", out rateDifference)) {
                result.RateDifference = (int?)rateDifference;
            } else {
                result.RateDifference = null;
            }
            return result;
        }

        /// <summary>
        /// Returns null for a null or non-array node, but an empty array gives an empty list. The
        /// list holds exactly jsonData.Count entries in array order. An element that is not an
        /// object becomes a null entry instead of being skipped. For example, [{"alliance_id":1},
        /// 5] yields two items, and the second one is null.
        /// </summary>
        public static List<AllianceWarInfo> Create(this JsonData jsonData, List<AllianceWarInfo> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AllianceWarInfo>();
            for (var i = 0; i < jsonData.Count; i++) {
                // The typed null cast picks the single AllianceWarInfo overload. A bare null
                // argument would match every reference-typed Create overload and would not compile
                // as an ambiguous call.
                result.Add(jsonData[i].Create((AllianceWarInfo)null));
            }
            return result;
        }

        /// <summary>
        /// A null item yields the four-character JSON literal null. Otherwise the result is exactly
        /// what the model's ToString returns.
        /// </summary>
        public static string ToJson(this AllianceWarScore item) {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Round-trips through text: the model's ToString output is parsed by JsonMapper into a
        /// tree. Nothing here checks item for null, so a caller with a possibly null model must
        /// check it first.
        /// </summary>
        public static JsonData ToJsonData(this AllianceWarScore item) {
            return JsonMapper.ToObject(item.ToString());
        }

        /// <summary>
        /// Passes the sequence to a generic ToJsonData helper, with a lambda that converts each
        /// element through the single-item overload above. Each element therefore takes the
        /// ToString-and-parse path on its own.
        /// </summary>
        public static JsonData ToJsonData(this IEnumerable<AllianceWarScore> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Follows the same shape as the AllianceWarInfo reader: null for non-object input, and a
        /// fresh object otherwise. Neither field has an else branch, so an absent alliance_score
        /// leaves the constructed value rather than zero or null.
        /// </summary>
        public static AllianceWarScore Create(this JsonData jsonData, AllianceWarScore dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AllianceWarScore();
            JsonData allianceId;
            if (jsonData.TryGetValue("alliance_id", out allianceId)) {
                result.AllianceId = (int)allianceId;
            }
            JsonData allianceScore;
            if (jsonData.TryGetValue("alliance_score", out allianceScore)) {
                result.AllianceScore = (int)allianceScore;
            }
            return result;
        }

        /// <summary>
        /// Wraps the AllianceWarScore reader element by element. Order and count follow the array,
        /// and any non-object element becomes a null entry.
        /// </summary>
        public static List<AllianceWarScore> Create(this JsonData jsonData, List<AllianceWarScore> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AllianceWarScore>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AllianceWarScore)null));
            }
            return result;
        }

        /// <summary>
        /// Unlike ToJsonData below, this accepts a null word master and returns the text null for
        /// it.
        /// </summary>
        public static string ToJson(this AllianceWordMaster item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AllianceWordMaster item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AllianceWordMaster> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Reads an id and word pair. Neither field is nulled when absent, so {} yields a new
        /// object whose properties are exactly as the constructor set them.
        /// </summary>
        public static AllianceWordMaster Create(this JsonData jsonData, AllianceWordMaster dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AllianceWordMaster();
            JsonData id;
            if (jsonData.TryGetValue("id", out id)) {
                result.Id = (int)id;
            }
            JsonData word;
            if (jsonData.TryGetValue("word", out word)) {
                result.Word = (string)word;
            }
            return result;
        }

        /// <summary>
        /// For example, [{"id":1,"word":"a"},{"id":2}] gives two objects, and the second keeps its
        /// constructed Word.
        /// </summary>
        public static List<AllianceWordMaster> Create(this JsonData jsonData, List<AllianceWordMaster> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AllianceWordMaster>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AllianceWordMaster)null));
            }
            return result;
        }

        /// <summary>
        /// As with the other models, the returned text comes entirely from AreaDungeon's ToString.
        /// </summary>
        public static string ToJson(this AreaDungeon item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AreaDungeon item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AreaDungeon> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Mixes three patterns. Plain ids, counts, floors and the two trailing bools have no else
        /// branch. Nullable scalars are set to null when their key is absent. List fields are
        /// either round-tripped through JSON text or built by another Create overload.
        /// </summary>
        public static AreaDungeon Create(this JsonData jsonData, AreaDungeon dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AreaDungeon();
            JsonData dungeonId;
            if (jsonData.TryGetValue("dungeon_id", out dungeonId)) {
                result.DungeonId = (int)dungeonId;
            }
            JsonData dungeonType;
            if (jsonData.TryGetValue("dungeon_type", out dungeonType)) {
                result.DungeonType = (int)dungeonType;
            }
            JsonData dungeonName;
            if (jsonData.TryGetValue("dungeon_name", out dungeonName)) {
                result.DungeonName = (string)dungeonName;
            }
            JsonData areaCount;
            if (jsonData.TryGetValue("area_count", out areaCount)) {
                result.AreaCount = (int)areaCount;
            }
            JsonData unlockedAreaCount;
            if (jsonData.TryGetValue("unlocked_area_count", out unlockedAreaCount)) {
                result.UnlockedAreaCount = (int)unlockedAreaCount;
            }
            JsonData floorCount;
            if (jsonData.TryGetValue("floor_count", out floorCount)) {
                result.FloorCount = (int)floorCount;
            }
            JsonData currentFloor;
            if (jsonData.TryGetValue("current_floor", out currentFloor)) {
                result.CurrentFloor = (int)currentFloor;
            }
            JsonData areaCountListNecessaryToReward;
            // A key that is present with a JSON null value skips the assignment, so the property
            // keeps its constructed value. Only an absent key sets it to null. That means {} and
            // {"area_count_list_necessary_to_reward":null} take different branches.
            if (jsonData.TryGetValue("area_count_list_necessary_to_reward", out areaCountListNecessaryToReward)) {
                if (areaCountListNecessaryToReward != null) {
                    // The node is written back to JSON text, and JsonMapper parses that text into
                    // a List<int?>. This gives a fresh list that does not share nodes with the
                    // source tree, and each element is typed as a nullable int.
                    result.AreaCountListNecessaryToReward = JsonMapper.ToObject<List<int?>>(areaCountListNecessaryToReward.ToJson());
                }
            } else {
                result.AreaCountListNecessaryToReward = null;
            }
            JsonData campaignImageId;
            if (jsonData.TryGetValue("campaign_image_id", out campaignImageId)) {
                result.CampaignImageId = (string)campaignImageId;
            } else {
                result.CampaignImageId = null;
            }
            JsonData limitedDungeonTerm;
            if (jsonData.TryGetValue("limited_dungeon_term", out limitedDungeonTerm)) {
                result.LimitedDungeonTerm = (string)limitedDungeonTerm;
            } else {
                result.LimitedDungeonTerm = null;
            }
            JsonData cardRarityCollaboPointBonusList;
            if (jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out cardRarityCollaboPointBonusList)) {
                // Uses the List<CardRarityCollaboPointBonus> Create overload. Unlike the text
                // round-trip used for the int and string lists, this does not check for null
                // first.
                result.CardRarityCollaboPointBonusList = cardRarityCollaboPointBonusList.Create((List< CardRarityCollaboPointBonus >)null);
            } else {
                result.CardRarityCollaboPointBonusList = null;
            }
            JsonData skillInfo;
            if (jsonData.TryGetValue("skill_info", out skillInfo)) {
                if (skillInfo != null) {
                    // Uses the same present-but-null rule as the reward area counts, but the
                    // elements are parsed as strings.
                    result.SkillInfo = JsonMapper.ToObject<List<string>>(skillInfo.ToJson());
                }
            } else {
                result.SkillInfo = null;
            }
            JsonData canGrowSkill;
            if (jsonData.TryGetValue("can_grow_skill", out canGrowSkill)) {
                // CanGrowSkill is a nullable bool and is cleared when absent. HasRewardList and
                // CanReduceTime below are plain bools that keep their constructed values when
                // their keys are missing.
                result.CanGrowSkill = (bool?)canGrowSkill;
            } else {
                result.CanGrowSkill = null;
            }
            JsonData hasRewardList;
            if (jsonData.TryGetValue("has_reward_list", out hasRewardList)) {
                result.HasRewardList = (bool)hasRewardList;
            }
            JsonData canReduceTime;
            if (jsonData.TryGetValue("can_reduce_time", out canReduceTime)) {
                result.CanReduceTime = (bool)canReduceTime;
            }
            return result;
        }

        /// <summary>
        /// Returns null for a non-array node, so callers cannot tell a missing list from a
        /// malformed one by the result alone.
        /// </summary>
        public static List<AreaDungeon> Create(this JsonData jsonData, List<AreaDungeon> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AreaDungeon>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AreaDungeon)null));
            }
            return result;
        }

        public static string ToJson(this AreaDungeonReport item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AreaDungeonReport item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AreaDungeonReport> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Of the report's list fields, only area_rewards and floor_rewards are forced to null when
        /// absent. character_grow has no else branch. The optional strings limited_dungeon_term,
        /// skill_growth_message and next_area_message are also nulled when missing.
        /// </summary>
        public static AreaDungeonReport Create(this JsonData jsonData, AreaDungeonReport dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AreaDungeonReport();
            JsonData dungeonReportId;
            if (jsonData.TryGetValue("dungeon_report_id", out dungeonReportId)) {
                result.DungeonReportId = (int)dungeonReportId;
            }
            JsonData dungeonReportDetailId;
            if (jsonData.TryGetValue("dungeon_report_detail_id", out dungeonReportDetailId)) {
                result.DungeonReportDetailId = (int)dungeonReportDetailId;
            }
            JsonData dungeonType;
            if (jsonData.TryGetValue("dungeon_type", out dungeonType)) {
                result.DungeonType = (int)dungeonType;
            }
            JsonData dungeonName;
            if (jsonData.TryGetValue("dungeon_name", out dungeonName)) {
                result.DungeonName = (string)dungeonName;
            }
            JsonData limitedDungeonTerm;
            if (jsonData.TryGetValue("limited_dungeon_term", out limitedDungeonTerm)) {
                result.LimitedDungeonTerm = (string)limitedDungeonTerm;
            } else {
                result.LimitedDungeonTerm = null;
            }
            JsonData areaName;
            if (jsonData.TryGetValue("area_name", out areaName)) {
                result.AreaName = (string)areaName;
            }
            JsonData successType;
            if (jsonData.TryGetValue("success_type", out successType)) {
                result.SuccessType = (int)successType;
            }
            JsonData areaRewards;
            if (jsonData.TryGetValue("area_rewards", out areaRewards)) {
                // Area and floor rewards go through the same List<RewardItem> overload, but into
                // separate properties, so one key can be missing while the other is present.
                result.AreaRewards = areaRewards.Create((List< RewardItem >)null);
            } else {
                result.AreaRewards = null;
            }
            JsonData floorRewards;
            if (jsonData.TryGetValue("floor_rewards", out floorRewards)) {
                result.FloorRewards = floorRewards.Create((List< RewardItem >)null);
            } else {
                result.FloorRewards = null;
            }
            JsonData skillGrowthMessage;
            if (jsonData.TryGetValue("skill_growth_message", out skillGrowthMessage)) {
                result.SkillGrowthMessage = (string)skillGrowthMessage;
            } else {
                result.SkillGrowthMessage = null;
            }
            JsonData characterGrow;
            if (jsonData.TryGetValue("character_grow", out characterGrow)) {
                // Unlike the reward lists, an absent character_grow leaves CharacterGrow as the
                // constructor set it instead of forcing null.
                result.CharacterGrow = characterGrow.Create((List< DungeonCharacterGrowInfo >)null);
            }
            JsonData nextAreaMessage;
            if (jsonData.TryGetValue("next_area_message", out nextAreaMessage)) {
                result.NextAreaMessage = (string)nextAreaMessage;
            } else {
                result.NextAreaMessage = null;
            }
            return result;
        }

        public static List<AreaDungeonReport> Create(this JsonData jsonData, List<AreaDungeonReport> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AreaDungeonReport>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AreaDungeonReport)null));
            }
            return result;
        }

        public static string ToJson(this AreaDungeonSynchronizeInfo item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AreaDungeonSynchronizeInfo item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AreaDungeonSynchronizeInfo> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Time values such as server_time and search_end_date are copied as raw strings. No date
        /// parsing or time-zone handling happens here.
        /// </summary>
        public static AreaDungeonSynchronizeInfo Create(this JsonData jsonData, AreaDungeonSynchronizeInfo dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AreaDungeonSynchronizeInfo();
            JsonData serverTime;
            if (jsonData.TryGetValue("server_time", out serverTime)) {
                result.ServerTime = (string)serverTime;
            }
            JsonData dungeonQueues;
            if (jsonData.TryGetValue("dungeon_queues", out dungeonQueues)) {
                // Each queued dungeon is read by the List<QueueDungeon> overload. An absent key
                // yields null rather than an empty list.
                result.DungeonQueues = dungeonQueues.Create((List< QueueDungeon >)null);
            } else {
                result.DungeonQueues = null;
            }
            JsonData routedAreaIds;
            if (jsonData.TryGetValue("routed_area_ids", out routedAreaIds)) {
                // A routed_area_ids key with a JSON null value leaves the property untouched. Only
                // an absent key clears it.
                if (routedAreaIds != null) {
                    result.RoutedAreaIds = JsonMapper.ToObject<List<int?>>(routedAreaIds.ToJson());
                }
            } else {
                result.RoutedAreaIds = null;
            }
            JsonData searchEndDate;
            if (jsonData.TryGetValue("search_end_date", out searchEndDate)) {
                result.SearchEndDate = (string)searchEndDate;
            } else {
                result.SearchEndDate = null;
            }
            JsonData hasUnreadReport;
            if (jsonData.TryGetValue("has_unread_report", out hasUnreadReport)) {
                // No else branch here, so has_unread_report missing from the payload keeps the
                // constructed flag.
                result.HasUnreadReport = (bool)hasUnreadReport;
            }
            return result;
        }

        public static List<AreaDungeonSynchronizeInfo> Create(this JsonData jsonData, List<AreaDungeonSynchronizeInfo> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AreaDungeonSynchronizeInfo>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AreaDungeonSynchronizeInfo)null));
            }
            return result;
        }

        public static string ToJson(this AssistAbility item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AssistAbility item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AssistAbility> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// All three ability fields are plain ints with no else branch, so a partial object such as
        /// {"assist_ability_id":7} keeps the constructed level and experience.
        /// </summary>
        public static AssistAbility Create(this JsonData jsonData, AssistAbility dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AssistAbility();
            JsonData assistAbilityId;
            if (jsonData.TryGetValue("assist_ability_id", out assistAbilityId)) {
                result.AssistAbilityId = (int)assistAbilityId;
            }
            JsonData assistAbilityLevel;
            if (jsonData.TryGetValue("assist_ability_level", out assistAbilityLevel)) {
                result.AssistAbilityLevel = (int)assistAbilityLevel;
            }
            JsonData assistAbilityExp;
            if (jsonData.TryGetValue("assist_ability_exp", out assistAbilityExp)) {
                result.AssistAbilityExp = (int)assistAbilityExp;
            }
            return result;
        }

        /// <summary>
        /// Produces one AssistAbility, or a null entry, per array element, in array order.
        /// </summary>
        public static List<AssistAbility> Create(this JsonData jsonData, List<AssistAbility> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AssistAbility>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AssistAbility)null));
            }
            return result;
        }

        public static string ToJson(this AssistAbilityCoefficient item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AssistAbilityCoefficient item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AssistAbilityCoefficient> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Each coefficient accepts a JSON number written either with or without a fractional part.
        /// </summary>
        public static AssistAbilityCoefficient Create(this JsonData jsonData, AssistAbilityCoefficient dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AssistAbilityCoefficient();
            JsonData baseCoefficient;
            if (jsonData.TryGetValue("base_coefficient", out baseCoefficient)) {
                // IsDouble separates a node holding a fractional number from one holding an
                // integer. For example, 1.25 takes the double cast. A value of 2 takes the int
                // cast and is converted implicitly when assigned, so both land in the same
                // property.
                if (baseCoefficient != null && baseCoefficient.IsDouble) {
                    result.BaseCoefficient = (double)baseCoefficient;
                } else {
                    result.BaseCoefficient = (int)baseCoefficient;
                }
            }
            JsonData elementBonusCoefficient;
            if (jsonData.TryGetValue("element_bonus_coefficient", out elementBonusCoefficient)) {
                // Works the same way as base_coefficient. An element bonus of 0 takes the int
                // branch and is stored as 0.
                if (elementBonusCoefficient != null && elementBonusCoefficient.IsDouble) {
                    result.ElementBonusCoefficient = (double)elementBonusCoefficient;
                } else {
                    result.ElementBonusCoefficient = (int)elementBonusCoefficient;
                }
            }
            return result;
        }

        /// <summary>
        /// Also used by AssistSettingMaster's coefficients key below, so the rules for non-array
        /// and non-object values carry over to that field.
        /// </summary>
        public static List<AssistAbilityCoefficient> Create(this JsonData jsonData, List<AssistAbilityCoefficient> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AssistAbilityCoefficient>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AssistAbilityCoefficient)null));
            }
            return result;
        }

        public static string ToJson(this AssistSettingMaster item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this AssistSettingMaster item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<AssistSettingMaster> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// The rarity fields use enum Create overloads. default(Rarity) selects the non-nullable
        /// overload, and the Nullable&lt;Rarity&gt; cast selects the nullable one. That is why only
        /// MaxSettableRarity is nulled when its key is absent.
        /// </summary>
        public static AssistSettingMaster Create(this JsonData jsonData, AssistSettingMaster dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new AssistSettingMaster();
            JsonData maxAssistCardNum;
            if (jsonData.TryGetValue("max_assist_card_num", out maxAssistCardNum)) {
                result.MaxAssistCardNum = (int)maxAssistCardNum;
            }
            JsonData maxRandomAbilityRarity;
            if (jsonData.TryGetValue("max_random_ability_rarity", out maxRandomAbilityRarity)) {
                result.MaxRandomAbilityRarity = maxRandomAbilityRarity.Create(default(Rarity));
            }
            JsonData minRandomAbilityRarity;
            if (jsonData.TryGetValue("min_random_ability_rarity", out minRandomAbilityRarity)) {
                result.MinRandomAbilityRarity = minRandomAbilityRarity.Create(default(Rarity));
            }
            JsonData maxSettableRarity;
            if (jsonData.TryGetValue("max_settable_rarity", out maxSettableRarity)) {
                result.MaxSettableRarity = maxSettableRarity.Create((Nullable< Rarity >)null);
            } else {
                result.MaxSettableRarity = null;
            }
            JsonData coefficients;
            if (jsonData.TryGetValue("coefficients", out coefficients)) {
                // Goes through the AssistAbilityCoefficient list reader above. A present but
                // non-array value sets Coefficients to null. An absent key leaves the constructed
                // value.
                result.Coefficients = coefficients.Create((List< AssistAbilityCoefficient >)null);
            }
            return result;
        }

        public static List<AssistSettingMaster> Create(this JsonData jsonData, List<AssistSettingMaster> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<AssistSettingMaster>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((AssistSettingMaster)null));
            }
            return result;
        }

        /// <summary>
        /// Like the other ToJson methods, the result is whatever the model's ToString returns, or
        /// the text null for a null item.
        /// </summary>
        public static string ToJson(this BaseCaptureDestroyInfo item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BaseCaptureDestroyInfo item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<BaseCaptureDestroyInfo> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// total_destroy and npc_revival_date keep their constructed values when absent.
        /// contribution_need_destroy and durability are nullable and are cleared. npc_revival_date
        /// is kept as a raw string.
        /// </summary>
        public static BaseCaptureDestroyInfo Create(this JsonData jsonData, BaseCaptureDestroyInfo dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new BaseCaptureDestroyInfo();
            JsonData totalDestroy;
            if (jsonData.TryGetValue("total_destroy", out totalDestroy)) {
                result.TotalDestroy = (int)totalDestroy;
            }
            JsonData contributionNeedDestroy;
            if (jsonData.TryGetValue("contribution_need_destroy", out contributionNeedDestroy)) {
                result.ContributionNeedDestroy = (int?)contributionNeedDestroy;
            } else {
                result.ContributionNeedDestroy = null;
            }
            JsonData durability;
            if (jsonData.TryGetValue("durability", out durability)) {
                result.Durability = (int?)durability;
            } else {
                result.Durability = null;
            }
            JsonData npcRevivalDate;
            if (jsonData.TryGetValue("npc_revival_date", out npcRevivalDate)) {
                result.NpcRevivalDate = (string)npcRevivalDate;
            }
            return result;
        }

        /// <summary>
        /// Non-object entries become null entries, because each element goes through the
        /// BaseCaptureDestroyInfo reader above.
        /// </summary>
        public static List<BaseCaptureDestroyInfo> Create(this JsonData jsonData, List<BaseCaptureDestroyInfo> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<BaseCaptureDestroyInfo>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((BaseCaptureDestroyInfo)null));
            }
            return result;
        }

        public static string ToJson(this BaseCaptureDetail item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BaseCaptureDetail item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<BaseCaptureDetail> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// Builds a nested tree. State is read through the BaseCaptureState overload and pos
        /// through the Position overload. The dispatch list and destroy info use the readers
        /// defined further down and just above in this class.
        /// </summary>
        public static BaseCaptureDetail Create(this JsonData jsonData, BaseCaptureDetail dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new BaseCaptureDetail();
            JsonData baseCaptureId;
            if (jsonData.TryGetValue("base_capture_id", out baseCaptureId)) {
                result.BaseCaptureId = (int)baseCaptureId;
            }
            JsonData state;
            if (jsonData.TryGetValue("state", out state)) {
                // BaseCaptureState.None is passed only as the overload-selecting argument for the
                // enum reader. No else branch follows, so a missing state leaves the constructed
                // value.
                result.State = state.Create(BaseCaptureState.None);
            }
            JsonData name;
            if (jsonData.TryGetValue("name", out name)) {
                result.Name = (string)name;
            }
            JsonData pos;
            if (jsonData.TryGetValue("pos", out pos)) {
                result.Pos = pos.Create((Position)null);
            }
            JsonData npcFortRank;
            if (jsonData.TryGetValue("npc_fort_rank", out npcFortRank)) {
                result.NpcFortRank = (int)npcFortRank;
            }
            JsonData npcCardNumber;
            if (jsonData.TryGetValue("npc_card_number", out npcCardNumber)) {
                result.NpcCardNumber = (int?)npcCardNumber;
            } else {
                result.NpcCardNumber = null;
            }
            JsonData dispatchInfo;
            if (jsonData.TryGetValue("dispatch_info", out dispatchInfo)) {
                // Present but non-array dispatch_info becomes null, the same result as an absent
                // key. An empty array gives an empty list.
                result.DispatchInfo = dispatchInfo.Create((List< BaseCaptureDispatchInfo >)null);
            } else {
                result.DispatchInfo = null;
            }
            JsonData destroyInfo;
            if (jsonData.TryGetValue("destroy_info", out destroyInfo)) {
                // A destroy_info value that is not an object, for example a number, also ends up
                // null through the destroy info reader. Null here therefore does not prove that
                // the key was missing.
                result.DestroyInfo = destroyInfo.Create((BaseCaptureDestroyInfo)null);
            } else {
                result.DestroyInfo = null;
            }
            return result;
        }

        public static List<BaseCaptureDetail> Create(this JsonData jsonData, List<BaseCaptureDetail> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<BaseCaptureDetail>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((BaseCaptureDetail)null));
            }
            return result;
        }

        public static string ToJson(this BaseCaptureDispatchInfo item) {
            return item == null ? "null" : item.ToString();
        }

        public static JsonData ToJsonData(this BaseCaptureDispatchInfo item) {
            return JsonMapper.ToObject(item.ToString());
        }

        public static JsonData ToJsonData(this IEnumerable<BaseCaptureDispatchInfo> list) {
            return list.ToJsonData(x => {
                return x.ToJsonData();
            });
        }

        /// <summary>
        /// village_pos uses the same Position reader as a base's own pos. arrival_time is kept as a
        /// raw string. The two power values are nullable and are cleared when absent.
        /// </summary>
        public static BaseCaptureDispatchInfo Create(this JsonData jsonData, BaseCaptureDispatchInfo dummy) {
            if (jsonData == null || !jsonData.IsObject) {
                return null;
            }
            var result = new BaseCaptureDispatchInfo();
            JsonData userName;
            if (jsonData.TryGetValue("user_name", out userName)) {
                result.UserName = (string)userName;
            }
            JsonData villagePos;
            if (jsonData.TryGetValue("village_pos", out villagePos)) {
                result.VillagePos = villagePos.Create((Position)null);
            }
            JsonData arrivalTime;
            if (jsonData.TryGetValue("arrival_time", out arrivalTime)) {
                result.ArrivalTime = (string)arrivalTime;
            }
            JsonData combatPower;
            if (jsonData.TryGetValue("combat_power", out combatPower)) {
                result.CombatPower = (int?)combatPower;
            } else {
                result.CombatPower = null;
            }
            JsonData destroyPower;
            if (jsonData.TryGetValue("destroy_power", out destroyPower)) {
                result.DestroyPower = (int?)destroyPower;
            } else {
                result.DestroyPower = null;
            }
            return result;
        }

        /// <summary>
        /// One entry per array element. Both the outer array check and the per-element object check
        /// can yield null.
        /// </summary>
        public static List<BaseCaptureDispatchInfo> Create(this JsonData jsonData, List<BaseCaptureDispatchInfo> dummy) {
            if (jsonData == null || !jsonData.IsArray) {
                return null;
            }
            var result = new List<BaseCaptureDispatchInfo>();
            for (var i = 0; i < jsonData.Count; i++) {
                result.Add(jsonData[i].Create((BaseCaptureDispatchInfo)null));
            }
            return result;
        }

        /// <summary>
        /// The text for a null base capture info is the JSON literal null, not an empty string.
        /// </summary>
        public static string ToJson(this BaseCaptureInfo item) {
            return item == null ? "null" : item.ToString();
        }

        /// <summary>
        /// Parses ToString output, so item must be non-null and its ToString must produce text that
        /// JsonMapper.ToObject can read.
        /// </summary>
        public static JsonData ToJsonData(this BaseCaptureInfo item) {
            return JsonMapper.ToObject(item.ToString());
        }
    }
}
