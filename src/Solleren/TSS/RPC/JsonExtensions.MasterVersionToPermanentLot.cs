/*
 * Converts between LitJson JsonData trees and a group of game data classes, in both directions.
 * Each single-object Create overload builds a new instance from a JSON object by looking up each
 * snake_case key with TryGetValue and casting the value onto the matching property. Each list
 * overload walks a JSON array and calls the single-object overload for every element. Nested
 * objects and arrays recurse through further Create overloads. The dummy argument is never read;
 * its static type only picks the overload, which is why callers pass a typed null or an enum
 * constant. Going the other way, ToJson returns each type's ToString text, and ToJsonData reparses
 * that text with JsonMapper.
 */
using System.Collections.Generic;

using LitJson.Solleren;
using UnityEngine;

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{

		/// <summary>
		/// Returns null instead of a partial object when the node is null or not a JSON object,
		/// such as an array or a number. The dummy value is ignored and only selects this overload.
		/// </summary>
		public static MapTileMaster Create(this JsonData jsonData, MapTileMaster dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			// Keys missing from the JSON leave plain properties at whatever value the new instance
			// starts with. Only the nullable and list properties further down are explicitly set
			// to null when their key is absent.
			var result = new MapTileMaster();

			JsonData __map_tile_info_id;
			if (jsonData.TryGetValue("map_tile_info_id", out __map_tile_info_id)) {
				result.MapTileInfoId = (int)__map_tile_info_id;
			}

			JsonData __panel_pattern_id;
			if (jsonData.TryGetValue("panel_pattern_id", out __panel_pattern_id)) {
				result.PanelPatternId = (int)__panel_pattern_id;
			}

			JsonData __panel_count;
			if (jsonData.TryGetValue("panel_count", out __panel_count)) {
				result.PanelCount = (int)__panel_count;
			}

			JsonData __expand_panel_count;
			if (jsonData.TryGetValue("expand_panel_count", out __expand_panel_count)) {
				result.ExpandPanelCount = (int)__expand_panel_count;
			}

			// The yield fields are nullable, so a missing key gives null rather than 0. A payload
			// without hour_money therefore stays distinguishable from one that sends "hour_money":
			// 0.
			JsonData __hour_money = null;
			if (jsonData.TryGetValue("hour_money", out __hour_money)) {
				result.HourMoney = (int?)__hour_money;
			} else {
				result.HourMoney = null;
			}

			JsonData __hour_mana = null;
			if (jsonData.TryGetValue("hour_mana", out __hour_mana)) {
				result.HourMana = (int?)__hour_mana;
			} else {
				result.HourMana = null;
			}

			JsonData __day_crystal = null;
			if (jsonData.TryGetValue("day_crystal", out __day_crystal)) {
				result.DayCrystal = (int?)__day_crystal;
			} else {
				result.DayCrystal = null;
			}

			JsonData __material_panel;
			if (jsonData.TryGetValue("material_panel", out __material_panel)) {
				// The nested array goes through the List<MaterialPanel> overload below. If the
				// value is present but is not an array, that overload returns null, the same
				// result as a missing key.
				result.MaterialPanel = __material_panel.Create((List<MaterialPanel>)null);
			} else {
				result.MaterialPanel = null;
			}

			JsonData __enemy_card_number = null;
			if (jsonData.TryGetValue("enemy_card_number", out __enemy_card_number)) {
				result.EnemyCardNumber = (int?)__enemy_card_number;
			} else {
				result.EnemyCardNumber = null;
			}


			return result;
		}

		/// <summary>
		/// A null or non-array node yields null, while an empty array yields an empty list.
		/// Elements keep their array order and are converted independently, so a non-object element
		/// becomes a null slot rather than being dropped: [{...}, 5] produces a two-item list whose
		/// second item is null.
		/// </summary>
		public static List<MapTileMaster> Create(this JsonData jsonData, List<MapTileMaster> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<MapTileMaster>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((MapTileMaster)null));
			}
			return result;
		}

		/// <summary>
		/// A null item becomes the text null, which is valid JSON. Any other item is rendered by
		/// its own ToString, so the output is only as well-formed as that text.
		/// </summary>
		public static string ToJson(this MasterVersion item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Needs a non-null item, because ToString is called with no check. Also needs ToString to
		/// return parseable JSON, since JsonMapper.ToObject rebuilds the JsonData tree from that
		/// text.
		/// </summary>
		public static JsonData ToJsonData(this MasterVersion item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Hands the single-item conversion above to the generic ToJsonData overload as its
		/// selector, so every element takes the same ToString-then-parse route.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<MasterVersion> list)
		{
			return list.ToJsonData<MasterVersion>(x => x.ToJsonData());
		}

		/// <summary>
		/// Every field here is a version string. An absent key leaves that property at its initial
		/// value, so a payload carrying only card_version changes CardVersion and nothing else.
		/// Each key is looked up on its own, so key order in the JSON has no effect.
		/// </summary>
		public static MasterVersion Create(this JsonData jsonData, MasterVersion dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new MasterVersion();

			JsonData __card_version;
			if (jsonData.TryGetValue("card_version", out __card_version)) {
				result.CardVersion = (string)__card_version;
			}

			JsonData __card_ability_version;
			if (jsonData.TryGetValue("card_ability_version", out __card_ability_version)) {
				result.CardAbilityVersion = (string)__card_ability_version;
			}

			JsonData __assist_ability_version;
			if (jsonData.TryGetValue("assist_ability_version", out __assist_ability_version)) {
				result.AssistAbilityVersion = (string)__assist_ability_version;
			}

			JsonData __lot_version;
			if (jsonData.TryGetValue("lot_version", out __lot_version)) {
				result.LotVersion = (string)__lot_version;
			}

			JsonData __facility_version;
			if (jsonData.TryGetValue("facility_version", out __facility_version)) {
				result.FacilityVersion = (string)__facility_version;
			}

			JsonData __map_tile_version;
			if (jsonData.TryGetValue("map_tile_version", out __map_tile_version)) {
				result.MapTileVersion = (string)__map_tile_version;
			}

			JsonData __skill_version;
			if (jsonData.TryGetValue("skill_version", out __skill_version)) {
				result.SkillVersion = (string)__skill_version;
			}

			JsonData __skill_learn_version;
			if (jsonData.TryGetValue("skill_learn_version", out __skill_learn_version)) {
				result.SkillLearnVersion = (string)__skill_learn_version;
			}

			JsonData __skill_element_restriction_version;
			if (jsonData.TryGetValue("skill_element_restriction_version", out __skill_element_restriction_version)) {
				result.SkillElementRestrictionVersion = (string)__skill_element_restriction_version;
			}

			JsonData __skill_exclusion_version;
			if (jsonData.TryGetValue("skill_exclusion_version", out __skill_exclusion_version)) {
				result.SkillExclusionVersion = (string)__skill_exclusion_version;
			}

			JsonData __skill_union_cp_version;
			if (jsonData.TryGetValue("skill_union_cp_version", out __skill_union_cp_version)) {
				result.SkillUnionCpVersion = (string)__skill_union_cp_version;
			}

			JsonData __skill_enchant_version;
			if (jsonData.TryGetValue("skill_enchant_version", out __skill_enchant_version)) {
				result.SkillEnchantVersion = (string)__skill_enchant_version;
			}

			JsonData __charge_item_version;
			if (jsonData.TryGetValue("charge_item_version", out __charge_item_version)) {
				result.ChargeItemVersion = (string)__charge_item_version;
			}

			JsonData __unit_unlock_version;
			if (jsonData.TryGetValue("unit_unlock_version", out __unit_unlock_version)) {
				result.UnitUnlockVersion = (string)__unit_unlock_version;
			}

			JsonData __war_tactics_version;
			if (jsonData.TryGetValue("war_tactics_version", out __war_tactics_version)) {
				result.WarTacticsVersion = (string)__war_tactics_version;
			}

			JsonData __strife_tactics_version;
			if (jsonData.TryGetValue("strife_tactics_version", out __strife_tactics_version)) {
				result.StrifeTacticsVersion = (string)__strife_tactics_version;
			}

			JsonData __small_masters_version;
			if (jsonData.TryGetValue("small_masters_version", out __small_masters_version)) {
				result.SmallMastersVersion = (string)__small_masters_version;
			}

			JsonData __skill_set_version;
			if (jsonData.TryGetValue("skill_set_version", out __skill_set_version)) {
				result.SkillSetVersion = (string)__skill_set_version;
			}

			JsonData __war_tile_description_version;
			if (jsonData.TryGetValue("war_tile_description_version", out __war_tile_description_version)) {
				result.WarTileDescriptionVersion = (string)__war_tile_description_version;
			}

			JsonData __panel_quest_version;
			if (jsonData.TryGetValue("panel_quest_version", out __panel_quest_version)) {
				result.PanelQuestVersion = (string)__panel_quest_version;
			}

			JsonData __filter_masters_version;
			if (jsonData.TryGetValue("filter_masters_version", out __filter_masters_version)) {
				result.FilterMastersVersion = (string)__filter_masters_version;
			}

			JsonData __tower_masters_version;
			if (jsonData.TryGetValue("tower_masters_version", out __tower_masters_version)) {
				result.TowerMastersVersion = (string)__tower_masters_version;
			}


			return result;
		}

		/// <summary>
		/// Same shape rules as the other list overloads: a null or non-array node gives null, and a
		/// non-object element gives a null entry at its index.
		/// </summary>
		public static List<MasterVersion> Create(this JsonData jsonData, List<MasterVersion> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<MasterVersion>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((MasterVersion)null));
			}
			return result;
		}

		/// <summary>
		/// A null MatchResult yields the text null; otherwise the result is whatever
		/// MatchResult.ToString returns.
		/// </summary>
		public static string ToJson(this MatchResult item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this MatchResult item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<MatchResult> list)
		{
			return list.ToJsonData<MatchResult>(x => x.ToJsonData());
		}

		/// <summary>
		/// The team member values are read as strings and is_win as a plain bool. A missing is_win
		/// is not forced to false; IsWin simply keeps its initial value.
		/// </summary>
		public static MatchResult Create(this JsonData jsonData, MatchResult dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new MatchResult();

			JsonData __own_team_member;
			if (jsonData.TryGetValue("own_team_member", out __own_team_member)) {
				result.OwnTeamMember = (string)__own_team_member;
			}

			JsonData __opponent_team_member;
			if (jsonData.TryGetValue("opponent_team_member", out __opponent_team_member)) {
				result.OpponentTeamMember = (string)__opponent_team_member;
			}

			JsonData __is_win;
			if (jsonData.TryGetValue("is_win", out __is_win)) {
				result.IsWin = (bool)__is_win;
			}


			return result;
		}

		/// <summary>
		/// An empty JSON array gives an empty list, and a null or non-array node gives null, so
		/// callers must handle both outcomes.
		/// </summary>
		public static List<MatchResult> Create(this JsonData jsonData, List<MatchResult> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<MatchResult>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((MatchResult)null));
			}
			return result;
		}

		public static string ToJson(this MaterialPanel item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this MaterialPanel item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<MaterialPanel> list)
		{
			return list.ToJsonData<MaterialPanel>(x => x.ToJsonData());
		}

		/// <summary>
		/// This overload also runs once per element when MapTileMaster reads its material_panel
		/// array. Both ids are plain ints that are left untouched when absent.
		/// </summary>
		public static MaterialPanel Create(this JsonData jsonData, MaterialPanel dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new MaterialPanel();

			JsonData __panel_id;
			if (jsonData.TryGetValue("panel_id", out __panel_id)) {
				result.PanelId = (int)__panel_id;
			}

			JsonData __facility_id;
			if (jsonData.TryGetValue("facility_id", out __facility_id)) {
				result.FacilityId = (int)__facility_id;
			}


			return result;
		}

		/// <summary>
		/// Called from MapTileMaster.Create for material_panel. A non-object element yields a null
		/// entry in the list.
		/// </summary>
		public static List<MaterialPanel> Create(this JsonData jsonData, List<MaterialPanel> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<MaterialPanel>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((MaterialPanel)null));
			}
			return result;
		}

		public static string ToJson(this MedalPrizeItem item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this MedalPrizeItem item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<MedalPrizeItem> list)
		{
			return list.ToJsonData<MedalPrizeItem>(x => x.ToJsonData());
		}

		/// <summary>
		/// Combines plain fields, which are skipped when absent, with exchange_count, card_number
		/// and skills, which are explicitly set to null when absent.
		/// </summary>
		public static MedalPrizeItem Create(this JsonData jsonData, MedalPrizeItem dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new MedalPrizeItem();

			JsonData __prize_id;
			if (jsonData.TryGetValue("prize_id", out __prize_id)) {
				result.PrizeId = (int)__prize_id;
			}

			JsonData __prize_type;
			if (jsonData.TryGetValue("prize_type", out __prize_type)) {
				result.PrizeType = (int)__prize_type;
			}

			JsonData __prize_name;
			if (jsonData.TryGetValue("prize_name", out __prize_name)) {
				result.PrizeName = (string)__prize_name;
			}

			JsonData __prize_cost;
			if (jsonData.TryGetValue("prize_cost", out __prize_cost)) {
				result.PrizeCost = (int)__prize_cost;
			}

			// ExchangeCount is nullable, so a missing key gives null rather than a count of 0.
			JsonData __exchange_count = null;
			if (jsonData.TryGetValue("exchange_count", out __exchange_count)) {
				result.ExchangeCount = (int?)__exchange_count;
			} else {
				result.ExchangeCount = null;
			}

			JsonData __prize_comment;
			if (jsonData.TryGetValue("prize_comment", out __prize_comment)) {
				result.PrizeComment = (string)__prize_comment;
			}

			JsonData __added_day;
			if (jsonData.TryGetValue("added_day", out __added_day)) {
				result.AddedDay = (int)__added_day;
			}

			JsonData __image_id;
			if (jsonData.TryGetValue("image_id", out __image_id)) {
				result.ImageId = (string)__image_id;
			}

			// CardNumber is nullable here, unlike the plain int CardNumber in
			// NPCCardCharacterMaster.
			JsonData __card_number = null;
			if (jsonData.TryGetValue("card_number", out __card_number)) {
				result.CardNumber = (int?)__card_number;
			} else {
				result.CardNumber = null;
			}

			JsonData __skills;
			if (jsonData.TryGetValue("skills", out __skills)) {
				// Skills are built by the List<Skill> Create overload. As with the other lists, a
				// present but non-array value is handled by that overload.
				result.Skills = __skills.Create((List<Skill>)null);
			} else {
				result.Skills = null;
			}


			return result;
		}

		/// <summary>
		/// Preserves array order. A null or non-array node yields null instead of an empty list.
		/// </summary>
		public static List<MedalPrizeItem> Create(this JsonData jsonData, List<MedalPrizeItem> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<MedalPrizeItem>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((MedalPrizeItem)null));
			}
			return result;
		}

		public static string ToJson(this MiniMapIconInfo item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this MiniMapIconInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<MiniMapIconInfo> list)
		{
			return list.ToJsonData<MiniMapIconInfo>(x => x.ToJsonData());
		}

		/// <summary>
		/// position is a nested object that goes to the Position overload. Unlike the list
		/// properties elsewhere in this group, a missing position key is not reset, so Position
		/// keeps its initial value.
		/// </summary>
		public static MiniMapIconInfo Create(this JsonData jsonData, MiniMapIconInfo dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new MiniMapIconInfo();

			JsonData __position;
			if (jsonData.TryGetValue("position", out __position)) {
				result.Position = __position.Create((Position)null);
			}

			JsonData __color;
			if (jsonData.TryGetValue("color", out __color)) {
				result.Color = (string)__color;
			}

			JsonData __icon_type;
			if (jsonData.TryGetValue("icon_type", out __icon_type)) {
				result.IconType = (int)__icon_type;
			}

			JsonData __drawing_priority;
			if (jsonData.TryGetValue("drawing_priority", out __drawing_priority)) {
				result.DrawingPriority = (int)__drawing_priority;
			}


			return result;
		}

		/// <summary>
		/// Each element is converted independently, so one malformed icon entry becomes a null slot
		/// while the other entries are still built.
		/// </summary>
		public static List<MiniMapIconInfo> Create(this JsonData jsonData, List<MiniMapIconInfo> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<MiniMapIconInfo>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((MiniMapIconInfo)null));
			}
			return result;
		}

		public static string ToJson(this NPCCardCharacterMaster item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this NPCCardCharacterMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<NPCCardCharacterMaster> list)
		{
			return list.ToJsonData<NPCCardCharacterMaster>(x => x.ToJsonData());
		}

		/// <summary>
		/// Rarity and element are enum values converted by their own Create overloads. This method
		/// passes (Rarity)0 and Element.None only so that the matching overload is chosen.
		/// </summary>
		public static NPCCardCharacterMaster Create(this JsonData jsonData, NPCCardCharacterMaster dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new NPCCardCharacterMaster();

			JsonData __card_number;
			if (jsonData.TryGetValue("card_number", out __card_number)) {
				result.CardNumber = (int)__card_number;
			}

			JsonData __character_id;
			if (jsonData.TryGetValue("character_id", out __character_id)) {
				result.CharacterId = (int)__character_id;
			}

			JsonData __character_name;
			if (jsonData.TryGetValue("character_name", out __character_name)) {
				result.CharacterName = (string)__character_name;
			}

			JsonData __rarity;
			if (jsonData.TryGetValue("rarity", out __rarity)) {
				result.Rarity = __rarity.Create((Rarity)0);
			}

			JsonData __cost;
			if (jsonData.TryGetValue("cost", out __cost)) {
				// Picks the cast from the stored number type so that both integer and fractional
				// costs are accepted. For example, 1.5 takes the double branch and stays 1.5,
				// while 3 takes the int branch and is assigned as 3.
				if(__cost != null && __cost.IsDouble){
					result.Cost = (double)__cost;
				}
				else{
					result.Cost = (int)__cost;
				}
			}

			JsonData __element;
			if (jsonData.TryGetValue("element", out __element)) {
				result.Element = __element.Create(Element.None);
			}


			return result;
		}

		/// <summary>
		/// A null or non-array node yields null. Otherwise the list has one entry per array
		/// element, in the same order.
		/// </summary>
		public static List<NPCCardCharacterMaster> Create(this JsonData jsonData, List<NPCCardCharacterMaster> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<NPCCardCharacterMaster>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((NPCCardCharacterMaster)null));
			}
			return result;
		}

		public static string ToJson(this NewInfoNotification item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this NewInfoNotification item)
		{
			// Requires a non-null item whose ToString output parses as JSON.
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<NewInfoNotification> list)
		{
			return list.ToJsonData<NewInfoNotification>(x => x.ToJsonData());
		}

		/// <summary>
		/// Plain bool and int flags keep their initial value when absent. The nullable bools, and
		/// news_express_dt, are set to null when absent, so for those fields "not sent" stays
		/// distinguishable from false.
		/// </summary>
		public static NewInfoNotification Create(this JsonData jsonData, NewInfoNotification dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new NewInfoNotification();

			JsonData __enemy_me;
			if (jsonData.TryGetValue("enemy_me", out __enemy_me)) {
				result.EnemyMe = (bool)__enemy_me;
			}

			JsonData __enemy_leader;
			if (jsonData.TryGetValue("enemy_leader", out __enemy_leader)) {
				result.EnemyLeader = (bool)__enemy_leader;
			}

			JsonData __enemy_executive;
			if (jsonData.TryGetValue("enemy_executive", out __enemy_executive)) {
				result.EnemyExecutive = (bool)__enemy_executive;
			}

			JsonData __mail;
			if (jsonData.TryGetValue("mail", out __mail)) {
				result.Mail = (int)__mail;
			}

			JsonData __report;
			if (jsonData.TryGetValue("report", out __report)) {
				result.Report = (int)__report;
			}

			JsonData __base_capture;
			if (jsonData.TryGetValue("base_capture", out __base_capture)) {
				result.BaseCapture = (int)__base_capture;
			}

			JsonData __reload_time;
			if (jsonData.TryGetValue("reload_time", out __reload_time)) {
				result.ReloadTime = (int)__reload_time;
			}

			JsonData __presents;
			if (jsonData.TryGetValue("presents", out __presents)) {
				result.Presents = (int)__presents;
			}

			JsonData __has_private_chat_invite_mail = null;
			if (jsonData.TryGetValue("has_private_chat_invite_mail", out __has_private_chat_invite_mail)) {
				result.HasPrivateChatInviteMail = (bool?)__has_private_chat_invite_mail;
			} else {
				result.HasPrivateChatInviteMail = null;
			}

			JsonData __has_picture_box_reward = null;
			if (jsonData.TryGetValue("has_picture_box_reward", out __has_picture_box_reward)) {
				result.HasPictureBoxReward = (bool?)__has_picture_box_reward;
			} else {
				result.HasPictureBoxReward = null;
			}

			JsonData __can_buy_limited_item_set = null;
			if (jsonData.TryGetValue("can_buy_limited_item_set", out __can_buy_limited_item_set)) {
				result.CanBuyLimitedItemSet = (bool?)__can_buy_limited_item_set;
			} else {
				result.CanBuyLimitedItemSet = null;
			}

			// Read as a plain bool, so this flag is not reset when the key is missing.
			JsonData __has_removed_territory_by_alliance_post;
			if (jsonData.TryGetValue("has_removed_territory_by_alliance_post", out __has_removed_territory_by_alliance_post)) {
				result.HasRemovedTerritoryByAlliancePost = (bool)__has_removed_territory_by_alliance_post;
			}

			JsonData __can_explore_dungeon;
			if (jsonData.TryGetValue("can_explore_dungeon", out __can_explore_dungeon)) {
				result.CanExploreDungeon = (bool)__can_explore_dungeon;
			}

			JsonData __can_show_tips = null;
			if (jsonData.TryGetValue("can_show_tips", out __can_show_tips)) {
				result.CanShowTips = (bool?)__can_show_tips;
			} else {
				result.CanShowTips = null;
			}

			// NewsExpressDt is a string that becomes null when the key is absent.
			JsonData __news_express_dt = null;
			if (jsonData.TryGetValue("news_express_dt", out __news_express_dt)) {
				result.NewsExpressDt = (string)__news_express_dt;
			} else {
				result.NewsExpressDt = null;
			}

			JsonData __panel_quest_cleared = null;
			if (jsonData.TryGetValue("panel_quest_cleared", out __panel_quest_cleared)) {
				result.PanelQuestCleared = (bool?)__panel_quest_cleared;
			} else {
				result.PanelQuestCleared = null;
			}


			return result;
		}

		/// <summary>
		/// Same shape rules as the other list overloads. A non-object element becomes null at its
		/// index.
		/// </summary>
		public static List<NewInfoNotification> Create(this JsonData jsonData, List<NewInfoNotification> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<NewInfoNotification>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((NewInfoNotification)null));
			}
			return result;
		}

		public static string ToJson(this OperatedTerritoryInfo item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this OperatedTerritoryInfo item)
		{
			// Requires a non-null item whose ToString output parses as JSON.
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<OperatedTerritoryInfo> list)
		{
			return list.ToJsonData<OperatedTerritoryInfo>(x => x.ToJsonData());
		}

		/// <summary>
		/// All four properties are territory lists, and each is set to null when its key is absent.
		/// An absent key and an empty array therefore differ: [] yields an empty list, not null.
		/// </summary>
		public static OperatedTerritoryInfo Create(this JsonData jsonData, OperatedTerritoryInfo dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new OperatedTerritoryInfo();

			JsonData __removing_territory;
			if (jsonData.TryGetValue("removing_territory", out __removing_territory)) {
				result.RemovingTerritory = __removing_territory.Create((List<Territory>)null);
			} else {
				result.RemovingTerritory = null;
			}

			JsonData __removed_territory;
			if (jsonData.TryGetValue("removed_territory", out __removed_territory)) {
				result.RemovedTerritory = __removed_territory.Create((List<Territory>)null);
			} else {
				result.RemovedTerritory = null;
			}

			JsonData __canceled_territory;
			if (jsonData.TryGetValue("canceled_territory", out __canceled_territory)) {
				result.CanceledTerritory = __canceled_territory.Create((List<Territory>)null);
			} else {
				result.CanceledTerritory = null;
			}

			JsonData __legion_removing_village;
			if (jsonData.TryGetValue("legion_removing_village", out __legion_removing_village)) {
				result.LegionRemovingVillage = __legion_removing_village.Create((List<Territory>)null);
			} else {
				result.LegionRemovingVillage = null;
			}


			return result;
		}

		/// <summary>
		/// A null or non-array node yields null. Element order is kept.
		/// </summary>
		public static List<OperatedTerritoryInfo> Create(this JsonData jsonData, List<OperatedTerritoryInfo> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<OperatedTerritoryInfo>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((OperatedTerritoryInfo)null));
			}
			return result;
		}

		public static string ToJson(this OpponentDuelDeck item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this OpponentDuelDeck item)
		{
			// Requires a non-null item whose ToString output parses as JSON.
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<OpponentDuelDeck> list)
		{
			return list.ToJsonData<OpponentDuelDeck>(x => x.ToJsonData());
		}

		/// <summary>
		/// card_number is read by reserializing the node and deserializing it directly as
		/// List&lt;int?&gt;, rather than through a Create overload.
		/// </summary>
		public static OpponentDuelDeck Create(this JsonData jsonData, OpponentDuelDeck dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new OpponentDuelDeck();

			JsonData __card_number;
			if (jsonData.TryGetValue("card_number", out __card_number)) {
				// If the key exists but holds no JsonData, CardNumber is left at its initial value
				// instead of being set to null. For a value such as [101, 205], the round trip
				// through ToJson yields a two-entry list.
				if(__card_number != null){
					result.CardNumber = JsonMapper.ToObject<List<int?>>(__card_number.ToJson());
				}
			} else {
				result.CardNumber = null;
			}

			JsonData __formation_id;
			if (jsonData.TryGetValue("formation_id", out __formation_id)) {
				result.FormationId = (int)__formation_id;
			}

			JsonData __combat_power;
			if (jsonData.TryGetValue("combat_power", out __combat_power)) {
				result.CombatPower = (int)__combat_power;
			}


			return result;
		}

		/// <summary>
		/// A non-object element becomes a null deck entry at its index.
		/// </summary>
		public static List<OpponentDuelDeck> Create(this JsonData jsonData, List<OpponentDuelDeck> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<OpponentDuelDeck>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((OpponentDuelDeck)null));
			}
			return result;
		}

		public static string ToJson(this PanelQuestMaster item)
		{
			return item == null ? "null" : item.ToString();
		}

		public static JsonData ToJsonData(this PanelQuestMaster item)
		{
			// Requires a non-null item whose ToString output parses as JSON.
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<PanelQuestMaster> list)
		{
			return list.ToJsonData<PanelQuestMaster>(x => x.ToJsonData());
		}

		/// <summary>
		/// The ids and text fields are skipped when absent. scene, scene_button and reward are set
		/// to null when absent, so a quest with no reward key ends up with Reward == null rather
		/// than an empty list.
		/// </summary>
		public static PanelQuestMaster Create(this JsonData jsonData, PanelQuestMaster dummy)
		{
			if(jsonData == null || !jsonData.IsObject) {
				return null;
			}

			var result = new PanelQuestMaster();

			JsonData __panel_set_id;
			if (jsonData.TryGetValue("panel_set_id", out __panel_set_id)) {
				result.PanelSetId = (int)__panel_set_id;
			}

			JsonData __panel_number;
			if (jsonData.TryGetValue("panel_number", out __panel_number)) {
				result.PanelNumber = (int)__panel_number;
			}

			JsonData __id;
			if (jsonData.TryGetValue("id", out __id)) {
				result.Id = (int)__id;
			}

			JsonData __name;
			if (jsonData.TryGetValue("name", out __name)) {
				result.Name = (string)__name;
			}

			JsonData __condition;
			if (jsonData.TryGetValue("condition", out __condition)) {
				result.Condition = (string)__condition;
			}

			JsonData __description;
			if (jsonData.TryGetValue("description", out __description)) {
				result.Description = (string)__description;
			}

			JsonData __scene = null;
			if (jsonData.TryGetValue("scene", out __scene)) {
				result.Scene = (string)__scene;
			} else {
				result.Scene = null;
			}

			JsonData __scene_button = null;
			if (jsonData.TryGetValue("scene_button", out __scene_button)) {
				result.SceneButton = (string)__scene_button;
			} else {
				result.SceneButton = null;
			}

			JsonData __reward;
			if (jsonData.TryGetValue("reward", out __reward)) {
				// Rewards are built by the List<RewardItem> Create overload, once per array
				// element.
				result.Reward = __reward.Create((List<RewardItem>)null);
			} else {
				result.Reward = null;
			}


			return result;
		}

		/// <summary>
		/// A null or non-array node yields null. Otherwise the list keeps the JSON order.
		/// </summary>
		public static List<PanelQuestMaster> Create(this JsonData jsonData, List<PanelQuestMaster> dummy)
		{
			if(jsonData == null || !jsonData.IsArray) {
				return null;
			}
			var result = new List<PanelQuestMaster>();
			for (var i = 0; i < jsonData.Count; ++i) {
				result.Add(jsonData[i].Create((PanelQuestMaster)null));
			}
			return result;
		}

		/// <summary>
		/// A null PermanentLotInfo yields the text null; otherwise the result is the item's own
		/// ToString text.
		/// </summary>
		public static string ToJson(this PermanentLotInfo item)
		{
			return item == null ? "null" : item.ToString();
		}

		/// <summary>
		/// Requires a non-null item whose ToString output parses as JSON.
		/// </summary>
		public static JsonData ToJsonData(this PermanentLotInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		/// <summary>
		/// Each element goes through the single-item conversion above, so every element must be
		/// non-null.
		/// </summary>
		public static JsonData ToJsonData(this IEnumerable<PermanentLotInfo> list)
		{
			return list.ToJsonData<PermanentLotInfo>(x => x.ToJsonData());
		}

	}
}
