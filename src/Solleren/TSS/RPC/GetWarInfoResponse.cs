/*
 * Carries one war's state: limits, the alliance list, schedule strings, ranking, rewards, flags
 * and a rule version. Parse reads it from JSON and ToString rebuilds it as 21 snake_case keys in
 * declaration order. Times stay strings and are never parsed here. The six int members and the two
 * plain bools always appear, AllianceWarList is written as an array without a null check, and
 * every other member becomes null when unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
		public class GetWarInfoResponse : IJsonLoadable<GetWarInfoResponse>
	   {
			public GetWarInfoResponse()
			{
		 
			}
        
			/// <summary>
			/// 戦争状態
			/// @see WAR_STAT
			/// </summary>
			public int WarState
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// マップにセットできる勢力の最大個数
			/// </summary>
			public int MaxSetCardNum
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// マップに設置できる村の最大個数
			/// </summary>
			public int MaxVillageNum
			{ 
				get; 
				set; 
			}
        
        
			/// <summary>
			/// The only list member. Its entries are rendered by their own ToJson and comma-joined
			/// inside brackets, so two alliances give "[a,b]".
			/// </summary>
			public List<AllianceWarInfo> AllianceWarList
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 対戦相手マッチ待ち時間
			/// </summary>
			public string WarMatchingTime
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 対戦相手マッチ条件
			/// </summary>
			public string WarMatchingCondition
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 戦争準備終了日時
			/// </summary>
			public string WarPreparationEndTime
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 戦争開始日時
			/// </summary>
			public string WarStartTime
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 戦争終了日時
			/// </summary>
			public string WarEndTime
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 次回ランキング更新日時
			/// </summary>
			public string NextRankingUpdateDate
			{ 
				get; 
				set; 
			}
        
        
			/// <summary>
			/// MyRank, AllianceRankReward, PersonalScoreReward and WarResult are each written as
			/// null when unset, so the my_rank key is present even without a ranking entry.
			/// </summary>
			public RankingEntry MyRank
			{ 
				get; 
				set; 
			}
        
        
			public RewardItem AllianceRankReward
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
			/// チャット的なやつのポーリング頻度(秒)
			/// </summary>
			public int ChatPollingInterval
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// キャンセル制限時間(秒)
			/// </summary>
			public int DispatchCancellationLimitTime
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 戦争タイル情報キャッシュ用バージョン
			/// </summary>
			public string WarTileVersion
			{ 
				// Kept as an opaque string: this class only stores and re-emits it, and never
				// compares or parses it.
				get; 
				set; 
			}
        
        
			public WarResult WarResult
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// section_warに参加しているメンバーの表示フラグ
			/// </summary>
			public Nullable<bool> IsShowWarMembers
			{ 
				// Nullable, so this flag has three output states (true, false or null), while
				// IsVisibleStrifeButton and UseSupportFlg are plain bools that always write a
				// value.
				get; 
				set; 
			}
        
			/// <summary>
			/// 抗争開始ボタンを表示させるフラグ
			/// </summary>
			public bool IsVisibleStrifeButton
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 戦争に適用されているルールバージョン
			/// </summary>
			public int RuleVersion
			{ 
				get; 
				set; 
			}
        
			/// <summary>
			/// 援護フラグ
			/// </summary>
			public bool UseSupportFlg
			{ 
				get; 
				set; 
			}
	
			public override string ToString()
			{
				// For a new object with only AllianceWarList set to an empty list,
				// alliance_war_list is [], the six int keys and two bool keys carry the ToJson of
				// 0 and false, and the remaining twelve keys (seven strings, four objects and the
				// nullable flag) are null.
				var props = new[] {
					"\"war_state\":" + WarState.ToJson(),
					"\"max_set_card_num\":" + MaxSetCardNum.ToJson(),
					"\"max_village_num\":" + MaxVillageNum.ToJson(),
					"\"alliance_war_list\":[" + string.Join(",", AllianceWarList.Select(i=>i.ToJson()).ToArray()) + "]" ,
					"\"war_matching_time\":" + (WarMatchingTime == null ? "null" : WarMatchingTime.ToJson()),
					"\"war_matching_condition\":" + (WarMatchingCondition == null ? "null" : WarMatchingCondition.ToJson()),
					"\"war_preparation_end_time\":" + (WarPreparationEndTime == null ? "null" : WarPreparationEndTime.ToJson()),
					"\"war_start_time\":" + (WarStartTime == null ? "null" : WarStartTime.ToJson()),
					"\"war_end_time\":" + (WarEndTime == null ? "null" : WarEndTime.ToJson()),
					"\"next_ranking_update_date\":" + (NextRankingUpdateDate == null ? "null" : NextRankingUpdateDate.ToJson()),
					"\"my_rank\":" + (MyRank == null ? "null" : MyRank.ToJson()),
					"\"alliance_rank_reward\":" + (AllianceRankReward == null ? "null" : AllianceRankReward.ToJson()),
					"\"personal_score_reward\":" + (PersonalScoreReward == null ? "null" : PersonalScoreReward.ToJson()),
					"\"chat_polling_interval\":" + ChatPollingInterval.ToJson(),
					"\"dispatch_cancellation_limit_time\":" + DispatchCancellationLimitTime.ToJson(),
					"\"war_tile_version\":" + (WarTileVersion == null ? "null" : WarTileVersion.ToJson()),
					"\"war_result\":" + (WarResult == null ? "null" : WarResult.ToJson()),
					"\"is_show_war_members\":" + (IsShowWarMembers == null ? "null" : IsShowWarMembers.ToJson()),
					"\"is_visible_strife_button\":" + IsVisibleStrifeButton.ToJson(),
					"\"rule_version\":" + RuleVersion.ToJson(),
					"\"use_support_flg\":" + UseSupportFlg.ToJson()
				};
				// ToString uses no reflection, so a new property needs a matching entry in the
				// array above.
				return "{" + string.Join(",",props) + "}";
			}

			public GetWarInfoResponse LoadJson(JsonData json)
			{
				return Parse( json );
			}
	
			public static GetWarInfoResponse Parse(string json)
			{
				return Parse( JsonMapper.ToObject(json) );
			}
			
			public static GetWarInfoResponse Parse(JsonData jsonData)
			{
				return jsonData.Create<GetWarInfoResponse>((GetWarInfoResponse)null);
			}
		}
}
