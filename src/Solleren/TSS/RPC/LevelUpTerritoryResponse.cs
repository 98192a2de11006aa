/*
 * Carries the reply to levelling up a territory, an action type and the resulting territory queue,
 * and converts it to and from JSON: text is parsed into JsonData, and Parse(JsonData) builds the
 * object.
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
	public class LevelUpTerritoryResponse: IJsonLoadable<LevelUpTerritoryResponse>
	{		
		public LevelUpTerritoryResponse(){
		}
		public int ActionType {get;set;}
		public QueueTerritory Queue {get;set;}
		public override string ToString()
		{
			string[] a = new string[2];
			a[0] = "\"action_type\":" + this.ActionType.ToJson();
			// Queue has no null branch here, so its own ToJson decides what is written for it.
			a[1] = "\"queue\":" + this.Queue.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public LevelUpTerritoryResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static LevelUpTerritoryResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static LevelUpTerritoryResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as LevelUpTerritoryResponse);
		}
	}
}
