using System.Collections.Generic;
using LitJson.Solleren;

#if !NO_UNITY
using UnityEngine;
#endif

namespace Solleren.TSS.RPC
{
	public static partial class JsonExtensions
	{
		public static JsonData ToJsonData(this IEnumerable<TeamStrifeScore> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TeamStrifeScore Create(this JsonData jsonData, TeamStrifeScore dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TeamStrifeScore fields = new TeamStrifeScore();
			JsonData field;

			if (jsonData.TryGetValue("team_id", out field)) {
				fields.TeamId = (int)field;
			}

			if (jsonData.TryGetValue("team_score", out field)) {
				fields.TeamScore = (int)field;
			}

			return fields;
		}

		public static List<TeamStrifeScore> Create(this JsonData jsonData, List<TeamStrifeScore> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TeamStrifeScore> result = new List<TeamStrifeScore>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TeamStrifeScore)null));
			}
			return result;
		}

		public static string ToJson(this Territory item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this Territory item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<Territory> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static Territory Create(this JsonData jsonData, Territory dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			Territory fields = new Territory();
			JsonData field;

			if (jsonData.TryGetValue("name", out field)) {
				fields.Name = (string)field;
			}

			if (jsonData.TryGetValue("pos", out field)) {
				fields.Pos = field.Create((Position)null);
			}

			return fields;
		}

		public static List<Territory> Create(this JsonData jsonData, List<Territory> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<Territory> result = new List<Territory>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((Territory)null));
			}
			return result;
		}

		public static string ToJson(this TerritoryLevelMaster item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TerritoryLevelMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TerritoryLevelMaster> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TerritoryLevelMaster Create(this JsonData jsonData, TerritoryLevelMaster dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TerritoryLevelMaster fields = new TerritoryLevelMaster();
			JsonData field;

			if (jsonData.TryGetValue("bonus_material", out field)) {
				fields.BonusMaterial = (int)field;
			}

			if (jsonData.TryGetValue("bonus_defense", out field)) {
				fields.BonusDefense = (int)field;
			}

			if (jsonData.TryGetValue("fame_required", out field)) {
				fields.FameRequired = (int)field;
			}

			if (jsonData.TryGetValue("time_required", out field)) {
				fields.TimeRequired = (int)field;
			}

			return fields;
		}

		public static List<TerritoryLevelMaster> Create(this JsonData jsonData, List<TerritoryLevelMaster> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TerritoryLevelMaster> result = new List<TerritoryLevelMaster>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TerritoryLevelMaster)null));
			}
			return result;
		}

		public static string ToJson(this TicketLotInfo item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TicketLotInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TicketLotInfo> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TicketLotInfo Create(this JsonData jsonData, TicketLotInfo dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TicketLotInfo fields = new TicketLotInfo();
			JsonData field;

			if (jsonData.TryGetValue("lot_group_id", out field)) {
				fields.LotGroupId = (int)field;
			}

			if (jsonData.TryGetValue("image_url", out field)) {
				fields.ImageUrl = (string)field;
			}

			if (jsonData.TryGetValue("ticket_lot_type", out field)) {
				fields.TicketLotType = field.Create(TicketLotType.Gold);
			}

			if (jsonData.TryGetValue("ticket", out field)) {
				fields.Ticket = (int)field;
			}

			if (jsonData.TryGetValue("lot", out field)) {
				fields.Lot = field.Create((Lot)null);
			}

			return fields;
		}

		public static List<TicketLotInfo> Create(this JsonData jsonData, List<TicketLotInfo> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TicketLotInfo> result = new List<TicketLotInfo>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TicketLotInfo)null));
			}
			return result;
		}

		public static string ToJson(this TipsMaster item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TipsMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TipsMaster> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TipsMaster Create(this JsonData jsonData, TipsMaster dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TipsMaster fields = new TipsMaster();
			JsonData field;

			if (jsonData.TryGetValue("tips_id", out field)) {
				fields.TipsId = (int)field;
			}

			if (jsonData.TryGetValue("name", out field)) {
				fields.Name = (string)field;
			}

			return fields;
		}

		public static List<TipsMaster> Create(this JsonData jsonData, List<TipsMaster> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TipsMaster> result = new List<TipsMaster>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TipsMaster)null));
			}
			return result;
		}

		public static string ToJson(this TowerClearedLevel item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TowerClearedLevel item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TowerClearedLevel> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TowerClearedLevel Create(this JsonData jsonData, TowerClearedLevel dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TowerClearedLevel fields = new TowerClearedLevel();
			JsonData field;

			if (jsonData.TryGetValue("tower_id", out field)) {
				fields.TowerId = (int)field;
			}

			if (jsonData.TryGetValue("cleared_level", out field)) {
				fields.ClearedLevel = (int)field;
			}

			return fields;
		}

		public static List<TowerClearedLevel> Create(this JsonData jsonData, List<TowerClearedLevel> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TowerClearedLevel> result = new List<TowerClearedLevel>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TowerClearedLevel)null));
			}
			return result;
		}

		public static string ToJson(this TowerFloorMaster item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TowerFloorMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TowerFloorMaster> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TowerFloorMaster Create(this JsonData jsonData, TowerFloorMaster dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TowerFloorMaster fields = new TowerFloorMaster();
			JsonData field;

			if (jsonData.TryGetValue("floor_id", out field)) {
				fields.FloorId = (int)field;
			}

			if (jsonData.TryGetValue("tower_id", out field)) {
				fields.TowerId = (int)field;
			}

			if (jsonData.TryGetValue("floor_level", out field)) {
				fields.FloorLevel = (int)field;
			}

			if (jsonData.TryGetValue("floor_name", out field)) {
				fields.FloorName = (string)field;
			}

			if (jsonData.TryGetValue("need_stamina", out field)) {
				fields.NeedStamina = (int)field;
			}

			if (jsonData.TryGetValue("user_troop", out field)) {
				fields.UserTroop = field.Create((UserTroop)null);
			} else {
				fields.UserTroop = null;
			}

			if (jsonData.TryGetValue("npc_cards", out field)) {
				fields.NpcCards = field.Create((List<CardCharacter>)null);
			}

			if (jsonData.TryGetValue("tower_reward", out field)) {
				fields.TowerReward = field.Create((List<RewardItem>)null);
			}

			if (jsonData.TryGetValue("tower_skill_black_list", out field)) {
				if (field != null) {
					fields.TowerSkillBlackList = JsonMapper.ToObject<List<int?>>(field.ToJson());
				}
			} else {
				fields.TowerSkillBlackList = null;
			}

			return fields;
		}

		public static List<TowerFloorMaster> Create(this JsonData jsonData, List<TowerFloorMaster> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TowerFloorMaster> result = new List<TowerFloorMaster>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TowerFloorMaster)null));
			}
			return result;
		}

		public static string ToJson(this TowerMaster item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TowerMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TowerMaster> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TowerMaster Create(this JsonData jsonData, TowerMaster dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TowerMaster fields = new TowerMaster();
			JsonData field;

			if (jsonData.TryGetValue("tower_id", out field)) {
				fields.TowerId = (int)field;
			}

			if (jsonData.TryGetValue("tower_name", out field)) {
				fields.TowerName = (string)field;
			}

			if (jsonData.TryGetValue("description", out field)) {
				fields.Description = (string)field;
			}

			if (jsonData.TryGetValue("limit_time_text", out field)) {
				fields.LimitTimeText = (string)field;
			} else {
				fields.LimitTimeText = null;
			}

			return fields;
		}

		public static List<TowerMaster> Create(this JsonData jsonData, List<TowerMaster> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TowerMaster> result = new List<TowerMaster>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TowerMaster)null));
			}
			return result;
		}

		public static string ToJson(this TowerMasters item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TowerMasters item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TowerMasters> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TowerMasters Create(this JsonData jsonData, TowerMasters dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TowerMasters fields = new TowerMasters();
			JsonData field;

			if (jsonData.TryGetValue("tower_master", out field)) {
				fields.TowerMaster = field.Create((List<TowerMaster>)null);
			}

			if (jsonData.TryGetValue("floor_master", out field)) {
				fields.FloorMaster = field.Create((List<TowerFloorMaster>)null);
			}

			return fields;
		}

		public static List<TowerMasters> Create(this JsonData jsonData, List<TowerMasters> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TowerMasters> result = new List<TowerMasters>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TowerMasters)null));
			}
			return result;
		}

		public static string ToJson(this TroopEffectRatio item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TroopEffectRatio item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TroopEffectRatio> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TroopEffectRatio Create(this JsonData jsonData, TroopEffectRatio dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TroopEffectRatio fields = new TroopEffectRatio();
			JsonData field;

			if (jsonData.TryGetValue("hp", out field)) {
				if (field != null && field.IsDouble) {
					fields.Hp = (double)field;
				} else {
					fields.Hp = (int)field;
				}
			}

			if (jsonData.TryGetValue("mp", out field)) {
				if (field != null && field.IsDouble) {
					fields.Mp = (double)field;
				} else {
					fields.Mp = (int)field;
				}
			}

			if (jsonData.TryGetValue("attack", out field)) {
				if (field != null && field.IsDouble) {
					fields.Attack = (double)field;
				} else {
					fields.Attack = (int)field;
				}
			}

			if (jsonData.TryGetValue("speed", out field)) {
				if (field != null && field.IsDouble) {
					fields.Speed = (double)field;
				} else {
					fields.Speed = (int)field;
				}
			}

			if (jsonData.TryGetValue("move", out field)) {
				if (field != null && field.IsDouble) {
					fields.Move = (double)field;
				} else {
					fields.Move = (int)field;
				}
			}

			if (jsonData.TryGetValue("destroy", out field)) {
				if (field != null && field.IsDouble) {
					fields.Destroy = (double)field;
				} else {
					fields.Destroy = (int)field;
				}
			}

			return fields;
		}

		public static List<TroopEffectRatio> Create(this JsonData jsonData, List<TroopEffectRatio> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TroopEffectRatio> result = new List<TroopEffectRatio>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TroopEffectRatio)null));
			}
			return result;
		}

		public static string ToJson(this TrophyInfo item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TrophyInfo item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TrophyInfo> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TrophyInfo Create(this JsonData jsonData, TrophyInfo dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TrophyInfo fields = new TrophyInfo();
			JsonData field;

			if (jsonData.TryGetValue("rank", out field)) {
				fields.Rank = (int)field;
			}

			if (jsonData.TryGetValue("amount", out field)) {
				fields.Amount = (int)field;
			}

			return fields;
		}

		public static List<TrophyInfo> Create(this JsonData jsonData, List<TrophyInfo> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TrophyInfo> result = new List<TrophyInfo>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TrophyInfo)null));
			}
			return result;
		}

		public static string ToJson(this TweetLotCard item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this TweetLotCard item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<TweetLotCard> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static TweetLotCard Create(this JsonData jsonData, TweetLotCard dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			TweetLotCard fields = new TweetLotCard();
			JsonData field;

			if (jsonData.TryGetValue("card_id", out field)) {
				fields.CardId = (int?)field;
			} else {
				fields.CardId = null;
			}

			if (jsonData.TryGetValue("card_number", out field)) {
				fields.CardNumber = (int)field;
			}

			if (jsonData.TryGetValue("reward_id", out field)) {
				fields.RewardId = (int?)field;
			} else {
				fields.RewardId = null;
			}

			return fields;
		}

		public static List<TweetLotCard> Create(this JsonData jsonData, List<TweetLotCard> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<TweetLotCard> result = new List<TweetLotCard>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((TweetLotCard)null));
			}
			return result;
		}

		public static string ToJson(this UnionCostMaster item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this UnionCostMaster item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<UnionCostMaster> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static UnionCostMaster Create(this JsonData jsonData, UnionCostMaster dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			UnionCostMaster fields = new UnionCostMaster();
			JsonData field;

			if (jsonData.TryGetValue("count", out field)) {
				fields.Count = (int)field;
			}

			if (jsonData.TryGetValue("cost", out field)) {
				fields.Cost = (int)field;
			}

			return fields;
		}

		public static List<UnionCostMaster> Create(this JsonData jsonData, List<UnionCostMaster> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<UnionCostMaster> result = new List<UnionCostMaster>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((UnionCostMaster)null));
			}
			return result;
		}

		public static string ToJson(this Unit item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this Unit item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<Unit> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static Unit Create(this JsonData jsonData, Unit dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			Unit fields = new Unit();
			JsonData field;

			if (jsonData.TryGetValue("unit_id", out field)) {
				fields.UnitId = (int)field;
			}

			if (jsonData.TryGetValue("village_id", out field)) {
				fields.VillageId = (int)field;
			}

			if (jsonData.TryGetValue("x", out field)) {
				fields.X = (int?)field;
			} else {
				fields.X = null;
			}

			if (jsonData.TryGetValue("y", out field)) {
				fields.Y = (int?)field;
			} else {
				fields.Y = null;
			}

			if (jsonData.TryGetValue("front_card_id", out field)) {
				fields.FrontCardId = (int?)field;
			} else {
				fields.FrontCardId = null;
			}

			if (jsonData.TryGetValue("middle_card_id", out field)) {
				fields.MiddleCardId = (int?)field;
			} else {
				fields.MiddleCardId = null;
			}

			if (jsonData.TryGetValue("back_card_id", out field)) {
				fields.BackCardId = (int?)field;
			} else {
				fields.BackCardId = null;
			}

			if (jsonData.TryGetValue("front_support_card_id", out field)) {
				fields.FrontSupportCardId = (int?)field;
			} else {
				fields.FrontSupportCardId = null;
			}

			if (jsonData.TryGetValue("middle_support_card_id", out field)) {
				fields.MiddleSupportCardId = (int?)field;
			} else {
				fields.MiddleSupportCardId = null;
			}

			if (jsonData.TryGetValue("back_support_card_id", out field)) {
				fields.BackSupportCardId = (int?)field;
			} else {
				fields.BackSupportCardId = null;
			}

			if (jsonData.TryGetValue("move_type", out field)) {
				fields.MoveType = (int)field;
			}

			return fields;
		}

		public static List<Unit> Create(this JsonData jsonData, List<Unit> dummy)
		{
			if (jsonData == null || jsonData.IsArray == false) {
				return null;
			}

			List<Unit> result = new List<Unit>();
			for (int i = 0; i < jsonData.Count; i++) {
				result.Add(jsonData[i].Create((Unit)null));
			}
			return result;
		}

		public static string ToJson(this UnitTroopStatus item)
		{
			return item != null ? item.ToString() : "null";
		}

		public static JsonData ToJsonData(this UnitTroopStatus item)
		{
			return JsonMapper.ToObject(item.ToString());
		}

		public static JsonData ToJsonData(this IEnumerable<UnitTroopStatus> list)
		{
			return ToJsonData(list, (x) => x.ToJsonData());
		}

		public static UnitTroopStatus Create(this JsonData jsonData, UnitTroopStatus dummy)
		{
			if (jsonData == null || jsonData.IsObject == false) {
				return null;
			}

			UnitTroopStatus fields = new UnitTroopStatus();
			JsonData field;

			if (jsonData.TryGetValue("unit_id", out field)) {
				fields.UnitId = (int)field;
			}

			if (jsonData.TryGetValue("unit_move_time", out field)) {
				fields.UnitMoveTime = (int)field;
			}

			if (jsonData.TryGetValue("total_destroy", out field)) {
				fields.TotalDestroy = (int)field;
			}

			if (jsonData.TryGetValue("can_dispatch_flg", out field)) {
				fields.CanDispatchFlg = (int)field;
			}

			if (jsonData.TryGetValue("can_reinforce_flg", out field)) {
				fields.CanReinforceFlg = (int)field;
			}

			if (jsonData.TryGetValue("troop_alliance_member_message", out field)) {
				fields.TroopAllianceMemberMessage = (string)field;
			} else {
				fields.TroopAllianceMemberMessage = null;
			}

			if (jsonData.TryGetValue("combat_evaluation", out field)) {
				fields.CombatEvaluation = (int?)field;
			} else {
				fields.CombatEvaluation = null;
			}

			return fields;
		}

	}
}
