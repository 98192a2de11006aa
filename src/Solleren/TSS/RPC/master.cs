/*
 * Holds plain data records exchanged as JSON, each with a parameterless constructor, a constructor
 * that sets every property, and settable properties. Each class serializes itself in ToString by
 * concatenating hand-written snake_case key/value pairs into an object literal. It reads itself
 * back through static Parse overloads: Parse(string) turns text into a JsonData tree with
 * JsonMapper.ToObject and hands it to Parse(JsonData), which delegates to the Create extension.
 * LoadJson and ParseList funnel into that same Create path. Nested records and lists, such as
 * WarRanking holding WarRankingPlayer entries, are written by calling ToJson on each value or
 * element.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	#region 村
	/// <summary>
	/// Two durations kept as strings; this class does no parsing or checking of their format, so
	/// any meaning given to the text is decided by whoever reads these properties.
	/// </summary>
	public class VillageCardSettingMaster : IJsonLoadable<VillageCardSettingMaster>
	{
		/// <summary>
		/// Leaves both durations null until they are set, which is the state an object has before
		/// Create or a caller fills it.
		/// </summary>
		public VillageCardSettingMaster()
		{
		}
		
		public VillageCardSettingMaster(string activeTimeDuration, string cooldownTimeDuration)
		{
			ActiveTimeDuration = activeTimeDuration;
			CooldownTimeDuration = cooldownTimeDuration;
		}

        public string ActiveTimeDuration { get; set; }

        public string CooldownTimeDuration { get; set; }
		
		public override string ToString()
		{
			// Keys are written out by hand rather than taken from the property names, so renaming
			// a property does not change the key emitted here.
			string[] fields = new string[] { "\"active_time_duration\":" + ActiveTimeDuration.ToJson(), "\"cooldown_time_duration\":" + CooldownTimeDuration.ToJson() };
			// string.Join puts commas only between entries, so there is no trailing comma; the
			// result has the shape {"active_time_duration":A,"cooldown_time_duration":B}, where A
			// and B are the ToJson text of each value.
			return "{" + string.Join(",", fields) + "}";
		}

		/// <summary>
		/// Returns a new object built from json and does not touch this instance's properties, so a
		/// caller must use the return value rather than expect this object to be filled.
		/// </summary>
		public VillageCardSettingMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		/// <summary>
		/// Text is first turned into a JsonData tree by JsonMapper.ToObject, so malformed input
		/// fails there before any VillageCardSettingMaster exists.
		/// </summary>
		public static VillageCardSettingMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static VillageCardSettingMaster Parse(JsonData jsonData)
		{
			// The null cast carries no value; its static type picks the Create overload for this
			// class, which builds the returned object.
			return jsonData.Create((VillageCardSettingMaster)null);
		}

        public static System.Collections.Generic.List<VillageCardSettingMaster> ParseList(string json)
        {
            // The typed null selects the List overload of Create, so the whole text is read as a
            // collection of these records rather than as one record.
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<VillageCardSettingMaster>)null);
        }
	}
	#endregion
	
	#region ボイス
	/// <summary>
	/// Three integer identifiers; an object made with the parameterless constructor has all three
	/// at 0, and ToString writes those zeros like any other value.
	/// </summary>
	public class VoiceMaster : IJsonLoadable<VoiceMaster>
	{
		public VoiceMaster()
		{
		}
		
		public VoiceMaster(int cardNumber, int categoryId, int voiceId)
		{
			CardNumber = cardNumber;
			CategoryId = categoryId;
			VoiceId = voiceId;
		}

        public int CardNumber { get; set; }

        public int CategoryId { get; set; }

        public int VoiceId { get; set; }
		
		public override string ToString()
		{
			// Field order follows the constructor: card_number, category_id, then voice_id, joined
			// into one object literal by the next line.
			string[] fields = new string[] { "\"card_number\":" + CardNumber.ToJson(), "\"category_id\":" + CategoryId.ToJson(), "\"voice_id\":" + VoiceId.ToJson() };
			return "{" + string.Join(",", fields) + "}";
		}

		public VoiceMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static VoiceMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static VoiceMaster Parse(JsonData jsonData)
		{
			return jsonData.Create((VoiceMaster)null);
		}

        public static System.Collections.Generic.List<VoiceMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<VoiceMaster>)null);
        }
	}
	#endregion
	
	#region 戦争チャット
	/// <summary>
	/// A chat entry whose Time is kept as a string, so nothing here parses, orders or compares
	/// messages by time.
	/// </summary>
	public class WarChatMessage : IJsonLoadable<WarChatMessage>
	{
		public WarChatMessage()
		{
		}
		
		public WarChatMessage(string time, string name, string text)
		{
			Time = time;
			Name = name;
			Text = text;
		}

        public string Time { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }
		
		public override string ToString()
		{
			// Each of the three strings goes straight to ToJson with no null check, unlike
			// castle_fall_end_date in WarSynchronizeInfo.
			string[] fields = new string[] { "\"time\":" + Time.ToJson(), "\"name\":" + Name.ToJson(), "\"text\":" + Text.ToJson() };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarChatMessage LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarChatMessage Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarChatMessage Parse(JsonData jsonData)
		{
			return jsonData.Create((WarChatMessage)null);
		}

        public static System.Collections.Generic.List<WarChatMessage> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarChatMessage>)null);
        }
	}
	#endregion
	
	#region 戦争支配率
	/// <summary>
	/// Percentage is a plain int with no range check here, so a value such as 150 or -5 is stored
	/// and serialized as given.
	/// </summary>
	public class WarControlRatio : IJsonLoadable<WarControlRatio>
	{
		public WarControlRatio()
		{
		}
		
		public WarControlRatio(int allianceId, string allianceName, int percentage)
		{
			AllianceId = allianceId;
			AllianceName = allianceName;
			Percentage = percentage;
		}

        public int AllianceId { get; set; }

        public string AllianceName { get; set; }

        public int Percentage { get; set; }
		
		public override string ToString()
		{
			string[] fields = new string[] { "\"alliance_id\":" + AllianceId.ToJson(), "\"alliance_name\":" + AllianceName.ToJson(), "\"percentage\":" + Percentage.ToJson() };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarControlRatio LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarControlRatio Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarControlRatio Parse(JsonData jsonData)
		{
			return jsonData.Create((WarControlRatio)null);
		}

        public static System.Collections.Generic.List<WarControlRatio> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarControlRatio>)null);
        }
	}
	#endregion
	
	#region 戦争ランキング
	/// <summary>
	/// Pairs one highlighted WarRankingPlayer with a list of ranking players, both serialized as
	/// nested JSON.
	/// </summary>
	public class WarRanking : IJsonLoadable<WarRanking>
	{
		public WarRanking()
		{
		}
		
		/// <summary>
		/// The list is stored by reference, not copied, so later changes to the caller's list show
		/// up in this object and in its ToString output.
		/// </summary>
		public WarRanking(WarRankingPlayer topPlayer, System.Collections.Generic.List<WarRankingPlayer> warRankingPlayers)
		{
			TopPlayer = topPlayer;
			WarRankingPlayers = warRankingPlayers;
		}

        public WarRankingPlayer TopPlayer { get; set; }

        public System.Collections.Generic.List<WarRankingPlayer> WarRankingPlayers { get; set; }
		
		public override string ToString()
		{
			// Like the other list fields in this file, war_ranking_players is written as null
			// when WarRankingPlayers is null.
			string[] fields = new string[] { "\"top_player\":" + TopPlayer.ToJson(), "\"war_ranking_players\":" + (WarRankingPlayers == null ? "null" : "[" + string.Join(",", WarRankingPlayers.Select(i => i.ToJson()).ToArray()) + "]") };
			// With an empty WarRankingPlayers, Select yields nothing, string.Join returns an empty
			// string and the field becomes [], which stays distinct from the null case.
			return "{" + string.Join(",", fields) + "}";
		}

		public WarRanking LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarRanking Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarRanking Parse(JsonData jsonData)
		{
			return jsonData.Create((WarRanking)null);
		}

        public static System.Collections.Generic.List<WarRanking> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarRanking>)null);
        }
	}
	#endregion
		
	#region 戦争ランキングプレイヤー

	/// <summary>
	/// Wraps a RankingEntry with two display names; Entry is written under the entry key through
	/// its own ToJson, so its layout is nested inside this object.
	/// </summary>
	public class WarRankingPlayer : IJsonLoadable<WarRankingPlayer>
	{
		public WarRankingPlayer()
		{
		}
		
		public WarRankingPlayer(RankingEntry entry, string allianceName, string userName)
		{
			Entry = entry;
			AllianceName = allianceName;
			UserName = userName;
		}

        public RankingEntry Entry { get; set; }

        public string AllianceName { get; set; }

        public string UserName { get; set; }
		
		public override string ToString()
		{
			string[] fields = new string[] { "\"entry\":" + Entry.ToJson(), "\"alliance_name\":" + AllianceName.ToJson(), "\"user_name\":" + UserName.ToJson() };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarRankingPlayer LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarRankingPlayer Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarRankingPlayer Parse(JsonData jsonData)
		{
			return jsonData.Create((WarRankingPlayer)null);
		}

        public static System.Collections.Generic.List<WarRankingPlayer> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarRankingPlayer>)null);
        }
	}
	#endregion
	
	#region 戦争結果
	/// <summary>
	/// Summary of one war: optional side scores, a victory state code, three PersonalWarScore parts
	/// and an evaluation string.
	/// </summary>
	public class WarResult : IJsonLoadable<WarResult>
	{
		public WarResult()
		{
		}
		
		/// <summary>
		/// All nine properties are set in the same order as they later appear in ToString.
		/// </summary>
		public WarResult(string warDate, System.Nullable<int> ownSideScore, System.Nullable<int> enemySideScore, int victoryState, PersonalWarScore personalAttackScore, PersonalWarScore personalDefenceScore, PersonalWarScore personalTileScore, string totalEvaluation, bool exsistOpenFlag)
		{
			WarDate = warDate;
			OwnSideScore = ownSideScore;
			EnemySideScore = enemySideScore;
			VictoryState = victoryState;
			PersonalAttackScore = personalAttackScore;
			PersonalDefenceScore = personalDefenceScore;
			PersonalTileScore = personalTileScore;
			TotalEvaluation = totalEvaluation;
			ExsistOpenFlag = exsistOpenFlag;
		}

        public string WarDate { get; set; }

        /// <summary>
        /// Nullable so that no score stays distinct from a score of 0; ToString writes the literal
        /// null when there is no value.
        /// </summary>
        public System.Nullable<int> OwnSideScore { get; set; }

        public System.Nullable<int> EnemySideScore { get; set; }

        public int VictoryState { get; set; }

        public PersonalWarScore PersonalAttackScore { get; set; }

        public PersonalWarScore PersonalDefenceScore { get; set; }

        public PersonalWarScore PersonalTileScore { get; set; }

        public string TotalEvaluation { get; set; }

        /// <summary>
        /// Serialized under exsist_open_flag, with the same spelling as the property.
        /// </summary>
        public bool ExsistOpenFlag { get; set; }
		
		public override string ToString()
		{
			// Only the two score fields get a HasValue check; with OwnSideScore null and
			// EnemySideScore 5, the output has own_side_score:null and enemy_side_score as the
			// ToJson text of 5.
			string[] fields = new string[] { "\"war_date\":" + WarDate.ToJson(), "\"own_side_score\":" + (!OwnSideScore.HasValue ? "null" : OwnSideScore.ToJson()), "\"enemy_side_score\":" + (!EnemySideScore.HasValue ? "null" : EnemySideScore.ToJson()), "\"victory_state\":" + VictoryState.ToJson(), "\"personal_attack_score\":" + PersonalAttackScore.ToJson(), "\"personal_defence_score\":" + PersonalDefenceScore.ToJson(), "\"personal_tile_score\":" + PersonalTileScore.ToJson(), "\"total_evaluation\":" + TotalEvaluation.ToJson(), "\"exsist_open_flag\":" + ExsistOpenFlag.ToJson() };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarResult LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarResult Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarResult Parse(JsonData jsonData)
		{
			return jsonData.Create((WarResult)null);
		}

        public static System.Collections.Generic.List<WarResult> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarResult>)null);
        }
	}
	#endregion
	
	#region 戦争点数状態

	/// <summary>
	/// An alliance's name and score together with a list of state strings.
	/// </summary>
	public class WarScoreInfo : IJsonLoadable<WarScoreInfo>
	{
		public WarScoreInfo()
		{
		}
		
		public WarScoreInfo(string allianceName, int score, System.Collections.Generic.List<string> states)
		{
			AllianceName = allianceName;
			Score = score;
			States = states;
		}

        public string AllianceName { get; set; }

        public int Score { get; set; }

        public System.Collections.Generic.List<string> States { get; set; }
		
		public override string ToString()
		{
			// Each string in States is passed to ToJson on its own; for two states the field reads
			// [X,Y], with X and Y as their ToJson text, while a null list gives null.
			string[] fields = new string[] { "\"alliance_name\":" + AllianceName.ToJson(), "\"score\":" + Score.ToJson(), "\"states\":" + (States == null ? "null" : "[" + string.Join(",", States.Select(i => i.ToJson()).ToArray()) + "]") };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarScoreInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarScoreInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarScoreInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((WarScoreInfo)null);
		}

        public static System.Collections.Generic.List<WarScoreInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarScoreInfo>)null);
        }
	}

	#endregion

	#region 戦争同期情報


	/// <summary>
	/// Bundles several lists of war records with a few counters and two time strings into one JSON
	/// object.
	/// </summary>
	public class WarSynchronizeInfo : IJsonLoadable<WarSynchronizeInfo>
	{
		public WarSynchronizeInfo()
		{
		}
		
		/// <summary>
		/// Every list argument is stored by reference without copying, so the caller and this
		/// object share the same list instances.
		/// </summary>
		public WarSynchronizeInfo(string serverTime, System.Collections.Generic.List<QueueBattle> queueBattle, System.Collections.Generic.List<QueueTerritory> queueTerritory, System.Collections.Generic.List<CardCharacter> card, System.Collections.Generic.List<Unit> unit, System.Collections.Generic.List<WarVillage> village, System.Collections.Generic.List<BookmarkMap> allianceBookmarkMap, System.Collections.Generic.List<WarTactics> availableTactics, System.Collections.Generic.List<System.Nullable<int>> effectualTactics, int tacticsPoint, int warReport, int trainTroopCountMax, string castleFallEndDate)
		{
			ServerTime = serverTime;
			QueueBattle = queueBattle;
			QueueTerritory = queueTerritory;
			Card = card;
			Unit = unit;
			Village = village;
			AllianceBookmarkMap = allianceBookmarkMap;
			AvailableTactics = availableTactics;
			EffectualTactics = effectualTactics;
			TacticsPoint = tacticsPoint;
			WarReport = warReport;
			TrainTroopCountMax = trainTroopCountMax;
			CastleFallEndDate = castleFallEndDate;
		}

        public string ServerTime { get; set; }

        public System.Collections.Generic.List<QueueBattle> QueueBattle { get; set; }

        public System.Collections.Generic.List<QueueTerritory> QueueTerritory { get; set; }

        public System.Collections.Generic.List<CardCharacter> Card { get; set; }

        public System.Collections.Generic.List<Unit> Unit { get; set; }

        public System.Collections.Generic.List<WarVillage> Village { get; set; }

        public System.Collections.Generic.List<BookmarkMap> AllianceBookmarkMap { get; set; }

        public System.Collections.Generic.List<WarTactics> AvailableTactics { get; set; }

        /// <summary>
        /// Elements are Nullable&lt;int&gt; and go straight to ToJson in ToString without the
        /// HasValue check used for single nullable fields, so the text for an empty element comes
        /// from ToJson.
        /// </summary>
        public System.Collections.Generic.List<System.Nullable<int>> EffectualTactics { get; set; }

        public int TacticsPoint { get; set; }

        public int WarReport { get; set; }

        public int TrainTroopCountMax { get; set; }

        /// <summary>
        /// The only string here with an explicit null check in ToString: null is written as the
        /// literal null without calling ToJson.
        /// </summary>
        public string CastleFallEndDate { get; set; }
		
		public override string ToString()
		{
			// Thirteen entries in constructor order; the eight list fields each become either null
			// or a bracketed, comma-separated array built from each element's ToJson.
			string[] fields = new string[] { "\"server_time\":" + ServerTime.ToJson(), "\"queue_battle\":" + (QueueBattle == null ? "null" : "[" + string.Join(",", QueueBattle.Select(i => i.ToJson()).ToArray()) + "]"), "\"queue_territory\":" + (QueueTerritory == null ? "null" : "[" + string.Join(",", QueueTerritory.Select(i => i.ToJson()).ToArray()) + "]"), "\"card\":" + (Card == null ? "null" : "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]"), "\"unit\":" + (Unit == null ? "null" : "[" + string.Join(",", Unit.Select(i => i.ToJson()).ToArray()) + "]"), "\"village\":" + (Village == null ? "null" : "[" + string.Join(",", Village.Select(i => i.ToJson()).ToArray()) + "]"), "\"alliance_bookmark_map\":" + (AllianceBookmarkMap == null ? "null" : "[" + string.Join(",", AllianceBookmarkMap.Select(i => i.ToJson()).ToArray()) + "]"), "\"available_tactics\":" + (AvailableTactics == null ? "null" : "[" + string.Join(",", AvailableTactics.Select(i => i.ToJson()).ToArray()) + "]"), "\"effectual_tactics\":" + (EffectualTactics == null ? "null" : "[" + string.Join(",", EffectualTactics.Select(i => i.ToJson()).ToArray()) + "]"), "\"tactics_point\":" + TacticsPoint.ToJson(), "\"war_report\":" + WarReport.ToJson(), "\"train_troop_count_max\":" + TrainTroopCountMax.ToJson(), "\"castle_fall_end_date\":" + (CastleFallEndDate == null ? "null" : CastleFallEndDate.ToJson()) };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarSynchronizeInfo LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarSynchronizeInfo Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarSynchronizeInfo Parse(JsonData jsonData)
		{
			return jsonData.Create((WarSynchronizeInfo)null);
		}

        public static System.Collections.Generic.List<WarSynchronizeInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarSynchronizeInfo>)null);
        }
	}
	#endregion

	#region 戦争戦法
	/// <summary>
	/// A tactic id with an optional remaining count.
	/// </summary>
	public class WarTactics : IJsonLoadable<WarTactics>
	{
		public WarTactics()
		{
		}
		
		public WarTactics(int tacticsId, System.Nullable<int> remainCount)
		{
			TacticsId = tacticsId;
			RemainCount = remainCount;
		}

        public int TacticsId { get; set; }

        /// <summary>
        /// Nullable so that no count stays distinct from 0 in the serialized form.
        /// </summary>
        public System.Nullable<int> RemainCount { get; set; }
		
		public override string ToString()
		{
			// With RemainCount null the entry is "remain_count":null; with RemainCount 3 it is
			// "remain_count": followed by the ToJson text of the nullable value 3.
			string[] fields = new string[] { "\"tactics_id\":" + TacticsId.ToJson(), "\"remain_count\":" + (!RemainCount.HasValue ? "null" : RemainCount.ToJson()) };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarTactics LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarTactics Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarTactics Parse(JsonData jsonData)
		{
			return jsonData.Create((WarTactics)null);
		}

        public static System.Collections.Generic.List<WarTactics> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarTactics>)null);
        }
	}
	#endregion

	#region 戦争戦術マスター

	/// <summary>
	/// Definition record for a tactic: id, kind, type, texts and cost, plus four optional numeric
	/// fields.
	/// </summary>
	public class WarTacticsMaster : IJsonLoadable<WarTacticsMaster>
	{
		public WarTacticsMaster()
		{
		}
		
		/// <summary>
		/// The last four parameters are nullable and may be passed as null, which ToString later
		/// writes as the literal null.
		/// </summary>
		public WarTacticsMaster(int tacticsId, int tacticsKind, int type, string name, string description, int cost, System.Nullable<int> limit, System.Nullable<int> level, System.Nullable<int> nextId, System.Nullable<int> timeRequired)
		{
			TacticsId = tacticsId;
			TacticsKind = tacticsKind;
			Type = type;
			Name = name;
			Description = description;
			Cost = cost;
			Limit = limit;
			Level = level;
			NextId = nextId;
			TimeRequired = timeRequired;
		}

        public int TacticsId { get; set; }

        public int TacticsKind { get; set; }

        public int Type { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int Cost { get; set; }

        public System.Nullable<int> Limit { get; set; }

        public System.Nullable<int> Level { get; set; }

        /// <summary>
        /// Holds another tactic id or null; nothing here checks that it refers to an existing
        /// TacticsId.
        /// </summary>
        public System.Nullable<int> NextId { get; set; }

        public System.Nullable<int> TimeRequired { get; set; }
		
		public override string ToString()
		{
			// Each of the four nullable fields gets its own HasValue check; for example, Limit
			// null and Level 2 yield limit:null and level as the ToJson text of 2.
			string[] fields = new string[] { "\"tactics_id\":" + TacticsId.ToJson(), "\"tactics_kind\":" + TacticsKind.ToJson(), "\"type\":" + Type.ToJson(), "\"name\":" + Name.ToJson(), "\"description\":" + Description.ToJson(), "\"cost\":" + Cost.ToJson(), "\"limit\":" + (!Limit.HasValue ? "null" : Limit.ToJson()), "\"level\":" + (!Level.HasValue ? "null" : Level.ToJson()), "\"next_id\":" + (!NextId.HasValue ? "null" : NextId.ToJson()), "\"time_required\":" + (!TimeRequired.HasValue ? "null" : TimeRequired.ToJson()) };
			return "{" + string.Join(",", fields) + "}";
		}

		public WarTacticsMaster LoadJson(JsonData json)
		{
			return Parse(json);
		}

		public static WarTacticsMaster Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static WarTacticsMaster Parse(JsonData jsonData)
		{
			// The typed null selects the Create overload for WarTacticsMaster, as in the other
			// classes.
			return jsonData.Create((WarTacticsMaster)null);
		}

        public static System.Collections.Generic.List<WarTacticsMaster> ParseList(string json)
        {
            // Reads the whole text as a List of these definitions through the List overload of
            // Create.
            return JsonMapper.ToObject(json).Create((System.Collections.Generic.List<WarTacticsMaster>)null);
        }
	}
	#endregion
}
