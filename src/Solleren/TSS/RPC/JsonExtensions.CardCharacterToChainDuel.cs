/*
 * Converts game records between LitJson JsonData trees and typed objects. For each record type, a
 * Create extension reads a JSON object key by key into a new instance, and a list Create maps a
 * JSON array through it element by element. ToJson and ToJsonData go the other way, through the
 * record's ToString text. The dummy argument of every Create is never read; its static type only
 * picks the overload, so callers write data.Create((CardCharacter)null). Nested records go through
 * the Create overload for their type, so one ChainDuel call also walks decks, opponents, reports
 * and bonus lists.
 */
using Solleren.TSS.RPC;
using System.Collections.Generic;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
        public static partial class JsonExtensions {
                /// <summary>
                /// Builds a CardAssistAbilityMaster from a JSON object. Returns null when the input
                /// is null or is not an object (an array or a scalar), so callers must handle a
                /// null result instead of an exception.
                /// </summary>
                public static CardAssistAbilityMaster Create(this JsonData jsonData, CardAssistAbilityMaster dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new CardAssistAbilityMaster();
                    // One scratch slot shared by every TryGetValue below; each lookup overwrites
                    // it, so it only ever holds the value of the key just tested.
                    JsonData data;
                    // A key missing from the object leaves the property as the new instance holds
                    // it; nothing here records that the key was absent.
                    if (jsonData.TryGetValue("assist_ability_id", out data)) { item.AssistAbilityId = (int)data; }
                    if (jsonData.TryGetValue("group_id", out data)) { item.GroupId = (int)data; }
                    // Lists are converted by writing the sub-tree back to text with ToJson and
                    // parsing it again as List<int>. A present JSON null fails the data != null
                    // test and, like a missing key, leaves the property untouched.
                    if (jsonData.TryGetValue("assist_ability_filter_type_id", out data) && data != null) { item.AssistAbilityFilterTypeId = JsonMapper.ToObject<List<int>>(data.ToJson()); }
                    if (jsonData.TryGetValue("ability_name", out data)) { item.AbilityName = (string)data; }
                    if (jsonData.TryGetValue("ability_comment", out data)) { item.AbilityComment = (string)data; }
                    if (jsonData.TryGetValue("ability_type", out data)) { item.AbilityType = (int)data; }
                    if (jsonData.TryGetValue("ability_rank", out data)) { item.AbilityRank = (int)data; }
                    if (jsonData.TryGetValue("exp", out data) && data != null) { item.Exp = JsonMapper.ToObject<List<int>>(data.ToJson()); }
                    if (jsonData.TryGetValue("material_exp", out data) && data != null) {item.MaterialExp = JsonMapper.ToObject<List<int>>(data.ToJson()); }
                    // Delegates to the List<Expression> overload, which expects a JSON array.
                    // Unlike the integer fields above, a missing key here explicitly sets
                    // Expression to null.
                    if (jsonData.TryGetValue("expression", out data)) { item.Expression = data.Create((List<Expression>)null); }
                    else { item.Expression = null; }
return item;
}
/// <summary>
/// Maps a JSON array through the single-object Create, keeping the element order. A non-array input
/// yields null and an empty array yields an empty list. Any element that is not an object becomes a
/// null entry, e.g. [{...}, 5] gives two items, the second null.
/// </summary>
public static List<CardAssistAbilityMaster> Create(this JsonData jsonData, List<CardAssistAbilityMaster> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<CardAssistAbilityMaster>();
// Indexes with jsonData[i] up to Count, so the list length always equals the array length.
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((CardAssistAbilityMaster)null)); }
return list;
}
                /// <summary>
                /// Returns the literal text "null" for a null reference; otherwise it returns the
                /// record's ToString output, which ToJsonData below parses as JSON text.
                /// </summary>
                public static string ToJson(this CardCharacter item) {
                    return item != null ? item.ToString() : "null";
                }
                /// <summary>
                /// Round-trips through text: the ToString output is parsed back into a JsonData
                /// tree. There is no null branch, so the item must be non-null or calling ToString
                /// throws NullReferenceException.
                /// </summary>
                public static JsonData ToJsonData(this CardCharacter item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                /// <summary>
                /// Passes each element's ToJsonData as the selector to the generic sequence
                /// overload, so every element must be non-null for the same reason.
                /// </summary>
                public static JsonData ToJsonData(this IEnumerable<CardCharacter> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
                /// <summary>
                /// Reads a player-owned card. Plain int, bool and string fields are set only when
                /// their key exists. Most optional fields are set from their key or explicitly
                /// reset to null when the key is missing.
                /// </summary>
                public static CardCharacter Create(this JsonData jsonData, CardCharacter dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new CardCharacter();
                    JsonData data;
                    if (jsonData.TryGetValue("card_number", out data)) { item.CardNumber = (int)data; }
                    if (jsonData.TryGetValue("card_id", out data)) { item.CardId = (int)data; }
                    if (jsonData.TryGetValue("morale", out data)) { item.Morale = (int)data; }
                    if (jsonData.TryGetValue("union_count", out data)) { item.UnionCount = (int)data; }
                    if (jsonData.TryGetValue("arousal_count", out data)) { item.ArousalCount = (int)data; }
                    // duel_registered uses a non-nullable bool cast, while chain_duel_registered
                    // on the next line uses bool?. Only the latter can carry a JSON null through
                    // to its property.
                    if (jsonData.TryGetValue("duel_registered", out data)) { item.DuelRegistered = (bool)data; }
                    if (jsonData.TryGetValue("chain_duel_registered", out data)) { item.ChainDuelRegistered = (bool?)data; }
                    else { item.ChainDuelRegistered = null; }
                    if (jsonData.TryGetValue("exploring_dungeon", out data)) { item.ExploringDungeon = (bool?)data; }
                    else { item.ExploringDungeon = null; }
                    // Status and BonusStatus treat absence differently. A missing status key
                    // leaves Status untouched, while a missing bonus_status key sets BonusStatus
                    // to null. For bonus_status, a present JSON null skips the inner branch and
                    // also leaves the property untouched.
                    if (jsonData.TryGetValue("status", out data) && data != null) { item.Status = JsonMapper.ToObject<List<double>>(data.ToJson()); }
                    if (jsonData.TryGetValue("bonus_status", out data)) { if(data != null) { item.BonusStatus = JsonMapper.ToObject<List<double?>>(data.ToJson()); } }
                    else { item.BonusStatus = null; }
                    if (jsonData.TryGetValue("war_is_tactics_effect", out data)) { if(data != null) { item.WarIsTacticsEffect = JsonMapper.ToObject<List<bool?>>(data.ToJson()); } }
                    else { item.WarIsTacticsEffect = null; }
                    if (jsonData.TryGetValue("limit_break_level", out data)) { item.LimitBreakLevel = (int?)data; }
                    else { item.LimitBreakLevel = null; }
                    if (jsonData.TryGetValue("element_resistance", out data)) { if(data != null) { item.ElementResistance = JsonMapper.ToObject<List<int?>>(data.ToJson()); } }
                    else { item.ElementResistance = null; }
                    if (jsonData.TryGetValue("state_resistance", out data)) { if(data != null) { item.StateResistance = JsonMapper.ToObject<List<int?>>(data.ToJson()); } }
                    else { item.StateResistance = null; }
                    // A nested object, parsed by the AssistAbility overload. The
                    // (AssistAbility)null dummy selects the single-object reader, not a list one.
                    if (jsonData.TryGetValue("assist_ability", out data)) { item.AssistAbility = data.Create((AssistAbility)null); }
                    else { item.AssistAbility = null; }
                    if (jsonData.TryGetValue("assist_target_card_id", out data)) { item.AssistTargetCardId = (int?)data; }
                    else { item.AssistTargetCardId = null; }
                    if (jsonData.TryGetValue("ability_id", out data)) { item.AbilityId = (int)data; }
                    if (jsonData.TryGetValue("troop_count", out data)) { item.TroopCount = (int)data; }
                    // last_recovery_hp_date and last_recovery_morale_date have no else branch,
                    // while every other recovery date here is reset to null when missing. All of
                    // these dates are kept as raw strings, with no parsing.
                    if (jsonData.TryGetValue("last_recovery_hp_date", out data)) { item.LastRecoveryHpDate = (string)data; }
                    if (jsonData.TryGetValue("full_recovery_hp_date", out data)) { item.FullRecoveryHpDate = (string)data; }
                    else { item.FullRecoveryHpDate = null; }
                    if (jsonData.TryGetValue("last_recovery_morale_date", out data)) { item.LastRecoveryMoraleDate = (string)data; }
                    if (jsonData.TryGetValue("full_recovery_morale_date", out data)) { item.FullRecoveryMoraleDate = (string)data; }
                    else { item.FullRecoveryMoraleDate = null; }
                    if (jsonData.TryGetValue("last_recovery_troop_date", out data)) { item.LastRecoveryTroopDate = (string)data; }
                    else { item.LastRecoveryTroopDate = null; }
                    if (jsonData.TryGetValue("full_recovery_troop_date", out data)) { item.FullRecoveryTroopDate = (string)data; }
                    else { item.FullRecoveryTroopDate = null; }
                    if (jsonData.TryGetValue("is_boost_recovery_hp", out data)) { item.IsBoostRecoveryHp = (bool?)data; }
                    else { item.IsBoostRecoveryHp = null; }
                    if (jsonData.TryGetValue("is_boost_recovery_morale", out data)) { item.IsBoostRecoveryMorale = (bool?)data; }
                    else { item.IsBoostRecoveryMorale = null; }
                    if (jsonData.TryGetValue("is_boost_recovery_troop", out data)) { item.IsBoostRecoveryTroop = (bool?)data; }
                    else { item.IsBoostRecoveryTroop = null; }
                    // Same split as bonus_status: only a missing key clears WarMaxBonusStatus, and
                    // a present JSON null leaves it as it was.
                    if (jsonData.TryGetValue("war_max_bonus_status", out data)) { if(data != null) { item.WarMaxBonusStatus = JsonMapper.ToObject<List<double?>>(data.ToJson()); } }
                    else { item.WarMaxBonusStatus = null; }
                    if (jsonData.TryGetValue("village_skill_cooldown_date", out data)) { item.VillageSkillCooldownDate = (string)data; }
                    else { item.VillageSkillCooldownDate = null; }
                    if (jsonData.TryGetValue("village_skill_effect_end_date", out data)) { item.VillageSkillEffectEndDate = (string)data; }
                    else { item.VillageSkillEffectEndDate = null; }
                    if (jsonData.TryGetValue("protect_flg", out data)) { item.ProtectFlg = (bool)data; }
                    // Skill has no else branch, so a missing key leaves it as constructed, not
                    // null. A present value goes to the List<Skill> overload.
                    if (jsonData.TryGetValue("skill", out data)) { item.Skill = data.Create((List<Skill>)null); }
return item;
}
/// <summary>
/// Array form of the owned-card reader, with the same null, empty and non-object-element behaviour
/// as the assist ability list reader above.
/// </summary>
public static List<CardCharacter> Create(this JsonData jsonData, List<CardCharacter> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<CardCharacter>();
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((CardCharacter)null)); }
return list;
}
                /// <summary>
                /// Same null-to-"null" text rule as the other ToJson extensions.
                /// </summary>
                public static string ToJson(this CardCharacterMaster item) {
                    return item != null ? item.ToString() : "null";
                }
                public static JsonData ToJsonData(this CardCharacterMaster item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                public static JsonData ToJsonData(this IEnumerable<CardCharacterMaster> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
                /// <summary>
                /// Reads the static definition of a card, keyed by card_number like the owned-card
                /// record. It also carries rarity, element, status curves, limit break and arousal
                /// settings.
                /// </summary>
                public static CardCharacterMaster Create(this JsonData jsonData, CardCharacterMaster dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new CardCharacterMaster();
                    JsonData data;
                    if (jsonData.TryGetValue("card_number", out data)) { item.CardNumber = (int)data; }
                    if (jsonData.TryGetValue("character_id", out data)) { item.CharacterId = (int)data; }
                    if (jsonData.TryGetValue("card_type", out data)) { item.CardType = (int)data; }
                    if (jsonData.TryGetValue("character_name", out data)) { item.CharacterName = (string)data; }
                    // The rarity is decoded by the Create overload for Rarity; default(Rarity) is
                    // only the overload selector.
                    if (jsonData.TryGetValue("rarity", out data)) { item.Rarity = data.Create(default(Rarity)); }
                    // Cost accepts both numeric forms. A JSON 2.5 reports IsDouble and is read
                    // through the double cast, while a JSON 3 takes the int cast before
                    // assignment.
                    if (jsonData.TryGetValue("cost", out data)) { if((data != null && data.IsDouble)) { item.Cost = (double)data; } else { item.Cost = (int)data; } }
                    // Element.None is passed only to select the Element overload.
                    if (jsonData.TryGetValue("element", out data)) { item.Element = data.Create(Element.None); }
                    if (jsonData.TryGetValue("illustrator_name", out data)) { item.IllustratorName = (string)data; }
                    if (jsonData.TryGetValue("cv_name", out data)) { item.CvName = (string)data; }
                    else { item.CvName = null; }
                    if (jsonData.TryGetValue("image_path", out data)) { item.ImagePath = (string)data; }
                    else { item.ImagePath = null; }
                    if (jsonData.TryGetValue("publication_date", out data)) { item.PublicationDate = (string)data; }
                    else { item.PublicationDate = null; }
                    // The status arrays keep nullable double entries. Only a missing key clears
                    // the list; a present JSON null skips the inner branch and leaves it as
                    // constructed.
                    if (jsonData.TryGetValue("base_status", out data)) { if(data != null) { item.BaseStatus = JsonMapper.ToObject<List<double?>>(data.ToJson()); } }
                    else { item.BaseStatus = null; }
                    if (jsonData.TryGetValue("limit_status", out data)) { if(data != null) { item.LimitStatus = JsonMapper.ToObject<List<double?>>(data.ToJson()); } }
                    else { item.LimitStatus = null; }
                    if (jsonData.TryGetValue("limit_break_max_level", out data)) { item.LimitBreakMaxLevel = (int?)data; }
                    else { item.LimitBreakMaxLevel = null; }
                    if (jsonData.TryGetValue("limit_break", out data)) { if(data != null) { item.LimitBreak = JsonMapper.ToObject<List<double?>>(data.ToJson()); } }
                    else { item.LimitBreak = null; }
                    // An array of optional rarities, parsed by the List<Rarity?> overload; a
                    // missing key sets the list to null.
                    if (jsonData.TryGetValue("limit_break_target_rarity", out data)) { item.LimitBreakTargetRarity = data.Create((List<Rarity?>)null); }
                    else { item.LimitBreakTargetRarity = null; }
                    // The nullable dummy selects the Element? overload, distinct from the
                    // non-nullable one used for element above.
                    if (jsonData.TryGetValue("limit_break_target_element", out data)) { item.LimitBreakTargetElement = data.Create((Element?)null); }
                    else { item.LimitBreakTargetElement = null; }
                    if (jsonData.TryGetValue("arousal_card_number", out data)) { item.ArousalCardNumber = (int?)data; }
                    else { item.ArousalCardNumber = null; }
                    if (jsonData.TryGetValue("arousal_standard_rarity", out data)) { item.ArousalStandardRarity = data.Create((Rarity?)null); }
                    else { item.ArousalStandardRarity = null; }
                    if (jsonData.TryGetValue("arousal_range_type", out data)) { item.ArousalRangeType = data.Create((ArousalRangeType?)null); }
                    else { item.ArousalRangeType = null; }
                    if (jsonData.TryGetValue("base_element_resistance", out data)) { if(data != null) { item.BaseElementResistance = JsonMapper.ToObject<List<int?>>(data.ToJson()); } }
                    else { item.BaseElementResistance = null; }
                    if (jsonData.TryGetValue("base_state_resistance", out data)) { if(data != null) { item.BaseStateResistance = JsonMapper.ToObject<List<int?>>(data.ToJson()); } }
                    else { item.BaseStateResistance = null; }
                    // skill_id is a plain int set only when present, while the neighbouring
                    // skill_level is nullable and reset to null when missing.
                    if (jsonData.TryGetValue("skill_id", out data)) { item.SkillId = (int)data; }
                    if (jsonData.TryGetValue("skill_level", out data)) { item.SkillLevel = (int?)data; }
                    else { item.SkillLevel = null; }
                    if (jsonData.TryGetValue("assist_ability", out data)) { item.AssistAbility = data.Create((AssistAbility)null); }
                    else { item.AssistAbility = null; }
                    // Unlike the owned-card reader, where ability_id is a plain int, here it is
                    // int? and cleared when absent.
                    if (jsonData.TryGetValue("ability_id", out data)) { item.AbilityId = (int?)data; }
                    else { item.AbilityId = null; }
                    if (jsonData.TryGetValue("collabo_id", out data)) { item.CollaboId = (int?)data; }
                    else { item.CollaboId = null; }
return item;
}
/// <summary>
/// Array form of the master reader; a non-array input yields null.
/// </summary>
public static List<CardCharacterMaster> Create(this JsonData jsonData, List<CardCharacterMaster> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<CardCharacterMaster>();
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((CardCharacterMaster)null)); }
return list;
}
                public static string ToJson(this CardRarityCollaboPointBonus item) {
                    return item != null ? item.ToString() : "null";
                }
                public static JsonData ToJsonData(this CardRarityCollaboPointBonus item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                public static JsonData ToJsonData(this IEnumerable<CardRarityCollaboPointBonus> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
                /// <summary>
                /// Pairs a rarity with an integer bonus_percent. Both are plain fields, left as
                /// constructed when their key is absent.
                /// </summary>
                public static CardRarityCollaboPointBonus Create(this JsonData jsonData, CardRarityCollaboPointBonus dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new CardRarityCollaboPointBonus();
                    JsonData data;
                    if (jsonData.TryGetValue("rarity", out data)) { item.Rarity = data.Create(default(Rarity)); }
                    if (jsonData.TryGetValue("bonus_percent", out data)) { item.BonusPercent = (int)data; }
return item;
}
/// <summary>
/// Parses the card_rarity_collabo_point_bonus_list array that the ChainDuel reader below delegates
/// to.
/// </summary>
public static List<CardRarityCollaboPointBonus> Create(this JsonData jsonData, List<CardRarityCollaboPointBonus> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<CardRarityCollaboPointBonus>();
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((CardRarityCollaboPointBonus)null)); }
return list;
}
                public static string ToJson(this CardRarityMaster item) {
                    return item != null ? item.ToString() : "null";
                }
                public static JsonData ToJsonData(this CardRarityMaster item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                public static JsonData ToJsonData(this IEnumerable<CardRarityMaster> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
                /// <summary>
                /// Reads per-rarity settings. union_bonus accepts a double or an integer the way
                /// cost does, and the two per-cost tables are parsed as integer lists.
                /// </summary>
                public static CardRarityMaster Create(this JsonData jsonData, CardRarityMaster dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new CardRarityMaster();
                    JsonData data;
                    if (jsonData.TryGetValue("rarity", out data)) { item.Rarity = data.Create(default(Rarity)); }
                    // Same IsDouble branch as cost: a JSON 0.5 is read through the double cast, a
                    // JSON 1 through the int cast.
                    if (jsonData.TryGetValue("union_bonus", out data)) { if((data != null && data.IsDouble)) { item.UnionBonus = (double)data; } else { item.UnionBonus = (int)data; } }
                    if (jsonData.TryGetValue("price", out data)) { item.Price = (int)data; }
                    // The null test sits inside the condition, so a present JSON null and a
                    // missing key both leave these lists untouched.
                    if (jsonData.TryGetValue("required_mana_by_cost", out data) && data != null) { item.RequiredManaByCost = JsonMapper.ToObject<List<int>>(data.ToJson()); }
                    if (jsonData.TryGetValue("required_time_by_cost", out data) && data != null) { item.RequiredTimeByCost = JsonMapper.ToObject<List<int>>(data.ToJson()); }
return item;
}
public static List<CardRarityMaster> Create(this JsonData jsonData, List<CardRarityMaster> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<CardRarityMaster>();
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((CardRarityMaster)null)); }
return list;
}
                public static string ToJson(this ChainDuel item) {
                    return item != null ? item.ToString() : "null";
                }
                public static JsonData ToJsonData(this ChainDuel item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                public static JsonData ToJsonData(this IEnumerable<ChainDuel> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
                /// <summary>
                /// Reads the top-level chain duel state: banner and schedule strings, win and lose
                /// counts, rating and rank. It also reads nested decks, the next opponent, reports
                /// and collabo bonus data, each handed to its own Create overload.
                /// </summary>
                public static ChainDuel Create(this JsonData jsonData, ChainDuel dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new ChainDuel();
                    JsonData data;
                    if (jsonData.TryGetValue("banner_image_name", out data)) { item.BannerImageName = (string)data; }
                    // The schedule times stay as raw strings; a missing key makes them null.
                    if (jsonData.TryGetValue("next_duel_time", out data)) { item.NextDuelTime = (string)data; }
                    else { item.NextDuelTime = null; }
                    if (jsonData.TryGetValue("next_match_time", out data)) { item.NextMatchTime = (string)data; }
                    else { item.NextMatchTime = null; }
                    if (jsonData.TryGetValue("record_win", out data)) { item.RecordWin = (int)data; }
                    if (jsonData.TryGetValue("record_lose", out data)) { item.RecordLose = (int)data; }
                    if (jsonData.TryGetValue("remain_match_count", out data)) { item.RemainMatchCount = (int)data; }
                    if (jsonData.TryGetValue("rating", out data)) { item.Rating = (int)data; }
                    if (jsonData.TryGetValue("rank", out data)) { item.Rank = (int)data; }
                    // decks has no else branch, so a missing key leaves Decks as constructed.
                    // next_opponent, chain_duel_report and the bonus list below are reset to null
                    // instead.
                    if (jsonData.TryGetValue("decks", out data)) { item.Decks = data.Create((List<DuelDeck>)null); }
                    if (jsonData.TryGetValue("next_opponent", out data)) { item.NextOpponent = data.Create((ChainDuelOpponent)null); }
                    else { item.NextOpponent = null; }
                    if (jsonData.TryGetValue("card_was_lost", out data)) { item.CardWasLost = (bool)data; }
                    // order_names uses the combined presence-and-null test, so this reader never
                    // clears it. The strings are read by parsing the sub-tree's JSON text again.
                    if (jsonData.TryGetValue("order_names", out data) && data != null) { item.OrderNames = JsonMapper.ToObject<List<string>>(data.ToJson()); }
                    if (jsonData.TryGetValue("chain_duel_report", out data)) { item.ChainDuelReport = data.Create((List<ChainDuelReport>)null); }
                    else { item.ChainDuelReport = null; }
                    if (jsonData.TryGetValue("card_rarity_collabo_point_bonus_list", out data)) { item.CardRarityCollaboPointBonusList = data.Create((List<CardRarityCollaboPointBonus>)null); }
                    else { item.CardRarityCollaboPointBonusList = null; }
                    // Only a missing key clears the flag list; a present JSON null skips the inner
                    // branch and leaves the list as constructed.
                    if (jsonData.TryGetValue("collabo_bonus_unit_flags", out data)) { if(data != null) { item.CollaboBonusUnitFlags = JsonMapper.ToObject<List<bool?>>(data.ToJson()); } }
                    else { item.CollaboBonusUnitFlags = null; }
return item;
}
public static List<ChainDuel> Create(this JsonData jsonData, List<ChainDuel> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<ChainDuel>();
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((ChainDuel)null)); }
return list;
}
                public static string ToJson(this ChainDuelBattle item) {
                    return item != null ? item.ToString() : "null";
                }
                public static JsonData ToJsonData(this ChainDuelBattle item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                public static JsonData ToJsonData(this IEnumerable<ChainDuelBattle> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
                /// <summary>
                /// Reads one battle result: a victory flag plus the own and opponent decks, both
                /// parsed by the ChainDuelReportDeck overload.
                /// </summary>
                public static ChainDuelBattle Create(this JsonData jsonData, ChainDuelBattle dummy) {
                    if (jsonData == null ||!jsonData.IsObject) { return null; }
                    var item = new ChainDuelBattle();
                    JsonData data;
                    if (jsonData.TryGetValue("is_victory", out data)) { item.IsVictory = (bool)data; }
                    if (jsonData.TryGetValue("own", out data)) { item.Own = data.Create((ChainDuelReportDeck)null); }
                    if (jsonData.TryGetValue("opponent", out data)) { item.Opponent = data.Create((ChainDuelReportDeck)null); }
return item;
}
/// <summary>
/// Array form of the battle reader; any element that is not an object becomes a null entry.
/// </summary>
public static List<ChainDuelBattle> Create(this JsonData jsonData, List<ChainDuelBattle> dummy) {
if (jsonData == null ||!jsonData.IsArray) { return null; }
var list = new List<ChainDuelBattle>();
for (int i = 0; i < jsonData.Count; i++) { list.Add(jsonData[i].Create((ChainDuelBattle)null)); }
return list;
}
                /// <summary>
                /// Serialization side for the opponent record that ChainDuel.NextOpponent holds,
                /// with the same "null" text rule as the other ToJson extensions.
                /// </summary>
                public static string ToJson(this ChainDuelOpponent item) {
                    return item != null ? item.ToString() : "null";
                }
                /// <summary>
                /// Parses the opponent's ToString text; the opponent must be non-null, as with the
                /// other ToJsonData extensions.
                /// </summary>
                public static JsonData ToJsonData(this ChainDuelOpponent item) {
                    return JsonMapper.ToObject(item.ToString());
                }
                public static JsonData ToJsonData(this IEnumerable<ChainDuelOpponent> list) {
                    return list.ToJsonData(x => x.ToJsonData());
                }
        }
}
