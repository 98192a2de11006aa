/*
 * Carries the result of levelling up a union: the card, a help message, a resource set and the
 * list of changed cards. ToString writes these four values as a JSON object, and Parse(string)
 * parses the text into JsonData before Parse(JsonData) builds the object.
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
	public class UnionLevelUpResponse: IJsonLoadable<UnionLevelUpResponse>
	{		
		public UnionLevelUpResponse(){
		}
		public CardCharacter Card {get;set;}
		public string HelpMessage {get;set;}
		public ResourceSet Resource {get;set;}
		public System.Collections.Generic.List<CardCharacter> ChangeCard {get;set;}
		public override string ToString()
		{
			string[] a = new string[4];
			a[0] = "\"card\":" + this.Card.ToJson();
			a[1] = "\"help_message\":" + this.HelpMessage.ToJson();
			a[2] = "\"resource\":" + this.Resource.ToJson();
			// Only change_card is checked for null: a null list writes null, an empty one writes
			// [], and otherwise the cards' ToJson outputs are joined with commas.
			a[3] = "\"change_card\":" + (ChangeCard == null ? "null" : "[" + string.Join(",", (ChangeCard.Select((CardCharacter i) => i.ToJson()).ToArray())) + "]");
			return "{" + string.Join(",", a) + "}";
		}
		public UnionLevelUpResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static UnionLevelUpResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static UnionLevelUpResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as UnionLevelUpResponse);
		}
	}
}
