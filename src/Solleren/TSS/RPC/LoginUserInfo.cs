/*
 * Bundles one player's session data (session id, server time, points, resources, alliances, cards,
 * units, queues, costs, limits and feature flags) as settable properties. An instance comes either
 * from the constructor or from the static Parse and ParseList methods, which turn LitJson data
 * into objects through JsonExtensions.Create. LoadJson routes the IJsonLoadable contract to that
 * same Parse. ToString goes the other way and writes every property back out as a JSON object with
 * hand-written snake_case keys. Nothing here validates the properties or ties them to one another.
 */
using Solleren.TSS.RPC;
using LitJson.Solleren;
using System.Collections.Generic;
using System.Linq;

namespace Solleren.TSS.RPC
{
	/// <summary>
	/// Each property has a hard-coded key in ToString, such as MessageIdS written as message_id_s.
	/// Renaming a property leaves its key unchanged. Adding a property means adding both a
	/// constructor parameter and an element in ToString.
	/// </summary>
	public class LoginUserInfo : IJsonLoadable<LoginUserInfo>
	{
		/// <summary>
		/// セッションID
		/// </summary>
		public string SessionId { get; set; }

		/// <summary>
		/// サーバの現在時刻
		/// </summary>
		public string ServerTime { get; set; }

		public UserPoint UserPoint { get; set; }

		public ResourceStatus ResourceStatus { get; set; }

		public SimpleUser SimpleUser { get; set; }

		public Alliance Alliance { get; set; }

		public AlliancePost AlliancePostType { get; set; }

		/// <summary>
		/// Village, Card and Unit are enumerated by ToString with no null check, so they must be
		/// non-null before it runs. An empty list is written as [].
		/// </summary>
		public List<Village> Village { get; set; }

		public List<CardCharacter> Card { get; set; }

		public List<Unit> Unit { get; set; }

		public int MaxCardNum { get; set; }

		public int RewardExtendedCardNum { get; set; }

		public string CastleFallEndDate { get; set; }

		public bool IsTutorial { get; set; }

		public Quest Quest { get; set; }

		public Quest KeyQuest { get; set; }

		/// <summary>
		/// Unlike Village, Card and Unit, the four queue lists may be null: ToString then writes
		/// the literal null instead of an array.
		/// </summary>
		public List<QueueBattle> QueueBattle { get; set; }

		public List<QueueFacility> QueueFacility { get; set; }

		public List<QueueTerritory> QueueTerritory { get; set; }

		public List<QueueTroop> QueueTroop { get; set; }

		/// <summary>
		/// プレイヤー間アビリティを有効にする際にかかるクリスタルの量
		/// </summary>
		public int UnionSkillCost { get; set; }

		/// <summary>
		/// プレイヤー間アビリティを解除する際にかかるクリスタルの量
		/// </summary>
		public int DeleteSkillCost { get; set; }

		/// <summary>
		/// Either alliance list may be null, which ToString writes as null; an empty list is
		/// written as [].
		/// </summary>
		public List<Alliance> FriendlyAlliance { get; set; }

		public List<Alliance> AntagonisticAlliance { get; set; }

		/// <summary>
		/// ToString enumerates this list without a null check, as it does Village, so it must also
		/// be set before ToString runs.
		/// </summary>
		public List<double> ReduceTimeRequiredTrainElement { get; set; }

		public int MaxSupportCardNum { get; set; }

		public double RequiredHpRatioForDeck { get; set; }

		/// <summary>
		/// バージョンを参照し、masterファイルデータの再ダウンロードが必要か調べる。
		/// </summary>
		public string TileVersion { get; set; }

		public bool IsSoldCp { get; set; }

		public List<ChargeStatus> ChargeStatus { get; set; }

		public List<ChargeStatus> AddcostStatus { get; set; }

		public List<BookmarkMap> AllianceBookmarkMap { get; set; }

		public NewInfoNotification Notification { get; set; }

		/// <summary>
		/// Nullable: when no value is present, ToString writes null and does not pass the empty
		/// int? to ToJson.
		/// </summary>
		public int? MessageIdS { get; set; }

		public int MessageReloadTime { get; set; }

		public int DispatchCancellationLimitTime { get; set; }

		public string BeginnerProtectedDate { get; set; }

		public int? LimitedtimeDuelStatus { get; set; }

		public CampaignInfo CampaignInfo { get; set; }

		public bool IsHoldLeagueDuel { get; set; }

		public bool IsHoldChainDuel { get; set; }

		public bool HasRemoveTerritoryAuthorization { get; set; }

		/// <summary>
		/// Three-valued (true, false or no value); the last is written by ToString as null.
		/// </summary>
		public bool? IsLegionLeader { get; set; }

		/// <summary>
		/// Leaves reference properties null and value properties at their defaults. Village, Card,
		/// Unit and ReduceTimeRequiredTrainElement must therefore be assigned before ToString is
		/// called.
		/// </summary>
		public LoginUserInfo()
		{ }

		/// <summary>
		/// Assigns each argument to the property of the same name, in declaration order. Lists and
		/// nested objects are stored as references, not copied, so the caller and this instance
		/// share them.
		/// </summary>
		public LoginUserInfo(
			string sessionId,
			string serverTime,
			UserPoint userPoint,
			ResourceStatus resourceStatus,
			SimpleUser simpleUser,
			Alliance alliance,
			AlliancePost alliancePostType,
			List<Village> village,
			List<CardCharacter> card,
			List<Unit> unit,
			int maxCardNum,
			int rewardExtendedCardNum,
			string castleFallEndDate,
			bool isTutorial,
			Quest quest,
			Quest keyQuest,
			List<QueueBattle> queueBattle,
			List<QueueFacility> queueFacility,
			List<QueueTerritory> queueTerritory,
			List<QueueTroop> queueTroop,
			int unionSkillCost,
			int deleteSkillCost,
			List<Alliance> friendlyAlliance,
			List<Alliance> antagonisticAlliance,
			List<double> reduceTimeRequiredTrainElement,
			int maxSupportCardNum,
			double requiredHpRatioForDeck,
			string tileVersion,
			bool isSoldCp,
			List<ChargeStatus> chargeStatus,
			List<ChargeStatus> addcostStatus,
			List<BookmarkMap> allianceBookmarkMap,
			NewInfoNotification notification,
			int? messageIdS,
			int messageReloadTime,
			int dispatchCancellationLimitTime,
			string beginnerProtectedDate,
			int? limitedtimeDuelStatus,
			CampaignInfo campaignInfo,
			bool isHoldLeagueDuel,
			bool isHoldChainDuel,
			bool hasRemoveTerritoryAuthorization,
			bool? isLegionLeader
		)
		{
			this.SessionId = sessionId;
			this.ServerTime = serverTime;
			this.UserPoint = userPoint;
			this.ResourceStatus = resourceStatus;
			this.SimpleUser = simpleUser;
			this.Alliance = alliance;
			this.AlliancePostType = alliancePostType;
			this.Village = village;
			this.Card = card;
			this.Unit = unit;
			this.MaxCardNum = maxCardNum;
			this.RewardExtendedCardNum = rewardExtendedCardNum;
			this.CastleFallEndDate = castleFallEndDate;
			this.IsTutorial = isTutorial;
			this.Quest = quest;
			this.KeyQuest = keyQuest;
			this.QueueBattle = queueBattle;
			this.QueueFacility = queueFacility;
			this.QueueTerritory = queueTerritory;
			this.QueueTroop = queueTroop;
			this.UnionSkillCost = unionSkillCost;
			this.DeleteSkillCost = deleteSkillCost;
			this.FriendlyAlliance = friendlyAlliance;
			this.AntagonisticAlliance = antagonisticAlliance;
			this.ReduceTimeRequiredTrainElement = reduceTimeRequiredTrainElement;
			this.MaxSupportCardNum = maxSupportCardNum;
			this.RequiredHpRatioForDeck = requiredHpRatioForDeck;
			this.TileVersion = tileVersion;
			this.IsSoldCp = isSoldCp;
			this.ChargeStatus = chargeStatus;
			this.AddcostStatus = addcostStatus;
			this.AllianceBookmarkMap = allianceBookmarkMap;
			this.Notification = notification;
			this.MessageIdS = messageIdS;
			this.MessageReloadTime = messageReloadTime;
			this.DispatchCancellationLimitTime = dispatchCancellationLimitTime;
			this.BeginnerProtectedDate = beginnerProtectedDate;
			this.LimitedtimeDuelStatus = limitedtimeDuelStatus;
			this.CampaignInfo = campaignInfo;
			this.IsHoldLeagueDuel = isHoldLeagueDuel;
			this.IsHoldChainDuel = isHoldChainDuel;
			this.HasRemoveTerritoryAuthorization = hasRemoveTerritoryAuthorization;
			this.IsLegionLeader = isLegionLeader;
		}

		/// <summary>
		/// Builds the JSON text by hand: one "key":value element per property in declaration order,
		/// with scalars and nested objects going through JsonExtensions.ToJson. Lists are expanded
		/// element by element. A Village list holding two villages gives "village":[V1,V2], where
		/// V1 and V2 are the ToJson output of each, and an empty list gives "village":[].
		/// </summary>
		public override string ToString()
		{
			// Only some fields are tested for null before ToJson and written as null:
			// CastleFallEndDate, Quest, KeyQuest, BeginnerProtectedDate, the nullable ints and
			// bool, and the optional lists. The rest, such as SessionId, UserPoint, Notification
			// and CampaignInfo, are passed to ToJson as they are.
			string[] elements = new string[] {
				"\"session_id\":" + JsonExtensions.ToJson(this.SessionId),
				"\"server_time\":" + JsonExtensions.ToJson(this.ServerTime),
				"\"user_point\":" + JsonExtensions.ToJson(this.UserPoint),
				"\"resource_status\":" + JsonExtensions.ToJson(this.ResourceStatus),
				"\"simple_user\":" + JsonExtensions.ToJson(this.SimpleUser),
				"\"alliance\":" + JsonExtensions.ToJson(this.Alliance),
				"\"alliance_post_type\":" + JsonExtensions.ToJson(this.AlliancePostType),
				"\"village\":[" + string.Join(",", this.Village.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"card\":[" + string.Join(",", this.Card.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"unit\":[" + string.Join(",", this.Unit.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"max_card_num\":" + JsonExtensions.ToJson(this.MaxCardNum),
				"\"reward_extended_card_num\":" + JsonExtensions.ToJson(this.RewardExtendedCardNum),
				"\"castle_fall_end_date\":" + (this.CastleFallEndDate == null ? "null" : JsonExtensions.ToJson(this.CastleFallEndDate)),
				"\"is_tutorial\":" + JsonExtensions.ToJson(this.IsTutorial),
				"\"quest\":" + (this.Quest == null ? "null" : JsonExtensions.ToJson(this.Quest)),
				"\"key_quest\":" + (this.KeyQuest == null ? "null" : JsonExtensions.ToJson(this.KeyQuest)),
				"\"queue_battle\":" + (this.QueueBattle == null ? "null" : "[" + string.Join(",", this.QueueBattle.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"queue_facility\":" + (this.QueueFacility == null ? "null" : "[" + string.Join(",", this.QueueFacility.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"queue_territory\":" + (this.QueueTerritory == null ? "null" : "[" + string.Join(",", this.QueueTerritory.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"queue_troop\":" + (this.QueueTroop == null ? "null" : "[" + string.Join(",", this.QueueTroop.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"union_skill_cost\":" + JsonExtensions.ToJson(this.UnionSkillCost),
				"\"delete_skill_cost\":" + JsonExtensions.ToJson(this.DeleteSkillCost),
				"\"friendly_alliance\":" + (this.FriendlyAlliance == null ? "null" : "[" + string.Join(",", FriendlyAlliance.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"antagonistic_alliance\":" + (this.AntagonisticAlliance == null ? "null" : "[" + string.Join(",", AntagonisticAlliance.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"reduce_time_required_train_element\":[" + string.Join(",", this.ReduceTimeRequiredTrainElement.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"max_support_card_num\":" + JsonExtensions.ToJson(this.MaxSupportCardNum),
				"\"required_hp_ratio_for_deck\":" + JsonExtensions.ToJson(this.RequiredHpRatioForDeck),
				"\"tile_version\":" + JsonExtensions.ToJson(this.TileVersion),
				"\"is_sold_cp\":" + JsonExtensions.ToJson(this.IsSoldCp),
				"\"charge_status\":" + (this.ChargeStatus == null ? "null" : "[" + string.Join(",", ChargeStatus.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"addcost_status\":" + (this.AddcostStatus == null ? "null" : "[" + string.Join(",", AddcostStatus.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"alliance_bookmark_map\":" + (this.AllianceBookmarkMap == null ? "null" : "[" + string.Join(",", AllianceBookmarkMap.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"notification\":" + JsonExtensions.ToJson(this.Notification),
				"\"message_id_s\":" + (!this.MessageIdS.HasValue ? "null" : JsonExtensions.ToJson(this.MessageIdS)),
				"\"message_reload_time\":" + JsonExtensions.ToJson(this.MessageReloadTime),
				"\"dispatch_cancellation_limit_time\":" + JsonExtensions.ToJson(this.DispatchCancellationLimitTime),
				"\"beginner_protected_date\":" + (this.BeginnerProtectedDate == null ? "null" : JsonExtensions.ToJson(this.BeginnerProtectedDate)),
				"\"limitedtime_duel_status\":" + (!this.LimitedtimeDuelStatus.HasValue ? "null" : JsonExtensions.ToJson(this.LimitedtimeDuelStatus)),
				"\"campaign_info\":" + JsonExtensions.ToJson(this.CampaignInfo),
				"\"is_hold_league_duel\":" + JsonExtensions.ToJson(this.IsHoldLeagueDuel),
				"\"is_hold_chain_duel\":" + JsonExtensions.ToJson(this.IsHoldChainDuel),
				"\"has_remove_territory_authorization\":" + JsonExtensions.ToJson(this.HasRemoveTerritoryAuthorization),
				"\"is_legion_leader\":" + (!this.IsLegionLeader.HasValue ? "null" : JsonExtensions.ToJson(this.IsLegionLeader))
			};
			// The elements are joined with commas and no whitespace, then wrapped in braces,
			// giving {"session_id":…,…,"is_legion_leader":…}.
			return "{" + string.Join(",", elements) + "}";
		}

		/// <summary>
		/// Reads nothing from this instance and returns what the static Parse builds from json, so
		/// callers must use the return value rather than expect this object to be filled.
		/// </summary>
		public LoginUserInfo LoadJson(JsonData json)
		{
			return LoginUserInfo.Parse(json);
		}

		/// <summary>
		/// Converts the text to a JsonData tree with JsonMapper.ToObject, then reuses the JsonData
		/// overload, so both overloads share one mapping path.
		/// </summary>
		public static LoginUserInfo Parse(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return LoginUserInfo.Parse(jsonData);
		}

		/// <summary>
		/// All field mapping is left to JsonExtensions.Create, and this class supplies no per-key
		/// reading code. The keys accepted on input are therefore decided there, not by ToString.
		/// </summary>
		public static LoginUserInfo Parse(JsonData jsonData)
		{
			return JsonExtensions.Create<LoginUserInfo>(jsonData, null);
		}

		/// <summary>
		/// Asks Create for the whole List&lt;LoginUserInfo&gt; at once rather than calling Parse
		/// once per element.
		/// </summary>
		public static List<LoginUserInfo> ParseList(string json)
		{
			JsonData jsonData = JsonMapper.ToObject(json);
			return JsonExtensions.Create<List<LoginUserInfo>>(jsonData, null);
		}
	}
}
