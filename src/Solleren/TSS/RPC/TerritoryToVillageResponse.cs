/*
 * Carries the reply to turning a territory into a village, an action type and a territory queue,
 * and converts it to and from JSON: text is parsed into JsonData, and Parse(JsonData) builds the
 * object from it.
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
	public class TerritoryToVillageResponse: IJsonLoadable<TerritoryToVillageResponse>
	{		
		public TerritoryToVillageResponse(){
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
		/// Returns the result of Parse instead of filling in this instance, so callers must use the
		/// returned object.
		/// </summary>
		public TerritoryToVillageResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static TerritoryToVillageResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static TerritoryToVillageResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as TerritoryToVillageResponse);
		}
	}
}
