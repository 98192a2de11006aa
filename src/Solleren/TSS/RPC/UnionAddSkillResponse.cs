/*
 * Carries the result of adding a skill to a union: the card, a result type, a help message, a
 * resource set, user points and a list of changed cards. ToString writes all six values as one
 * JSON object, and Parse(string) parses the text into JsonData before Parse(JsonData) builds the
 * object.
 */
using UnityEngine;
using Solleren.SLG.RPC;
using LitJson.Solleren;
using System.Linq;

using System.Collections.Generic;
using LitJson.Solleren;
using Solleren.SLG.RPC;
using Solleren.SLG;

namespace Solleren.TSS.RPC
{
	public class UnionAddSkillResponse: IJsonLoadable<UnionAddSkillResponse>
	{		
		public UnionAddSkillResponse(){
		}
		public CardCharacter Card {get;set;}
		public int ResultType {get;set;}
		public string HelpMessage {get;set;}
		public ResourceSet Resource {get;set;}
		public UserPoint UserPoint {get;set;}
		public System.Collections.Generic.List<CardCharacter> ChangeCard {get;set;}
		public override string ToString()
		{
			// The six slots must match the six keys below; adding a property means enlarging the
			// array and filling the new slot.
			string[] a = new string[6];
			a[0] = "\"card\":" + this.Card.ToJson();
			a[1] = "\"result_type\":" + this.ResultType.ToJson();
			a[2] = "\"help_message\":" + this.HelpMessage.ToJson();
			a[3] = "\"resource\":" + this.Resource.ToJson();
			a[4] = "\"user_point\":" + this.UserPoint.ToJson();
			// Only change_card has a null branch here; the other five values go straight to their
			// ToJson, so that method decides how a null among them is written.
			a[5] = "\"change_card\":" + (ChangeCard == null ? "null" : "[" + string.Join(",", (ChangeCard.Select((CardCharacter i) => i.ToJson()).ToArray())) + "]");
			return "{" + string.Join(",", a) + "}";
		}
		public UnionAddSkillResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static UnionAddSkillResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static UnionAddSkillResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as UnionAddSkillResponse);
		}
	}
}
