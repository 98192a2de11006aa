/*
 * Models a dungeon-return notification as three JSON-mapped types: per-card stat growth, a dungeon
 * report that nests growth entries and reward lists, and a facility record. Each type implements
 * IJsonLoadable by routing LoadJson to a static Parse. Parse passes the JsonData to
 * JsonExtensions.Create, and the typed null argument fixes the result type. The string overloads
 * first turn text into JsonData with JsonMapper.ToObject. Each ToString builds a JSON object by
 * hand, with snake_case keys in a fixed order.
 */
using Solleren.TSS.Extensions;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    #region NotifyDungeonReturned_IJsonLoadable
	public class DungeonCharacterGrowInfo
        : IJsonLoadable<DungeonCharacterGrowInfo>
	{

        private const int ParameterOffset = 2;
		
        public DungeonCharacterGrowInfo() { }
		
		public DungeonCharacterGrowInfo(int cardId, System.Collections.Generic.List<double> beforeStatus, System.Collections.Generic.List<double> afterStatus, int? beforeSkillExp, int? afterSkillExp)
		{
			CardId = cardId;
			BeforeStatus = beforeStatus;
			AfterStatus = afterStatus;
			BeforeSkillExp = beforeSkillExp;
			AfterSkillExp = afterSkillExp;
		}

        /// <summary>
        /// BeforeStatus is read by position: 0 max HP, 1 max MP, 2 attack, 3 speed. The list needs
        /// at least six entries for the move and destroy getters below. The int cast truncates
        /// toward zero, so 120.7 yields 120.
        /// </summary>
        public int BeforeMaxHp { get { return (int)BeforeStatus[0]; } }
        public int BeforeMaxMp { get { return (int)BeforeStatus[1]; } }
        public int BeforeAttack { get { return (int)BeforeStatus[2]; } }
        public int BeforeSpeed { get { return (int)BeforeStatus[3]; } }
        
        /// <summary>
        /// Unlike the first four slots, move (index 4) and destroy (index 5) keep their fractional
        /// part.
        /// </summary>
        public double BeforeMove { get { return BeforeStatus[4]; } }
        public double BeforeDestroy { get { return BeforeStatus[5]; } }


        /// <summary>
        /// AfterStatus uses the same slot layout as BeforeStatus, so before and after values can be
        /// compared index by index.
        /// </summary>
        public int AfterMaxHp { get { return (int)AfterStatus[0]; } }
        public int AfterMaxMp { get { return (int)AfterStatus[1]; } }
        public int AfterAttack { get { return (int)AfterStatus[2]; } }
        public int AfterSpeed { get { return (int)AfterStatus[3]; } }
        
        public double AfterMove { get { return AfterStatus[4]; } }
        public double AfterDestroy { get { return AfterStatus[5]; } }


        /// <summary>
        /// Sums the four truncated integer stats and leaves out move and destroy. For example, a
        /// status of [100.9, 50, 30, 20, 1.5, 2] gives 100 + 50 + 30 + 20 = 200.
        /// </summary>
        public int BeforeCombatPower { get { return BeforeMaxHp + BeforeMaxMp + BeforeAttack + BeforeSpeed; } }
        public int AfterCombatPower { get { return AfterMaxHp + AfterMaxMp + AfterAttack + AfterSpeed; } }

        public int CardId { get; set; }
        public System.Collections.Generic.List<double> BeforeStatus { get; set; }
        public System.Collections.Generic.List<double> AfterStatus { get; set; }
        /// <summary>
        /// Null when the skill has no experience value; ToString then writes a literal null instead
        /// of calling ToJson.
        /// </summary>
        public int? BeforeSkillExp { get; set; }
        public int? AfterSkillExp { get; set; }

		/// <summary>
		/// Builds and returns a new object from the JSON. The instance it is called on is left
		/// unchanged, so callers must use the return value.
		/// </summary>
		public DungeonCharacterGrowInfo LoadJson(JsonData json) { return Parse(json); }
		
		public override string ToString()
		{
			// Both status lists are joined without a null check, so they must be set before
			// calling this. An empty list is written as []. The trailing comma in the initializer
			// adds no array element.
			string[] r =
			{
				"\"card_id\":" + JsonExtensions.ToJson(this.CardId),
				"\"before_status\":[" + string.Join(",", BeforeStatus.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"after_status\":[" + string.Join(",", AfterStatus.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"before_skill_exp\":" + (BeforeSkillExp == null ? "null" : JsonExtensions.ToJson(BeforeSkillExp)),
				"\"after_skill_exp\":" + (AfterSkillExp == null ? "null" : JsonExtensions.ToJson(AfterSkillExp)),
			};
			
			return "{" + string.Join(",", r) + "}";
		}
		
		public static DungeonCharacterGrowInfo Parse(string json)
		{
			// Parses the text into JsonData first, then reuses the JsonData overload so both paths
			// build the object the same way.
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static DungeonCharacterGrowInfo Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (DungeonCharacterGrowInfo)null);
		}
		
		/// <summary>
		/// Parses the whole text and asks Create for a list of grow entries instead of a single
		/// object.
		/// </summary>
		public static System.Collections.Generic.List<DungeonCharacterGrowInfo> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (System.Collections.Generic.List<DungeonCharacterGrowInfo>)null);
		}
	}
    #endregion

	#region NotifyDungeonReturned_IJsonLoadable
	public class DungeonReport
        : IJsonLoadable<DungeonReport>
	{
        /// <summary>
        /// Named values for the integer SuccessType property. The property stays an int, so compare
        /// it with a cast such as (int)SuccessTypeValue.Good, which equals 2.
        /// </summary>
        public enum SuccessTypeValue
        {
            Normal = 1,
            Good = 2,
            Super = 3,
        }
		
        public DungeonReport() { }
		
		public DungeonReport(int dungeonReportId, int dungeonType, string dungeonName, string limitedDungeonTerm, double huntRateBefore, double huntRateAfter, string titleMessage, string rewardMessage, int successType, bool isRewardFull, System.Collections.Generic.List<RewardItem> reward, System.Collections.Generic.List<DungeonCharacterGrowInfo> characterGrow, string skillGrowthMessage, bool isGoal, string nextDungeonMessage, System.Collections.Generic.List<RewardItem> goalReward, System.Collections.Generic.List<int?> nextDungeonType)
		{
			DungeonReportId = dungeonReportId;
			DungeonType = dungeonType;
			DungeonName = dungeonName;
			LimitedDungeonTerm = limitedDungeonTerm;
			HuntRateBefore = huntRateBefore;
			HuntRateAfter = huntRateAfter;
			TitleMessage = titleMessage;
			RewardMessage = rewardMessage;
			SuccessType = successType;
			IsRewardFull = isRewardFull;
			Reward = reward;
			CharacterGrow = characterGrow;
			SkillGrowthMessage = skillGrowthMessage;
			IsGoal = isGoal;
			NextDungeonMessage = nextDungeonMessage;
			GoalReward = goalReward;
			NextDungeonType = nextDungeonType;
		}

        public int DungeonReportId { get; set; }
        public int DungeonType { get; set; }
        public string DungeonName { get; set; }
        public string LimitedDungeonTerm { get; set; }
        public double HuntRateBefore { get; set; }
        public double HuntRateAfter { get; set; }
        public string TitleMessage { get; set; }
        public string RewardMessage { get; set; }
        /// <summary>
        /// Stored as a plain int, so values outside 1 to 3 are kept as they are and no enum check
        /// applies.
        /// </summary>
        public int SuccessType { get; set; }
        public bool IsRewardFull { get; set; }
        public System.Collections.Generic.List<RewardItem> Reward { get; set; }
        /// <summary>
        /// Must be non-null for ToString, because this is the only list there that is joined
        /// without a null check.
        /// </summary>
        public System.Collections.Generic.List<DungeonCharacterGrowInfo> CharacterGrow { get; set; }
        public string SkillGrowthMessage { get; set; }
        public bool IsGoal { get; set; }
        public string NextDungeonMessage { get; set; }
        public System.Collections.Generic.List<RewardItem> GoalReward { get; set; }
        /// <summary>
        /// A list of nullable ints. Each element is passed straight to ToJson, and only a null list
        /// as a whole is replaced by a literal null.
        /// </summary>
        public System.Collections.Generic.List<int?> NextDungeonType { get; set; }
		
		public DungeonReport LoadJson(JsonData json) { return Parse(json); }
		
		public override string ToString()
		{
			// Reward, GoalReward and NextDungeonType fall back to null when unset.
			// LimitedDungeonTerm, SkillGrowthMessage and NextDungeonMessage do the same.
			// DungeonName, TitleMessage and RewardMessage are passed to ToJson with no null
			// branch.
			string[] r =
			{
				"\"dungeon_report_id\":" + JsonExtensions.ToJson(this.DungeonReportId),
				"\"dungeon_type\":" + JsonExtensions.ToJson(this.DungeonType),
				"\"dungeon_name\":" + JsonExtensions.ToJson(this.DungeonName),
				"\"limited_dungeon_term\":" + (this.LimitedDungeonTerm == null ? "null" : JsonExtensions.ToJson(this.LimitedDungeonTerm)),
				"\"hunt_rate_before\":" + JsonExtensions.ToJson(this.HuntRateBefore),
				"\"hunt_rate_after\":" + JsonExtensions.ToJson(this.HuntRateAfter),
				"\"title_message\":" + JsonExtensions.ToJson(this.TitleMessage),
				"\"reward_message\":" + JsonExtensions.ToJson(this.RewardMessage),
				"\"success_type\":" + JsonExtensions.ToJson(this.SuccessType),
				"\"is_reward_full\":" + JsonExtensions.ToJson(this.IsRewardFull),
				"\"reward\":" + (Reward == null ? "null" : "[" + string.Join(",", Reward.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"character_grow\":[" + string.Join(",", CharacterGrow.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]",
				"\"skill_growth_message\":" + (this.SkillGrowthMessage == null ? "null" : JsonExtensions.ToJson(this.SkillGrowthMessage)),
				"\"is_goal\":" + JsonExtensions.ToJson(this.IsGoal),
				"\"next_dungeon_message\":" + (this.NextDungeonMessage == null ? "null" : JsonExtensions.ToJson(this.NextDungeonMessage)),
				"\"goal_reward\":" + (GoalReward == null ? "null" : "[" + string.Join(",", GoalReward.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
				"\"next_dungeon_type\":" + (NextDungeonType == null ? "null" : "[" + string.Join(",", NextDungeonType.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]"),
			};
			
			// Wraps the comma-joined key/value pairs in braces, so field order in the output
			// follows the array above.
			return "{" + string.Join(",", r) + "}";
		}
		
		public static DungeonReport Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static DungeonReport Parse(JsonData jsonData)
		{
			// The cast null carries no data. It only tells Create which type to build from
			// jsonData.
			return JsonExtensions.Create(jsonData, (DungeonReport)null);
		}
		
		public static System.Collections.Generic.List<DungeonReport> ParseList(string json)
		{
			return JsonExtensions.Create(JsonMapper.ToObject(json), (System.Collections.Generic.List<DungeonReport>)null);
		}
	}
	#endregion

    #region NotifyDungeonReturned_IJsonLoadable
	public class Facility
        : IJsonLoadable<Facility>
	{

        /// <summary>
        /// Not set by the constructor and not written by ToString, so it is not part of the
        /// serialized form and keeps its default of false after Parse unless assigned elsewhere.
        /// </summary>
        public bool IsRebuildPreparation { get; set; }
        /// <summary>
        /// The check is true only for facility id 201 whose village the current city's facility
        /// queue reports through CheckBuildingByVillageId. The &amp;&amp; stops early for other
        /// ids, so they never touch GameModel.Current. For id 201, the current game model and its
        /// City must be available when this is read.
        /// </summary>
        public bool IsFortBuildingFacility { get { return FacilityId == 201 && Models.GameModel.Current.City.FacilityQueue.CheckBuildingByVillageId(VillageId); } }
        
        public Facility() { }
		
		public Facility(int villageId, int panelId, int facilityId, int facilityLevel, bool isBuilding, bool isRebuilding, bool isDestroying, int? pastFacilityId)
		{
			VillageId = villageId;
			PanelId = panelId;
			FacilityId = facilityId;
			FacilityLevel = facilityLevel;
			IsBuilding = isBuilding;
			IsRebuilding = isRebuilding;
			IsDestroying = isDestroying;
			PastFacilityId = pastFacilityId;
		}

        public int VillageId { get; set; }
        public int PanelId { get; set; }
        public int FacilityId { get; set; }
        public int FacilityLevel { get; set; }
        public bool IsBuilding { get; set; }
        public bool IsRebuilding { get; set; }
        public bool IsDestroying { get; set; }
        /// <summary>
        /// Null when there is no earlier facility id; ToString writes it as a literal null.
        /// </summary>
        public int? PastFacilityId { get; set; }
		
		public Facility LoadJson(JsonData json) { return Parse(json); }
		
		public override string ToString()
		{
			// Writes only the eight constructor fields, in constructor order. The computed
			// IsFortBuildingFacility and the settable IsRebuildPreparation are left out.
			string[] r =
			{
				"\"village_id\":" + JsonExtensions.ToJson(this.VillageId),
				"\"panel_id\":" + JsonExtensions.ToJson(this.PanelId),
				"\"facility_id\":" + JsonExtensions.ToJson(this.FacilityId),
				"\"facility_level\":" + JsonExtensions.ToJson(this.FacilityLevel),
				"\"is_building\":" + JsonExtensions.ToJson(this.IsBuilding),
				"\"is_rebuilding\":" + JsonExtensions.ToJson(this.IsRebuilding),
				"\"is_destroying\":" + JsonExtensions.ToJson(this.IsDestroying),
				"\"past_facility_id\":" + (this.PastFacilityId == null ? "null" : JsonExtensions.ToJson(this.PastFacilityId)),
			};
			
			return "{" + string.Join(",", r) + "}";
		}
		
		public static Facility Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		
		public static Facility Parse(JsonData jsonData)
		{
			return JsonExtensions.Create(jsonData, (Facility)null);
		}
		
		public static System.Collections.Generic.List<Facility> ParseList(string json)
		{
			// Like the other ParseList methods, this parses the full text and asks Create for a
			// list of facilities.
			return JsonExtensions.Create(JsonMapper.ToObject(json), (System.Collections.Generic.List<Facility>)null);
		}
	}
	#endregion
}
