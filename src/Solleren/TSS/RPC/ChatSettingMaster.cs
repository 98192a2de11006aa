/*
 * Carries chat settings from the server and maps them to and from JSON. The settings cover how
 * many lines to fetch, group and member caps, a client wait time, an hourly shout limit, a
 * no-shout time window, and idle and margin times for activity checks. ToString writes all sixteen
 * values under snake_case keys, in declaration order. Parse reads text through JsonMapper and
 * builds the object with JsonExtensions.Create. The class only stores these values, and no rule
 * here applies them.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// ChatSettingMaster
	// =================================
	//
	// チャットの情報
	//
	public class ChatSettingMaster : IJsonLoadable<ChatSettingMaster> {
		public ChatSettingMaster() {}
		
		/// <summary>
		/// The sixteen parameters are positional and most are int, so swapping two of them still
		/// compiles and silently mixes up settings; keep the argument order the same as the
		/// property order.
		/// </summary>
		public ChatSettingMaster(int getLineNum, int getLineNumOpen, int allTabGroupMaxNum, int groupMaxNum, int privateGroupMaxNum, int privateChatMemberMaxNum, int lineNumInactive, int allianceNumOfLegionChat, double requestWaitTime, int shoutNumAnHour, string canNotShoutStartTime, string canNotShoutEndTime, int marginTimeOfJudgment, int idleTimeOfJudgment, string worldChatRemarkLimitUpdateTime, int worldChatRemarkMarginTime) {
			GetLineNum = getLineNum;
			GetLineNumOpen = getLineNumOpen;
			AllTabGroupMaxNum = allTabGroupMaxNum;
			GroupMaxNum = groupMaxNum;
			PrivateGroupMaxNum = privateGroupMaxNum;
			PrivateChatMemberMaxNum = privateChatMemberMaxNum;
			LineNumInactive = lineNumInactive;
			AllianceNumOfLegionChat = allianceNumOfLegionChat;
			RequestWaitTime = requestWaitTime;
			ShoutNumAnHour = shoutNumAnHour;
			CanNotShoutStartTime = canNotShoutStartTime;
			CanNotShoutEndTime = canNotShoutEndTime;
			MarginTimeOfJudgment = marginTimeOfJudgment;
			IdleTimeOfJudgment = idleTimeOfJudgment;
			WorldChatRemarkLimitUpdateTime = worldChatRemarkLimitUpdateTime;
			WorldChatRemarkMarginTime = worldChatRemarkMarginTime;
		}
		
		/// <summary>
		/// 取得発言数
		/// </summary>	
		public int GetLineNum {
			get;
			set;
		}
		
		/// <summary>
		/// 取得発言登録時間
		/// </summary>	
		public int GetLineNumOpen {
			get;
			set;
		}
		
		/// <summary>
		/// 全てチャットグループ最大数
		/// </summary>	
		public int AllTabGroupMaxNum {
			get;
			set;
		}
		
		/// <summary>
		/// チャットグループ最大数
		/// </summary>	
		public int GroupMaxNum {
			get;
			set;
		}
		
		/// <summary>
		/// プライベートグループ最大数
		/// </summary>	
		public int PrivateGroupMaxNum {
			get;
			set;
		}
		
		/// <summary>
		/// プライベートチャットメンバー最大数
		/// </summary>	
		public int PrivateChatMemberMaxNum {
			get;
			set;
		}
		
		/// <summary>
		/// 非アクティブ判定取得数
		/// </summary>	
		public int LineNumInactive {
			get;
			set;
		}
		
		/// <summary>
		/// 連盟チャットで閲覧できる同盟数
		/// </summary>	
		public int AllianceNumOfLegionChat {
			get;
			set;
		}
		
		/// <summary>
		/// クライアント発言待ち時間(秒)
		/// </summary>	
		public double RequestWaitTime {
			// RequestWaitTime is the only double here, so fractional waits such as 1.5 seconds
			// survive the round trip. Every other count or time is an int.
			get;
			set;
		}
		
		/// <summary>
		/// 1時間あたりの発言制限数
		/// </summary>	
		public int ShoutNumAnHour {
			get;
			set;
		}
		
		/// <summary>
		/// 全体発言制限開始時間
		/// </summary>	
		public string CanNotShoutStartTime {
			// The start and end of the shout ban are stored as raw strings; nothing here parses
			// them or checks that the start comes before the end.
			get;
			set;
		}
		
		/// <summary>
		/// 全体発言制限終了時間
		/// </summary>	
		public string CanNotShoutEndTime {
			get;
			set;
		}
		
		/// <summary>
		/// アクティブ判定用猶予時間
		/// </summary>	
		public int MarginTimeOfJudgment {
			get;
			set;
		}
		
		/// <summary>
		/// アクティブ判定用アイドル時間
		/// </summary>	
		public int IdleTimeOfJudgment {
			get;
			set;
		}
		
		/// <summary>
		/// システムによる切り離し時間
		/// </summary>	
		public string WorldChatRemarkLimitUpdateTime {
			// This value is a string, but WorldChatRemarkMarginTime below is an int, so the two
			// can't be combined without parsing first.
			get;
			set;
		}
		
		/// <summary>
		/// システムによる早め切り離し時間
		/// </summary>	
		public int WorldChatRemarkMarginTime {
			get;
			set;
		}
		
		public override string ToString(){			
			// Each key is the snake_case form of its property. A key renamed here no longer
			// matches the name the server sends.
			var elements = new string[]{
				"\"get_line_num\":" + JsonExtensions.ToJson(GetLineNum),
				"\"get_line_num_open\":" + JsonExtensions.ToJson(GetLineNumOpen),
				"\"all_tab_group_max_num\":" + JsonExtensions.ToJson(AllTabGroupMaxNum),
				"\"group_max_num\":" + JsonExtensions.ToJson(GroupMaxNum),
				"\"private_group_max_num\":" + JsonExtensions.ToJson(PrivateGroupMaxNum),
				"\"private_chat_member_max_num\":" + JsonExtensions.ToJson(PrivateChatMemberMaxNum),
				"\"line_num_inactive\":" + JsonExtensions.ToJson(LineNumInactive),
				"\"alliance_num_of_legion_chat\":" + JsonExtensions.ToJson(AllianceNumOfLegionChat),
				"\"request_wait_time\":" + JsonExtensions.ToJson(RequestWaitTime),
				"\"shout_num_an_hour\":" + JsonExtensions.ToJson(ShoutNumAnHour),
				"\"can_not_shout_start_time\":" + JsonExtensions.ToJson(CanNotShoutStartTime),
				"\"can_not_shout_end_time\":" + JsonExtensions.ToJson(CanNotShoutEndTime),
				"\"margin_time_of_judgment\":" + JsonExtensions.ToJson(MarginTimeOfJudgment),
				"\"idle_time_of_judgment\":" + JsonExtensions.ToJson(IdleTimeOfJudgment),
				"\"world_chat_remark_limit_update_time\":" + JsonExtensions.ToJson(WorldChatRemarkLimitUpdateTime),
				"\"world_chat_remark_margin_time\":" + JsonExtensions.ToJson(WorldChatRemarkMarginTime)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public ChatSettingMaster LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static ChatSettingMaster Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static ChatSettingMaster Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (ChatSettingMaster)null);
		}
		
		public static List<ChatSettingMaster> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ChatSettingMaster>)null);
		}
	}
	
}
