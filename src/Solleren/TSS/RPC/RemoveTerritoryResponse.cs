/*
 * Carries the reply to removing a territory, an action type and a territory queue, and converts it
 * to and from JSON: Parse(string) parses the text, Parse(JsonData) builds the object, and ToString
 * writes action_type and then queue.
 */
using UnityEngine;
using System.Collections;
using Solleren.SLG.RPC;
using LitJson.Solleren;
using System.Linq;

using System.Collections;
using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.SLG.RPC;
using Solleren.SLG;

namespace Solleren.TSS.RPC
{
	public class RemoveTerritoryResponse: IJsonLoadable<RemoveTerritoryResponse>
	{		
		public RemoveTerritoryResponse(){
		}
		public int ActionType {get;set;}
		public QueueTerritory Queue {get;set;}
		public override string ToString()
		{
			string[] a = new string[2];
			a[0] = "\"action_type\":" + this.ActionType.ToJson();
			a[1] = "\"queue\":" + this.Queue.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		/// <summary>
		/// Returns the result of Parse and leaves this instance untouched, so callers must keep the
		/// return value.
		/// </summary>
		public RemoveTerritoryResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static RemoveTerritoryResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static RemoveTerritoryResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as RemoveTerritoryResponse);
		}
	}
}
