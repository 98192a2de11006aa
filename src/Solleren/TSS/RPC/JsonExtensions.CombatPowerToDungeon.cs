/*
 * Converts between LitJson JsonData trees and a set of game data classes, with one group of static
 * extension overloads per class. Reading goes through Create: the object overload builds a new
 * instance and copies each recognised key with an explicit JsonData cast, and the list overload
 * walks a JSON array and passes each element to the object overload. Nested objects and lists are
 * read by calling the Create overload for their own type, so one call on the outer object fills
 * the whole tree beneath it. Writing goes the other way through the instance's ToString text,
 * which ToJsonData parses again with JsonMapper.ToObject. The second parameter of Create is never
 * read and only selects the overload.
 */
using System;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public static partial class JsonExtensions
    {
        /// <summary>
        /// Builds a CollaboMaster from a JSON object. The dummy argument is never read. Callers
        /// pass a typed null such as (CollaboMaster)null so the compiler can pick this overload
        /// among the many Create extensions that share the JsonData receiver.
        /// </summary>
        public static CollaboMaster Create(this JsonData jsonData, CollaboMaster dummy)
        {
            // Returns null instead of throwing, both for a null input and for any value that is
            // not a JSON object, such as an array, string or number. Callers must therefore check
            // the result for null.
            if (jsonData == null || jsonData.IsObject == false) return null;
            CollaboMaster item = new CollaboMaster();
            JsonData obj;
            // Each key is optional. When a key is absent, the property keeps the value the new
            // instance starts with. When it is present, the explicit cast depends on JsonData's
            // conversion, so the JSON value must be an integer here.
            if (jsonData.TryGetValue("collabo_id", out obj))
                item.CollaboId = (int)obj;
            // There is no else branch here, unlike the string fields of later classes. An absent
            // collabo_name therefore leaves CollaboName as the constructor set it, rather than
            // forcing it to null.
            if (jsonData.TryGetValue("collabo_name", out obj))
                item.CollaboName = (string)obj;
            return item;
        }
        /// <summary>
        /// Turns a JSON array into a list by reading each element with the single-object overload
        /// above.
        /// </summary>
        public static List<CollaboMaster> Create(this JsonData jsonData, List<CollaboMaster> dummy)
        {
            // Input that is not an array yields null, not an empty list. An empty array yields an
            // empty list, so callers can tell a missing or mistyped value apart from a list with
            // no entries.
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<CollaboMaster>();
            // Each element adds exactly one entry, so the list length always equals
            // jsonData.Count. An element that is not an object adds a null entry instead of being
            // skipped. For example, [{"collabo_id":1}, 5] gives a two-entry list whose second
            // entry is null.
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((CollaboMaster)null));
            return list;
        }

        /// <summary>
        /// For a null item this returns the JSON literal text "null", so the result can still be
        /// placed inside a larger JSON document. Otherwise it relies on the instance's ToString to
        /// produce its JSON form.
        /// </summary>
        public static string ToJson(this CombatPowerRankMaster item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        /// <summary>
        /// Round-trips through text: the item's ToString output is parsed back into a JsonData
        /// tree. Unlike ToJson there is no null check, so item must be non-null. Parsing also only
        /// succeeds if ToString yields valid JSON.
        /// </summary>
        public static JsonData ToJsonData(this CombatPowerRankMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        /// <summary>
        /// Passes the per-element conversion to the selector-taking ToJsonData overload on the
        /// sequence, so each element goes through the single-item ToJsonData above.
        /// </summary>
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CombatPowerRankMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Only next_combat_power is read, and any other keys in the object are ignored. If the key
        /// is absent, NextCombatPower keeps the value the instance starts with.
        /// </summary>
        public static CombatPowerRankMaster Create(this JsonData jsonData, CombatPowerRankMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            CombatPowerRankMaster item = new CombatPowerRankMaster();
            JsonData obj;
            if (jsonData.TryGetValue("next_combat_power", out obj))
                item.NextCombatPower = (int)obj;
            return item;
        }
        /// <summary>
        /// Uses the same array walk as CollaboMaster: null for input that is not an array, one
        /// entry per element, and a null entry for each element that is not an object.
        /// </summary>
        public static List<CombatPowerRankMaster> Create(this JsonData jsonData, List<CombatPowerRankMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<CombatPowerRankMaster>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((CombatPowerRankMaster)null));
            return list;
        }

        /// <summary>
        /// Same null-to-"null" rule as the other ToJson methods, which matters when a null
        /// CouponMaster is embedded by a caller.
        /// </summary>
        public static string ToJson(this CouponMaster item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this CouponMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CouponMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads seven optional keys. coupon_list_use_flg goes through the bool cast, so it is
        /// expected as a JSON boolean, while the id and count fields are expected as integers.
        /// </summary>
        public static CouponMaster Create(this JsonData jsonData, CouponMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            CouponMaster item = new CouponMaster();
            JsonData obj;
            if (jsonData.TryGetValue("item_id", out obj))
                item.ItemId = (int)obj;
            if (jsonData.TryGetValue("need_coupon", out obj))
                item.NeedCoupon = (int)obj;
            // The string fields CouponScene, CouponListTitle and CouponListText have no else
            // branch. An absent key leaves each of them as constructed rather than null.
            if (jsonData.TryGetValue("coupon_scene", out obj))
                item.CouponScene = (string)obj;
            if (jsonData.TryGetValue("coupon_list_use_flg", out obj))
                item.CouponListUseFlg = (bool)obj;
            if (jsonData.TryGetValue("coupon_list_title", out obj))
                item.CouponListTitle = (string)obj;
            if (jsonData.TryGetValue("coupon_list_text", out obj))
                item.CouponListText = (string)obj;
            if (jsonData.TryGetValue("coupon_image_id", out obj))
                item.CouponImageId = (int)obj;
            return item;
        }
        public static List<CouponMaster> Create(this JsonData jsonData, List<CouponMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<CouponMaster>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((CouponMaster)null));
            return list;
        }

        public static string ToJson(this CpProductMaster item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this CpProductMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CpProductMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// product_id and price are both read as JSON strings, not numbers, so price stays text
        /// exactly as sent. cp is read as an integer and is_exhibition as a boolean.
        /// </summary>
        public static CpProductMaster Create(this JsonData jsonData, CpProductMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            CpProductMaster item = new CpProductMaster();
            JsonData obj;
            if (jsonData.TryGetValue("product_id", out obj))
                item.ProductId = (string)obj;
            if (jsonData.TryGetValue("price", out obj))
                item.Price = (string)obj;
            if (jsonData.TryGetValue("cp", out obj))
                item.Cp = (int)obj;
            if (jsonData.TryGetValue("is_exhibition", out obj))
                item.IsExhibition = (bool)obj;
            // From here on, each string field has an else branch that assigns null. These three
            // message fields are therefore null whenever their key is absent, whatever the
            // constructor assigned, and an empty string only appears when the JSON itself carries
            // one.
            if (jsonData.TryGetValue("bonus_point_message", out obj))
                item.BonusPointMessage = (string)obj;
            else
                item.BonusPointMessage = null;
            if (jsonData.TryGetValue("discount_message", out obj))
                item.DiscountMessage = (string)obj;
            else
                item.DiscountMessage = null;
            if (jsonData.TryGetValue("description", out obj))
                item.Description = (string)obj;
            else
                item.Description = null;
            return item;
        }
        public static List<CpProductMaster> Create(this JsonData jsonData, List<CpProductMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<CpProductMaster>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((CpProductMaster)null));
            return list;
        }

        public static string ToJson(this CurrentWarMatchInfo item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this CurrentWarMatchInfo item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<CurrentWarMatchInfo> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Mixes scalar fields, a nested list and a nested object. Each nested value is handed to
        /// the Create overload for its own type, so a single call fills the whole match structure.
        /// </summary>
        public static CurrentWarMatchInfo Create(this JsonData jsonData, CurrentWarMatchInfo dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            CurrentWarMatchInfo item = new CurrentWarMatchInfo();
            JsonData obj;
            if (jsonData.TryGetValue("war_state", out obj))
                item.WarState = (int)obj;
            if (jsonData.TryGetValue("strife_id", out obj))
                item.StrifeId = (int)obj;
            // The nested array goes through the List<StrifeTeamInfo> overload. If that overload
            // follows the array pattern used in this class, a value that is not an array also ends
            // up as null, just as an absent key does.
            if (jsonData.TryGetValue("team_strife_list", out obj))
                item.TeamStrifeList = obj.Create((List<StrifeTeamInfo>)null);
            else
                item.TeamStrifeList = null;
            // The times and the date are kept as raw strings, and no parsing happens here. Their
            // format is whatever the JSON carries, and each one is null when its key is absent.
            if (jsonData.TryGetValue("war_matching_time", out obj))
                item.WarMatchingTime = (string)obj;
            else
                item.WarMatchingTime = null;
            if (jsonData.TryGetValue("war_matching_condition", out obj))
                item.WarMatchingCondition = (string)obj;
            else
                item.WarMatchingCondition = null;
            if (jsonData.TryGetValue("war_preparation_end_time", out obj))
                item.WarPreparationEndTime = (string)obj;
            else
                item.WarPreparationEndTime = null;
            if (jsonData.TryGetValue("war_start_time", out obj))
                item.WarStartTime = (string)obj;
            else
                item.WarStartTime = null;
            if (jsonData.TryGetValue("war_end_time", out obj))
                item.WarEndTime = (string)obj;
            else
                item.WarEndTime = null;
            if (jsonData.TryGetValue("next_ranking_update_date", out obj))
                item.NextRankingUpdateDate = (string)obj;
            else
                item.NextRankingUpdateDate = null;
            // When my_rank is absent, MyRank is null. When it is present, the object is read by
            // the RankingEntry overload of Create.
            if (jsonData.TryGetValue("my_rank", out obj))
                item.MyRank = obj.Create((RankingEntry)null);
            else
                item.MyRank = null;
            return item;
        }
        public static List<CurrentWarMatchInfo> Create(this JsonData jsonData, List<CurrentWarMatchInfo> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<CurrentWarMatchInfo>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((CurrentWarMatchInfo)null));
            return list;
        }

        /// <summary>
        /// Same pattern as the other ToJson methods: a null DelayQueue becomes "null", and any
        /// other instance is rendered by its ToString.
        /// </summary>
        public static string ToJson(this DelayQueue item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DelayQueue item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DelayQueue> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Reads two integer keys. An absent key leaves its field at the instance's starting value,
        /// because neither field has an else branch.
        /// </summary>
        public static DelayQueue Create(this JsonData jsonData, DelayQueue dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DelayQueue item = new DelayQueue();
            JsonData obj;
            if (jsonData.TryGetValue("queue_id", out obj))
                item.QueueId = (int)obj;
            if (jsonData.TryGetValue("queue_detail_type", out obj))
                item.QueueDetailType = (int)obj;
            return item;
        }
        public static List<DelayQueue> Create(this JsonData jsonData, List<DelayQueue> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DelayQueue>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DelayQueue)null));
            return list;
        }

        public static string ToJson(this DependenceFacilityMaster item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DependenceFacilityMaster item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DependenceFacilityMaster> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// The three integer requirements and the boolean local_flg are each optional. None of them
        /// is reset when its key is missing.
        /// </summary>
        public static DependenceFacilityMaster Create(this JsonData jsonData, DependenceFacilityMaster dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DependenceFacilityMaster item = new DependenceFacilityMaster();
            JsonData obj;
            if (jsonData.TryGetValue("facility_id", out obj))
                item.FacilityId = (int)obj;
            if (jsonData.TryGetValue("level_required", out obj))
                item.LevelRequired = (int)obj;
            if (jsonData.TryGetValue("count_required", out obj))
                item.CountRequired = (int)obj;
            if (jsonData.TryGetValue("local_flg", out obj))
                item.LocalFlg = (bool)obj;
            return item;
        }
        public static List<DependenceFacilityMaster> Create(this JsonData jsonData, List<DependenceFacilityMaster> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DependenceFacilityMaster>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DependenceFacilityMaster)null));
            return list;
        }

        public static string ToJson(this DependenceFacilityMasterGroup item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DependenceFacilityMasterGroup item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DependenceFacilityMasterGroup> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Nests a list of DependenceFacilityMaster read through the list overload earlier in this
        /// class. For example,
        /// {"dependence_type":1,"dependence_facility_mst":[{"facility_id":3,"level_required":2}]}
        /// gives DependenceType 1 and a one-entry list whose entry has FacilityId 3 and
        /// LevelRequired 2.
        /// </summary>
        public static DependenceFacilityMasterGroup Create(this JsonData jsonData, DependenceFacilityMasterGroup dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DependenceFacilityMasterGroup item = new DependenceFacilityMasterGroup();
            JsonData obj;
            // There is no else branch here. An absent key leaves DependenceFacilityMst as
            // constructed, while a present value that is not an array sets it to null through the
            // list overload.
            if (jsonData.TryGetValue("dependence_facility_mst", out obj))
                item.DependenceFacilityMst = obj.Create((List<DependenceFacilityMaster>)null);
            if (jsonData.TryGetValue("dependence_type", out obj))
                item.DependenceType = (int)obj;
            return item;
        }
        public static List<DependenceFacilityMasterGroup> Create(this JsonData jsonData, List<DependenceFacilityMasterGroup> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DependenceFacilityMasterGroup>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DependenceFacilityMasterGroup)null));
            return list;
        }

        public static string ToJson(this DrawnLotCard item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DrawnLotCard item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DrawnLotCard> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// Splits its fields into two groups. Nullable fields are reset to null when their key is
        /// absent, while plain int and bool fields keep their starting value. Only the nullable
        /// ones can show that a value was not sent.
        /// </summary>
        public static DrawnLotCard Create(this JsonData jsonData, DrawnLotCard dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DrawnLotCard item = new DrawnLotCard();
            JsonData obj;
            // DrawnCardId, RewardId, AssistAbilityId, AssistAbilityLevel and IsNew all follow the
            // nullable rule. CardNumber, AbilityId, IsMaximalStatus, SkillLevel and CanTweet do
            // not.
            if (jsonData.TryGetValue("drawn_card_id", out obj))
                item.DrawnCardId = (int?)obj;
            else
                item.DrawnCardId = null;
            if (jsonData.TryGetValue("card_number", out obj))
                item.CardNumber = (int)obj;
            // Skills are read through the List<Skill> overload, and Skills is set to null when the
            // key is absent.
            if (jsonData.TryGetValue("skills", out obj))
                item.Skills = obj.Create((List<Skill>)null);
            else
                item.Skills = null;
            if (jsonData.TryGetValue("reward_id", out obj))
                item.RewardId = (int?)obj;
            else
                item.RewardId = null;
            if (jsonData.TryGetValue("ability_id", out obj))
                item.AbilityId = (int)obj;
            if (jsonData.TryGetValue("assist_ability_id", out obj))
                item.AssistAbilityId = (int?)obj;
            else
                item.AssistAbilityId = null;
            if (jsonData.TryGetValue("is_maximal_status", out obj))
                item.IsMaximalStatus = (bool)obj;
            if (jsonData.TryGetValue("skill_level", out obj))
                item.SkillLevel = (int)obj;
            if (jsonData.TryGetValue("assist_ability_level", out obj))
                item.AssistAbilityLevel = (int?)obj;
            else
                item.AssistAbilityLevel = null;
            if (jsonData.TryGetValue("indemnity_message", out obj))
                item.IndemnityMessage = (string)obj;
            else
                item.IndemnityMessage = null;
            // can_tweet has no else branch, so CanTweet keeps its starting value when the key is
            // missing.
            if (jsonData.TryGetValue("can_tweet", out obj))
                item.CanTweet = (bool)obj;
            if (jsonData.TryGetValue("is_new", out obj))
                item.IsNew = (bool?)obj;
            else
                item.IsNew = null;
            return item;
        }
        public static List<DrawnLotCard> Create(this JsonData jsonData, List<DrawnLotCard> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DrawnLotCard>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DrawnLotCard)null));
            return list;
        }

        public static string ToJson(this DuelDeck item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DuelDeck item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DuelDeck> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// The card_id handling differs from the other fields. It is copied as a whole through a
        /// text round-trip into a list of nullable ints rather than through a per-element Create.
        /// </summary>
        public static DuelDeck Create(this JsonData jsonData, DuelDeck dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DuelDeck item = new DuelDeck();
            JsonData obj;
            // card_id has three outcomes. An absent key sets CardId to null. A key mapped to a
            // null value is skipped by the obj check, so CardId keeps its starting value. Any
            // other value is converted.
            if (jsonData.TryGetValue("card_id", out obj))
            {
                if (obj != null)
                    item.CardId = LitJson.Solleren.JsonMapper.ToObject<System.Collections.Generic.List<System.Nullable<int>>>(obj.ToJson());
            }
            else
                item.CardId = null;
            if (jsonData.TryGetValue("formation_id", out obj))
                item.FormationId = (int)obj;
            return item;
        }
        public static List<DuelDeck> Create(this JsonData jsonData, List<DuelDeck> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DuelDeck>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DuelDeck)null));
            return list;
        }

        public static string ToJson(this DuelReport item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DuelReport item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DuelReport> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// own and opponent are both read with the DuelUser overload and have no else branch. Each
        /// keeps its starting value when absent and is null when present but not an object.
        /// </summary>
        public static DuelReport Create(this JsonData jsonData, DuelReport dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DuelReport item = new DuelReport();
            JsonData obj;
            if (jsonData.TryGetValue("duel_id", out obj))
                item.DuelId = (int)obj;
            if (jsonData.TryGetValue("date", out obj))
                item.Date = (string)obj;
            if (jsonData.TryGetValue("is_victory", out obj))
                item.IsVictory = (bool)obj;
            if (jsonData.TryGetValue("title", out obj))
                item.Title = (string)obj;
            if (jsonData.TryGetValue("own", out obj))
                item.Own = obj.Create((DuelUser)null);
            if (jsonData.TryGetValue("opponent", out obj))
                item.Opponent = obj.Create((DuelUser)null);
            // The rank points before and after the duel are stored separately. No difference is
            // computed here.
            if (jsonData.TryGetValue("before_rank_point", out obj))
                item.BeforeRankPoint = (int)obj;
            if (jsonData.TryGetValue("after_rank_point", out obj))
                item.AfterRankPoint = (int)obj;
            if (jsonData.TryGetValue("present_message", out obj))
                item.PresentMessage = (string)obj;
            else
                item.PresentMessage = null;
            // IsRankUpOrDown is a nullable bool, so it is null when the key is missing, which is
            // separate from an explicit false.
            if (jsonData.TryGetValue("is_rank_up_or_down", out obj))
                item.IsRankUpOrDown = (bool?)obj;
            else
                item.IsRankUpOrDown = null;
            // The reward list is read by the List<RewardItem> overload and is reset to null when
            // the key is absent.
            if (jsonData.TryGetValue("reward", out obj))
                item.Reward = obj.Create((List<RewardItem>)null);
            else
                item.Reward = null;
            if (jsonData.TryGetValue("advice_message", out obj))
                item.AdviceMessage = (string)obj;
            else
                item.AdviceMessage = null;
            if (jsonData.TryGetValue("goddess_message", out obj))
                item.GoddessMessage = (string)obj;
            else
                item.GoddessMessage = null;
            // The nested league report is read by its own Create overload and is null when the key
            // is absent.
            if (jsonData.TryGetValue("league_duel_report", out obj))
                item.LeagueDuelReport = obj.Create((LeagueDuelReport)null);
            else
                item.LeagueDuelReport = null;
            return item;
        }
        public static List<DuelReport> Create(this JsonData jsonData, List<DuelReport> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DuelReport>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DuelReport)null));
            return list;
        }

        public static string ToJson(this DuelUser item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        public static JsonData ToJsonData(this DuelUser item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<DuelUser> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
        /// <summary>
        /// battle_type is the only nullable field and the only one reset to null when missing.
        /// grade, formation_id, name, combat_power and card keep their starting values when absent.
        /// </summary>
        public static DuelUser Create(this JsonData jsonData, DuelUser dummy)
        {
            if (jsonData == null || jsonData.IsObject == false) return null;
            DuelUser item = new DuelUser();
            JsonData obj;
            if (jsonData.TryGetValue("grade", out obj))
                item.Grade = (int)obj;
            if (jsonData.TryGetValue("battle_type", out obj))
                item.BattleType = (int?)obj;
            else
                item.BattleType = null;
            if (jsonData.TryGetValue("formation_id", out obj))
                item.FormationId = (int)obj;
            if (jsonData.TryGetValue("name", out obj))
                item.Name = (string)obj;
            if (jsonData.TryGetValue("combat_power", out obj))
                item.CombatPower = (int)obj;
            // The card list goes through the List<CardAndHp> overload, and it has no else branch
            // for an absent key.
            if (jsonData.TryGetValue("card", out obj))
                item.Card = obj.Create((List<CardAndHp>)null);
            return item;
        }
        public static List<DuelUser> Create(this JsonData jsonData, List<DuelUser> dummy)
        {
            if (jsonData == null || jsonData.IsArray == false) return null;
            var list = new List<DuelUser>();
            for (int i = 0; i < jsonData.Count; i++)
                list.Add(jsonData[i].Create((DuelUser)null));
            return list;
        }

        /// <summary>
        /// Only the writing helpers for Dungeon appear in this class. A null Dungeon becomes
        /// "null", and any other instance is rendered by its ToString.
        /// </summary>
        public static string ToJson(this Dungeon item)
        {
            if (item == null)
                return "null";
            return item.ToString();
        }
        /// <summary>
        /// As with the other types, item must be non-null, and its ToString must yield valid JSON
        /// for the parse to succeed.
        /// </summary>
        public static JsonData ToJsonData(this Dungeon item)
        {
            return JsonMapper.ToObject(item.ToString());
        }
        /// <summary>
        /// Converts each Dungeon in the sequence through the single-item ToJsonData above, using
        /// the selector-taking overload.
        /// </summary>
        public static JsonData ToJsonData(this System.Collections.Generic.IEnumerable<Dungeon> list)
        {
            return list.ToJsonData(x => x.ToJsonData());
        }
    }
}
