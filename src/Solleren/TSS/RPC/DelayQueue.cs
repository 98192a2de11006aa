/*
 * Identifies one queue entry by ID and detail type and maps it to and from JSON. ToString emits
 * queue_id and queue_detail_type, and the Parse overloads rebuild it through JsonMapper and
 * JsonExtensions.Create.
 */
using LitJson.Solleren;

using System.Collections.Generic;

using UnityEngine;

namespace Solleren.TSS.RPC {
	// =================================
	// DelayQueue
	// =================================
	//
	// キュー情報
	//
	public class DelayQueue : IJsonLoadable<DelayQueue> {
		public DelayQueue() {}
		
		public DelayQueue(int queueId, int queueDetailType) {
			QueueId = queueId;
			QueueDetailType = queueDetailType;
		}
		
		/// <summary>
		/// キューID
		/// </summary>	
		public int QueueId {
			get;
			set;
		}
		
		/// <summary>
		/// 建造の理由
		/// </summary>	
		public int QueueDetailType {
			// A raw int code; this class gives no names or range for its values.
			get;
			set;
		}
		
		public override string ToString(){			
			var elements = new string[]{
				"\"queue_id\":" + JsonExtensions.ToJson(QueueId),
				"\"queue_detail_type\":" + JsonExtensions.ToJson(QueueDetailType)
			};
			return "{" + string.Join(",", elements) + "}";
		}
		
		public DelayQueue LoadJson(JsonData json) {
			return Parse(json);	
		}
		
	  	public static DelayQueue Parse(string json) {
      		return Parse(JsonMapper.ToObject(json));
    	}
		
		public static DelayQueue Parse(JsonData jsonData) {	
			return JsonExtensions.Create(jsonData, (DelayQueue)null);
		}
		
		public static List<DelayQueue> ParseList(string json) {
			return JsonExtensions.Create(JsonMapper.ToObject(json), (List<DelayQueue>)null);
		}
	}
	
}
