/*
 * Reports how many times a user has shouted in the past hour and whether they may shout now, and
 * maps both to and from JSON. ToString writes the keys shouted_count_an_hour and can_shout. The
 * Parse overloads build the object through JsonMapper and JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// ChatShoutConditionInfo
	// =================================
	//
	// ユーザーが発言できるか
	//
	public class ChatShoutConditionInfo : IJsonLoadable<ChatShoutConditionInfo> {
		public ChatShoutConditionInfo() {}
		
		/// <summary>
		/// The two values are stored as given; nothing here derives CanShout from
		/// ShoutedCountAnHour or any hourly limit.
		/// </summary>
		public ChatShoutConditionInfo(int shoutedCountAnHour, bool canShout) {
			ShoutedCountAnHour = shoutedCountAnHour;
			CanShout = canShout;
		}
		
		/// <summary>
		/// 1時間で発言した回数
		/// </summary>	
		public int ShoutedCountAnHour {
			get;
			set;
		}
		
		/// <summary>
		/// 発言可能か
		/// </summary>	
		public bool CanShout {
			get;
			set;
		}
		
		public override string ToString(){			
			var elements = new string[]{
				"\"shouted_count_an_hour\":" + JsonExtensions.ToJson(ShoutedCountAnHour),
				"\"can_shout\":" + JsonExtensions.ToJson(CanShout)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public ChatShoutConditionInfo LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static ChatShoutConditionInfo Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static ChatShoutConditionInfo Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (ChatShoutConditionInfo)null);
		}
		
		public static List<ChatShoutConditionInfo> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<ChatShoutConditionInfo>)null);
		}
	}
	
}
