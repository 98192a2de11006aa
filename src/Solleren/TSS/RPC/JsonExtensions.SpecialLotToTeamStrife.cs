/*
 * Converts between LitJson JsonData trees and a set of RPC data types: SmallMasters, special lot,
 * split-union, strife team, taking-over world and team member records. Each type gets a Create
 * overload that copies known snake_case keys from a JSON object into a new instance. Each type
 * except SmallMasters also gets ToJson and ToJsonData helpers that work from the item's own
 * ToString text. List overloads walk a JSON array and call the single-item Create for each
 * element, and nested records are built by calling the matching Create for their type. Callers
 * choose a target type by passing a typed null as the second argument, because C# cannot pick an
 * overload from the return type alone.
 */
using System.Collections.Generic;
using LitJson.Solleren;

#pragma warning disable 162, 219, 414

namespace Solleren.TSS.RPC
{
public static partial class JsonExtensions
{
	/// <summary>
	/// Builds a SmallMasters from a JSON object; the dummy argument is never read and only selects
	/// this overload. Keys are looked up one by one, so their order in the JSON does not matter,
	/// and a missing key leaves that property as a fresh instance has it.
	/// </summary>
	public static SmallMasters Create(this JsonData jsonData, SmallMasters dummy)
	{
		// A null node or any non-object node (array, string, number) gives null rather than an
		// empty SmallMasters, so callers must handle a null result.
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new SmallMasters();
		// One out variable is reused for every lookup; each TryGetValue overwrites it before it is
		// read.
		JsonData json;
		// List-valued masters go through the List<T> Create overloads, which return null when the
		// value is present but not a JSON array.
		if (jsonData.TryGetValue("territory_level_master", out json))
			obj.TerritoryLevelMaster = json.Create((List<TerritoryLevelMaster>)null);
		if (jsonData.TryGetValue("combat_power_rank_master", out json))
			obj.CombatPowerRankMaster = json.Create((List<CombatPowerRankMaster>)null);
		if (jsonData.TryGetValue("union_cost_master", out json))
			obj.UnionCostMaster = json.Create((List<UnionCostMaster>)null);
		if (jsonData.TryGetValue("card_rarity_master", out json))
			obj.CardRarityMaster = json.Create((List<CardRarityMaster>)null);
		if (jsonData.TryGetValue("formation_master", out json))
			obj.FormationMaster = json.Create((List<FormationMaster>)null);
		// The int list is re-serialized to text and parsed again by JsonMapper as List<int>,
		// rather than by a Create overload; the extra json != null check skips a key whose stored
		// node is null, which would otherwise fail on json.ToJson().
		if (jsonData.TryGetValue("require_fame_for_village_master", out json) && json != null)  obj.RequireFameForVillageMaster = JsonMapper.ToObject<List<int>>(json.ToJson());
		if (jsonData.TryGetValue("element_compatibility_master", out json))
			obj.ElementCompatibilityMaster = json.Create((List<ElementCompatibility>)null);
		// Scalar settings use JsonData's explicit int conversion, so the value under each of these
		// keys has to be an integer node.
		if (jsonData.TryGetValue("train_troop_count_max", out json))
			obj.TrainTroopCountMax = (int)json;
		if (jsonData.TryGetValue("reduce_time_dungeon_hunt_master", out json))
			obj.ReduceTimeDungeonHuntMaster = json.Create((ReduceTimeDungeonHuntMaster)null);
		if (jsonData.TryGetValue("seconds_of_village_to_territory", out json))
			obj.SecondsOfVillageToTerritory = (int)json;
		if (jsonData.TryGetValue("seconds_of_remove_territory", out json))
			obj.SecondsOfRemoveTerritory = (int)json;
		if (jsonData.TryGetValue("skill_stock_limit", out json))
			obj.SkillStockLimit = (int)json;
		if (jsonData.TryGetValue("card_extend_max", out json))
			obj.CardExtendMax = (int)json;
		if (jsonData.TryGetValue("world_map_size", out json))
			obj.WorldMapSize = (int)json;
		if (jsonData.TryGetValue("base_capture_registration_max", out json))
			obj.BaseCaptureRegistrationMax = (int)json;
		if (jsonData.TryGetValue("base_capture_show_dispatch_max", out json))
			obj.BaseCaptureShowDispatchMax = (int)json;
		if (jsonData.TryGetValue("bookmark_count_max", out json))
			obj.BookmarkCountMax = (int)json;
		if (jsonData.TryGetValue("alliance_bookmark_count_max", out json))
			obj.AllianceBookmarkCountMax = (int)json;
		if (jsonData.TryGetValue("up_deck_cost_num", out json))
			obj.UpDeckCostNum = (int)json;
		if (jsonData.TryGetValue("war_setting_master", out json))
			obj.WarSettingMaster = json.Create((WarSettingMaster)null);
		// strife_setting_master is read with the same WarSettingMaster parser as
		// war_setting_master, so both properties share one shape.
		if (jsonData.TryGetValue("strife_setting_master", out json))
			obj.StrifeSettingMaster = json.Create((WarSettingMaster)null);
		// For this key, and for voice_master and limited_item_set_master, an absent key assigns
		// null explicitly, so the property is null no matter what a new instance would hold.
		if (jsonData.TryGetValue("important_installations_master", out json))
			obj.ImportantInstallationsMaster = json.Create((ImportantInstallationsMaster)null);
		else
		    obj.ImportantInstallationsMaster = null;
		if (jsonData.TryGetValue("troop_effect_ratio", out json))
			obj.TroopEffectRatio = json.Create((TroopEffectRatio)null);
		if (jsonData.TryGetValue("default_skill_max_level", out json))
			obj.DefaultSkillMaxLevel = (int)json;
		if (jsonData.TryGetValue("second_skill_max_level", out json))
			obj.SecondSkillMaxLevel = (int)json;
		if (jsonData.TryGetValue("tower_stamina_recovery_duration", out json))
			obj.TowerStaminaRecoveryDuration = (int)json;
		if (jsonData.TryGetValue("stamina_max", out json))
			obj.StaminaMax = (int)json;
		if (jsonData.TryGetValue("strife_rank_win_count", out json) && json != null)  obj.StrifeRankWinCount = JsonMapper.ToObject<List<int>>(json.ToJson());
		if (jsonData.TryGetValue("collabo_master", out json))
			obj.CollaboMaster = json.Create((List<CollaboMaster>)null);
		if (jsonData.TryGetValue("voice_master", out json))
			obj.VoiceMaster = json.Create((List<VoiceMaster>)null);
		else
		    obj.VoiceMaster = null;
		if (jsonData.TryGetValue("coupon_master", out json))
			obj.CouponMaster = json.Create((List<CouponMaster>)null);
		if (jsonData.TryGetValue("item_stock_keep_enchant_image_id", out json))
			obj.ItemStockKeepEnchantImageId = (int)json;
		if (jsonData.TryGetValue("chat_setting_master", out json))
			obj.ChatSettingMaster = json.Create((ChatSettingMaster)null);
		if (jsonData.TryGetValue("limited_item_set_master", out json))
			obj.LimitedItemSetMaster = json.Create((List<LimitedItemSetMaster>)null);
		else
		    obj.LimitedItemSetMaster = null;
		if (jsonData.TryGetValue("assist_setting_master", out json))
			obj.AssistSettingMaster = json.Create((AssistSettingMaster)null);
		if (jsonData.TryGetValue("alliance_experience_word_master", out json))
			obj.AllianceExperienceWordMaster = json.Create((List<AllianceWordMaster>)null);
		if (jsonData.TryGetValue("alliance_mood_word_master", out json))
			obj.AllianceMoodWordMaster = json.Create((List<AllianceWordMaster>)null);
		return obj;
	}

	/// <summary>
	/// Turns a JSON array into a list of SmallMasters; a null or non-array node gives null instead
	/// of an empty list.
	/// </summary>
	public static List<SmallMasters> Create(this JsonData jsonData, List<SmallMasters> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<SmallMasters>();
		// Each element goes through the single-item Create, so the list always has as many entries
		// as the array, and an element that is not an object adds a null entry. For example,
		// [{...}, 3] yields two entries, the second null.
		for (int i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((SmallMasters)null));
		return res;
	}

	/// <summary>
	/// A null item becomes the literal text "null", so the result can be embedded in JSON text;
	/// otherwise the item's ToString output is returned unchanged.
	/// </summary>
	public static string ToJson(this SpecialLotInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this SpecialLotInfo item)
	{
		// Parses the item's ToString output back into a tree, so ToString must emit valid JSON.
		// The item must be non-null here, since item.ToString() is called directly, unlike in
		// ToJson.
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<SpecialLotInfo> list)
	{
		// Hands the per-item conversion as a selector to the generic ToJsonData overload that
		// takes one, which produces the tree for the whole sequence.
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a SpecialLotInfo from a JSON object, or returns null for a null or non-object node.
	/// </summary>
	public static SpecialLotInfo Create(this JsonData jsonData, SpecialLotInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new SpecialLotInfo();
		JsonData json;
		    if (jsonData.TryGetValue("lot_group_id", out json))
		        obj.LotGroupId = (int)json;
		    if (jsonData.TryGetValue("image_url", out json))
		        obj.ImageUrl = (string)json;
		    if (jsonData.TryGetValue("drawing_card_count", out json))
		        obj.DrawingCardCount = (int)json;
		    // Both draw limits are nullable. When a key is missing they are set to null, which
		    // keeps "no limit given" apart from a limit of zero.
		    if (jsonData.TryGetValue("drawable_limit_count", out json))
		        obj.DrawableLimitCount = (int?)json;
		    else
		        obj.DrawableLimitCount = null;
		    if (jsonData.TryGetValue("drawable_max_count", out json))
		        obj.DrawableMaxCount = (int?)json;
		    else
		        obj.DrawableMaxCount = null;
		    // The nested lot object is built by the Lot overload of Create, which is defined
		    // elsewhere in this partial class.
		    if (jsonData.TryGetValue("lot", out json))
		        obj.Lot = json.Create((Lot)null);
		return obj;
	}

	/// <summary>
	/// Array form for SpecialLotInfo; non-object elements become null entries, and a non-array node
	/// gives null.
	/// </summary>
	public static List<SpecialLotInfo> Create(this JsonData jsonData, List<SpecialLotInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<SpecialLotInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((SpecialLotInfo)null));
		return res;
	}

	public static string ToJson(this SplitUnionDescriptionInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this SplitUnionDescriptionInfo item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<SplitUnionDescriptionInfo> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a SplitUnionDescriptionInfo: text, a list of world summaries and an optional
	/// recommended world.
	/// </summary>
	public static SplitUnionDescriptionInfo Create(this JsonData jsonData, SplitUnionDescriptionInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new SplitUnionDescriptionInfo();
		JsonData json;
		    if (jsonData.TryGetValue("description_text", out json))
		        obj.DescriptionText = (string)json;
		    // world_simple_info is parsed as an array through the List<WorldSimpleInfo> overload;
		    // a value that is not an array leaves the property null.
		    if (jsonData.TryGetValue("world_simple_info", out json))
		        obj.WorldSimpleInfo = json.Create((List<WorldSimpleInfo>)null);
		    // A missing recommended_world_id gives null, so a caller can tell "no recommendation"
		    // apart from a world id of 0.
		    if (jsonData.TryGetValue("recommended_world_id", out json))
		        obj.RecommendedWorldId = (int?)json;
		    else
		        obj.RecommendedWorldId = null;
		return obj;
	}

	/// <summary>
	/// Array form for SplitUnionDescriptionInfo, one entry per array element, with null for
	/// elements that are not objects.
	/// </summary>
	public static List<SplitUnionDescriptionInfo> Create(this JsonData jsonData, List<SplitUnionDescriptionInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<SplitUnionDescriptionInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((SplitUnionDescriptionInfo)null));
		return res;
	}

	public static string ToJson(this StrifeEntryTeamInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this StrifeEntryTeamInfo item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<StrifeEntryTeamInfo> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a StrifeEntryTeamInfo: team identity, rate and its member list.
	/// </summary>
	public static StrifeEntryTeamInfo Create(this JsonData jsonData, StrifeEntryTeamInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new StrifeEntryTeamInfo();
		JsonData json;
		    if (jsonData.TryGetValue("team_id", out json))
		        obj.TeamId = (int)json;
		    if (jsonData.TryGetValue("team_name", out json))
		        obj.TeamName = (string)json;
		    if (jsonData.TryGetValue("team_rate", out json))
		        obj.TeamRate = (int)json;
		    // Members are parsed element by element as StrifeTeamMemberInfo, so an element that is
		    // not an object shows up as a null member.
		    if (jsonData.TryGetValue("member_infos", out json))
		        obj.MemberInfos = json.Create((List<StrifeTeamMemberInfo>)null);
		return obj;
	}

	/// <summary>
	/// Array form for StrifeEntryTeamInfo; returns null for a null or non-array node.
	/// </summary>
	public static List<StrifeEntryTeamInfo> Create(this JsonData jsonData, List<StrifeEntryTeamInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<StrifeEntryTeamInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((StrifeEntryTeamInfo)null));
		return res;
	}

	public static string ToJson(this StrifeTeamInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this StrifeTeamInfo item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<StrifeTeamInfo> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a StrifeTeamInfo. It shares team_id, team_name and team_rate with StrifeEntryTeamInfo
	/// but carries an ownership flag and optional score and member count instead of a member list.
	/// </summary>
	public static StrifeTeamInfo Create(this JsonData jsonData, StrifeTeamInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new StrifeTeamInfo();
		JsonData json;
		    if (jsonData.TryGetValue("team_id", out json))
		        obj.TeamId = (int)json;
		    if (jsonData.TryGetValue("team_name", out json))
		        obj.TeamName = (string)json;
		    if (jsonData.TryGetValue("team_rate", out json))
		        obj.TeamRate = (int)json;
		    // is_own uses JsonData's explicit bool conversion, so the value has to be a boolean
		    // node.
		    if (jsonData.TryGetValue("is_own", out json))
		        obj.IsOwn = (bool)json;
		    // team_score and member_num are nullable and are set to null when their key is absent,
		    // so 0 remains a real score or count.
		    if (jsonData.TryGetValue("team_score", out json))
		        obj.TeamScore = (int?)json;
		    else
		        obj.TeamScore = null;
		    if (jsonData.TryGetValue("member_num", out json))
		        obj.MemberNum = (int?)json;
		    else
		        obj.MemberNum = null;
		return obj;
	}

	/// <summary>
	/// Array form for StrifeTeamInfo, keeping array order and length.
	/// </summary>
	public static List<StrifeTeamInfo> Create(this JsonData jsonData, List<StrifeTeamInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<StrifeTeamInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((StrifeTeamInfo)null));
		return res;
	}

	public static string ToJson(this StrifeTeamMemberInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this StrifeTeamMemberInfo item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<StrifeTeamMemberInfo> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a StrifeTeamMemberInfo from user_id, name, rate and is_creator; absent keys leave the
	/// fresh instance's values.
	/// </summary>
	public static StrifeTeamMemberInfo Create(this JsonData jsonData, StrifeTeamMemberInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new StrifeTeamMemberInfo();
		JsonData json;
		    if (jsonData.TryGetValue("user_id", out json))
		        obj.UserId = (int)json;
		    if (jsonData.TryGetValue("name", out json))
		        obj.Name = (string)json;
		    if (jsonData.TryGetValue("rate", out json))
		        obj.Rate = (int)json;
		    if (jsonData.TryGetValue("is_creator", out json))
		        obj.IsCreator = (bool)json;
		return obj;
	}

	/// <summary>
	/// Array form for StrifeTeamMemberInfo; this is the overload used for member_infos above.
	/// </summary>
	public static List<StrifeTeamMemberInfo> Create(this JsonData jsonData, List<StrifeTeamMemberInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<StrifeTeamMemberInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((StrifeTeamMemberInfo)null));
		return res;
	}

	public static string ToJson(this StrifeUserInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this StrifeUserInfo item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<StrifeUserInfo> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a StrifeUserInfo. win_count is a plain int, while rate and rate_difference are
	/// nullable and become null when their key is missing.
	/// </summary>
	public static StrifeUserInfo Create(this JsonData jsonData, StrifeUserInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new StrifeUserInfo();
		JsonData json;
		    if (jsonData.TryGetValue("win_count", out json))
		        obj.WinCount = (int)json;
		    if (jsonData.TryGetValue("rate", out json))
		        obj.Rate = (int?)json;
		    else
		        obj.Rate = null;
		    if (jsonData.TryGetValue("rate_difference", out json))
		        obj.RateDifference = (int?)json;
		    else
		        obj.RateDifference = null;
		return obj;
	}

	/// <summary>
	/// Array form for StrifeUserInfo; returns null for a null or non-array node.
	/// </summary>
	public static List<StrifeUserInfo> Create(this JsonData jsonData, List<StrifeUserInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<StrifeUserInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((StrifeUserInfo)null));
		return res;
	}

	public static string ToJson(this TakingOverSubWorldCards item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this TakingOverSubWorldCards item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<TakingOverSubWorldCards> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a TakingOverSubWorldCards: a world id plus the list of card ids for that world.
	/// </summary>
	public static TakingOverSubWorldCards Create(this JsonData jsonData, TakingOverSubWorldCards dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new TakingOverSubWorldCards();
		JsonData json;
		    if (jsonData.TryGetValue("world_id", out json))
		        obj.WorldId = (int)json;
		    // card_id goes through the same text round trip into List<int> as the int lists in
		    // SmallMasters, and is skipped when the stored node is null.
		    if (jsonData.TryGetValue("card_id", out json) && json != null)  obj.CardId = JsonMapper.ToObject<List<int>>(json.ToJson());
		return obj;
	}

	/// <summary>
	/// Array form for TakingOverSubWorldCards, one entry per array element.
	/// </summary>
	public static List<TakingOverSubWorldCards> Create(this JsonData jsonData, List<TakingOverSubWorldCards> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<TakingOverSubWorldCards>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((TakingOverSubWorldCards)null));
		return res;
	}

	public static string ToJson(this TakingOverWorldInfo item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this TakingOverWorldInfo item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<TakingOverWorldInfo> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a TakingOverWorldInfo. Several fields are optional (user_name, card_count,
	/// taking_over_items) and are set to null when their key is absent, while world_id, world_name,
	/// regist_flg and cp are copied only when present.
	/// </summary>
	public static TakingOverWorldInfo Create(this JsonData jsonData, TakingOverWorldInfo dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new TakingOverWorldInfo();
		JsonData json;
		    if (jsonData.TryGetValue("world_id", out json))
		        obj.WorldId = (int)json;
		    if (jsonData.TryGetValue("world_name", out json))
		        obj.WorldName = (string)json;
		    // user_name is a reference type but still gets an explicit null in the else branch,
		    // matching the nullable fields below.
		    if (jsonData.TryGetValue("user_name", out json))
		        obj.UserName = (string)json;
		    else
		        obj.UserName = null;
		    if (jsonData.TryGetValue("regist_flg", out json))
		        obj.RegistFlg = (bool)json;
		    if (jsonData.TryGetValue("card_count", out json))
		        obj.CardCount = (int?)json;
		    else
		        obj.CardCount = null;
		    if (jsonData.TryGetValue("cp", out json))
		        obj.Cp = (int)json;
		    // The item list is parsed through the TakingOverWorldItem array overload that follows.
		    if (jsonData.TryGetValue("taking_over_items", out json))
		        obj.TakingOverItems = json.Create((List<TakingOverWorldItem>)null);
		    else
		        obj.TakingOverItems = null;
		return obj;
	}

	/// <summary>
	/// Array form for TakingOverWorldInfo; elements that are not objects become null entries.
	/// </summary>
	public static List<TakingOverWorldInfo> Create(this JsonData jsonData, List<TakingOverWorldInfo> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<TakingOverWorldInfo>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((TakingOverWorldInfo)null));
		return res;
	}

	public static string ToJson(this TakingOverWorldItem item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this TakingOverWorldItem item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<TakingOverWorldItem> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a TakingOverWorldItem from a name and a count.
	/// </summary>
	public static TakingOverWorldItem Create(this JsonData jsonData, TakingOverWorldItem dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new TakingOverWorldItem();
		JsonData json;
		    if (jsonData.TryGetValue("item_name", out json))
		        obj.ItemName = (string)json;
		    if (jsonData.TryGetValue("item_count", out json))
		        obj.ItemCount = (int)json;
		return obj;
	}

	/// <summary>
	/// Array form for TakingOverWorldItem; returns null for a null or non-array node.
	/// </summary>
	public static List<TakingOverWorldItem> Create(this JsonData jsonData, List<TakingOverWorldItem> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<TakingOverWorldItem>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((TakingOverWorldItem)null));
		return res;
	}

	public static string ToJson(this TeamMember item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this TeamMember item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
	public static JsonData ToJsonData(this IEnumerable<TeamMember> list)
	{
		return list.ToJsonData(x => x.ToJsonData());
	}
	/// <summary>
	/// Builds a TeamMember. duel_ranking is nullable and set to null when absent, while grade and
	/// combat_power are required ints whenever their keys appear.
	/// </summary>
	public static TeamMember Create(this JsonData jsonData, TeamMember dummy)
	{
		if (jsonData == null || !jsonData.IsObject)
			return null;

		var obj = new TeamMember();
		JsonData json;
		    if (jsonData.TryGetValue("user_id", out json))
		        obj.UserId = (int)json;
		    if (jsonData.TryGetValue("grade", out json))
		        obj.Grade = (int)json;
		    if (jsonData.TryGetValue("duel_ranking", out json))
		        obj.DuelRanking = (int?)json;
		    else
		        obj.DuelRanking = null;
		    if (jsonData.TryGetValue("name", out json))
		        obj.Name = (string)json;
		    if (jsonData.TryGetValue("combat_power", out json))
		        obj.CombatPower = (int)json;
		    // card_numbers is converted to List<int> through JSON text, like the other int lists
		    // here, and is skipped when the stored node is null.
		    if (jsonData.TryGetValue("card_numbers", out json) && json != null)  obj.CardNumbers = JsonMapper.ToObject<List<int>>(json.ToJson());
		    if (jsonData.TryGetValue("is_leader", out json))
		        obj.IsLeader = (bool)json;
		return obj;
	}

	/// <summary>
	/// Array form for TeamMember, keeping the array's order and length.
	/// </summary>
	public static List<TeamMember> Create(this JsonData jsonData, List<TeamMember> dummy)
	{
		if (jsonData == null || !jsonData.IsArray)
			return null;

		var res = new List<TeamMember>();
		for(var i = 0; i < jsonData.Count; i++)
			res.Add(jsonData[i].Create((TeamMember)null));
		return res;
	}

	/// <summary>
	/// TeamStrifeScore gets only the text and tree helpers here; as with the other types,
	/// ToJsonData requires a non-null item whose ToString is valid JSON.
	/// </summary>
	public static string ToJson(this TeamStrifeScore item) { return item == null ? "null" : item.ToString(); }
	public static JsonData ToJsonData(this TeamStrifeScore item)
	{
		return JsonMapper.ToObject(item.ToString());
	}
}
}
