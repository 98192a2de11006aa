/*
 * Carries a list of delay queue entries and an optional reload time, converting them to and from
 * JSON; ToString emits queue and then reload_time, and Parse(string) parses the text and passes
 * the JsonData to Parse(JsonData).
 */
using UnityEngine;
using System.Collections;
using Solleren.SLG.RPC;
using LitJson.Solleren;
using System.Linq;

using System;
using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.SLG.RPC;
using Solleren.SLG;

namespace Solleren.TSS.RPC
{
	public class GetDelayQueueResponse: IJsonLoadable<GetDelayQueueResponse>
	{		
		public GetDelayQueueResponse(){
		}
		public System.Collections.Generic.List<DelayQueue> Queue {get;set;}
		/// <summary>
		/// Nullable: when it holds no value, ToString writes reload_time as the literal null
		/// instead of a number.
		/// </summary>
		public Nullable<int> ReloadTime {get;set;}
		public override string ToString()
		{
			string[] a = new string[2];
			a[0] = "\"queue\":" + (Queue == null ? "null" : "[" + string.Join(",", (Queue.Select((DelayQueue i) => i.ToJson()).ToArray())) + "]");
			a[1] = "\"reload_time\":" + (ReloadTime == null ? "null" : this.ReloadTime.ToJson());
			return "{" + string.Join(",", a) + "}";
		}
		public GetDelayQueueResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static GetDelayQueueResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetDelayQueueResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as GetDelayQueueResponse);
		}
	}
}
