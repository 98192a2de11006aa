/*
 * Carries the reply to cancelling a queued territory action, an action type plus a resource
 * status, and moves it to and from JSON: Parse(string) turns text into a JsonData tree,
 * Parse(JsonData) builds the object from that tree, and ToString writes the two fields back as one
 * JSON object.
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
	public class CancelQueueTerritoryResponse: IJsonLoadable<CancelQueueTerritoryResponse>
	{		
		public CancelQueueTerritoryResponse(){
		}
		public int ActionType {get;set;}
		public ResourceStatus ResourceStatus {get;set;}
		public override string ToString()
		{
			string[] a = new string[2];
			a[0] = "\"action_type\":" + this.ActionType.ToJson();
			a[1] = "\"resource_status\":" + this.ResourceStatus.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public CancelQueueTerritoryResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static CancelQueueTerritoryResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static CancelQueueTerritoryResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as CancelQueueTerritoryResponse);
		}
	}
}
