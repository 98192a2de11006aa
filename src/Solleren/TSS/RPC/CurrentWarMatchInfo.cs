/*
 * Describes the current war match and maps it to and from JSON. It holds a state code, a strife
 * ID, a list of team strife entries, several schedule times kept as strings, the next ranking
 * update time and the caller's own RankingEntry. ToString writes every reference-typed field as a
 * literal null when unset, so a partly filled record still serialises. Parse goes through
 * JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Linq;
using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// CurrentWarMatchInfo
	// =================================
	//
	// 対戦の情報
	//
	public class CurrentWarMatchInfo : IJsonLoadable<CurrentWarMatchInfo> {
		public CurrentWarMatchInfo() {}
		
		/// <summary>
		/// The constructor stores the list and the RankingEntry references as passed, so a later
		/// change to the caller's list shows through TeamStrifeList.
		/// </summary>
		public CurrentWarMatchInfo(int warState, int strifeId, List<StrifeTeamInfo> teamStrifeList, string warMatchingTime, string warMatchingCondition, string warPreparationEndTime, string warStartTime, string warEndTime, string nextRankingUpdateDate, RankingEntry myRank) {
			WarState = warState;
			StrifeId = strifeId;
			TeamStrifeList = teamStrifeList;
			WarMatchingTime = warMatchingTime;
			WarMatchingCondition = warMatchingCondition;
			WarPreparationEndTime = warPreparationEndTime;
			WarStartTime = warStartTime;
			WarEndTime = warEndTime;
			NextRankingUpdateDate = nextRankingUpdateDate;
			MyRank = myRank;
		}
		
		/// <summary>
		/// 完了対戦かのステータス
		/// </summary>	
		public int WarState {
			// WarState is a raw int; this class defines no named states for it.
			get;
			set;
		}
		
		/// <summary>
		/// 闘争ID
		/// </summary>	
		public int StrifeId {
			get;
			set;
		}
		
		/// <summary>
		/// 所属チーム闘争情報
		/// </summary>	
		public List<StrifeTeamInfo> TeamStrifeList {
			// May be null, empty or filled; ToString writes null, [] or an array of elements
			// serialised one by one.
			get;
			set;
		}
		
		/// <summary>
		/// 開催予定日時
		/// </summary>	
		public string WarMatchingTime {
			// The five schedule values are strings. Nothing here parses them or checks that
			// preparation end comes before the start, or the start before the end.
			get;
			set;
		}
		
		/// <summary>
		/// 開催条件
		/// </summary>	
		public string WarMatchingCondition {
			get;
			set;
		}
		
		/// <summary>
		/// 準備終了予定日時
		/// </summary>	
		public string WarPreparationEndTime {
			get;
			set;
		}
		
		/// <summary>
		/// 対戦開始予定日時
		/// </summary>	
		public string WarStartTime {
			get;
			set;
		}
		
		/// <summary>
		/// 対戦終了予定日時
		/// </summary>	
		public string WarEndTime {
			get;
			set;
		}
		
		/// <summary>
		/// 次回順位更新日時
		/// </summary>	
		public string NextRankingUpdateDate {
			get;
			set;
		}
		
		/// <summary>
		/// 自分のランキング情報
		/// </summary>	
		public RankingEntry MyRank {
			get;
			set;
		}
		
		public override string ToString(){			
			// For example, with TeamStrifeList empty and MyRank null, the output has
			// "team_strife_list":[] and "my_rank":null. The two int fields are always written
			// through ToJson.
			var elements = new string[]{
				"\"war_state\":" + JsonExtensions.ToJson(WarState),
				"\"strife_id\":" + JsonExtensions.ToJson(StrifeId),
				"\"team_strife_list\":" + (TeamStrifeList == null ? "null" : "["+string.Join(",", TeamStrifeList.Select(i=>JsonExtensions.ToJson(i)).ToArray())+"]"),
				"\"war_matching_time\":" + (WarMatchingTime == null ? "null" : JsonExtensions.ToJson(WarMatchingTime)),
				"\"war_matching_condition\":" + (WarMatchingCondition == null ? "null" : JsonExtensions.ToJson(WarMatchingCondition)),
				"\"war_preparation_end_time\":" + (WarPreparationEndTime == null ? "null" : JsonExtensions.ToJson(WarPreparationEndTime)),
				"\"war_start_time\":" + (WarStartTime == null ? "null" : JsonExtensions.ToJson(WarStartTime)),
				"\"war_end_time\":" + (WarEndTime == null ? "null" : JsonExtensions.ToJson(WarEndTime)),
				"\"next_ranking_update_date\":" + (NextRankingUpdateDate == null ? "null" : JsonExtensions.ToJson(NextRankingUpdateDate)),
				"\"my_rank\":" + (MyRank == null ? "null" : JsonExtensions.ToJson(MyRank))
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public CurrentWarMatchInfo LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static CurrentWarMatchInfo Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static CurrentWarMatchInfo Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (CurrentWarMatchInfo)null);
		}
		
		public static List<CurrentWarMatchInfo> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<CurrentWarMatchInfo>)null);
		}
	}
	
}
