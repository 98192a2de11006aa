/*
 * Gathers a user's strife state in one response: user and war info, the current match, past
 * matches, team entry, member count, rewards, result, an error text and a rule version. Parse
 * reads it from JSON through the Create extension. ToString writes twelve keys in declaration
 * order. StrifeUser and StrifeInfo go straight to ToJson, the two plain ints always appear, and
 * every other member is written as null when unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetStrifeInfoResponse : IJsonLoadable<GetStrifeInfoResponse>
	   {
			public GetStrifeInfoResponse()
			{
		 
			}
        
        
			public StrifeUserInfo StrifeUser
			{ 
				get; 
				set; 
			}
        
        
			public WarInfo StrifeInfo
			{ 
				get; 
				set; 
			}
        
        
			public CurrentWarMatchInfo CurrentWarMatch
			{ 
				get; 
				set; 
			}
        
        
			public List<WarMatch> WarMatches
			{ 
				get; 
				set; 
			}
        
        
			/// <summary>
			/// Nullable, so a missing team id is written as "entry_team_id":null instead of a
			/// number.
			/// </summary>
			public Nullable<int> EntryTeamId
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 部隊数
			/// </summary>
			public int AllianceMemberNum
			{ 
				get; 
				set; 
			}
        
        
			/// <summary>
			/// This and PersonalScoreReward share the RewardItem type but are serialized
			/// separately, under team_rank_reward and personal_score_reward.
			/// </summary>
			public RewardItem TeamRankReward
			{ 
				get; 
				set; 
			}
        
        
			public RewardItem PersonalScoreReward
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 戦争結果のランクアップ報酬名称
			/// </summary>
			public string RankupRewardName
			{ 
				get; 
				set; 
			}
        
        
			public WarResult WarResult
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// エラー時表示メッセージ
			/// </summary>
			public string ErrorMessage
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 抗争に適用されているルールバージョン
			/// </summary>
			public int RuleVersion
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// Trace for a new object with only StrifeUser and StrifeInfo set: both objects'
				// ToJson texts come first, alliance_member_num and rule_version carry the ToJson
				// of 0, and the other eight keys are null. For example, war_matches is null rather
				// than [] because the list starts unset.
				var props = new[] {
					"\"strife_user\":" + StrifeUser.ToJson(),
					"\"strife_info\":" + StrifeInfo.ToJson(),
					"\"current_war_match\":" + (CurrentWarMatch == null ? "null" : CurrentWarMatch.ToJson()),
					"\"war_matches\":" + (WarMatches == null ? "null" : "[" + string.Join(",", WarMatches.Select(i=>i.ToJson()).ToArray()) + "]"),
					"\"entry_team_id\":" + (EntryTeamId == null ? "null" : EntryTeamId.ToJson()),
					"\"alliance_member_num\":" + AllianceMemberNum.ToJson(),
					"\"team_rank_reward\":" + (TeamRankReward == null ? "null" : TeamRankReward.ToJson()),
					"\"personal_score_reward\":" + (PersonalScoreReward == null ? "null" : PersonalScoreReward.ToJson()),
					"\"rankup_reward_name\":" + (RankupRewardName == null ? "null" : RankupRewardName.ToJson()),
					"\"war_result\":" + (WarResult == null ? "null" : WarResult.ToJson()),
					"\"error_message\":" + (ErrorMessage == null ? "null" : ErrorMessage.ToJson()),
					"\"rule_version\":" + RuleVersion.ToJson()
				};
				// Adding a property needs a matching entry in the array above, since ToString
				// lists every key by hand.
				return "{" + string.Join(",",props) + "}";
			}

			public GetStrifeInfoResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetStrifeInfoResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetStrifeInfoResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetStrifeInfoResponse>((GetStrifeInfoResponse)null);
			}
		}
}
