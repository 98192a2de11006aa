/*
 * Carries the reply to cancelling a queued war territory action: action type, resource status and
 * tactics point. Parse(string) parses the text into JsonData and hands it to Parse(JsonData),
 * while ToString writes the three values back out as one JSON object.
 */
using UnityEngine;
using Solleren.SLG.RPC;
using LitJson.Solleren;
using System.Linq;

using LitJson.Solleren;
using Solleren.SLG.RPC;
using Solleren.SLG;

namespace Solleren.TSS.RPC
{
	public class CancelWarQueueTerritoryResponse: IJsonLoadable<CancelWarQueueTerritoryResponse>
	{		
		public CancelWarQueueTerritoryResponse(){
		}
		public int ActionType {get;set;}
		public ResourceStatus ResourceStatus {get;set;}
		public int TacticsPoint {get;set;}
		public override string ToString()
		{
			// The array size must match the three keys written below; a spare slot would be joined
			// as empty and leave a trailing comma.
			string[] a = new string[3];
			a[0] = "\"action_type\":" + this.ActionType.ToJson();
			a[1] = "\"resource_status\":" + this.ResourceStatus.ToJson();
			a[2] = "\"tactics_point\":" + this.TacticsPoint.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public CancelWarQueueTerritoryResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static CancelWarQueueTerritoryResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static CancelWarQueueTerritoryResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as CancelWarQueueTerritoryResponse);
		}
	}
}
