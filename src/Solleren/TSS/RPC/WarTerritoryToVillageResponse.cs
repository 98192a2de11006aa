/*
 * Carries the reply to turning a war territory into a village: action type, territory queue and
 * tactics point. Parse(string) parses the text into JsonData for Parse(JsonData), and ToString
 * writes the three values back as one JSON object.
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
	public class WarTerritoryToVillageResponse: IJsonLoadable<WarTerritoryToVillageResponse>
	{		
		public WarTerritoryToVillageResponse(){
		}
		public int ActionType {get;set;}
		public QueueTerritory Queue {get;set;}
		public int TacticsPoint {get;set;}
		public override string ToString()
		{
			// The array size must match the three keys below; a spare slot would be joined as
			// empty and leave a trailing comma.
			string[] a = new string[3];
			a[0] = "\"action_type\":" + this.ActionType.ToJson();
			a[1] = "\"queue\":" + this.Queue.ToJson();
			a[2] = "\"tactics_point\":" + this.TacticsPoint.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public WarTerritoryToVillageResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static WarTerritoryToVillageResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static WarTerritoryToVillageResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as WarTerritoryToVillageResponse);
		}
	}
}
