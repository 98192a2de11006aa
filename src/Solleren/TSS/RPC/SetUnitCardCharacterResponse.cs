/*
 * Carries the list of card characters returned for a unit and converts it to and from JSON;
 * ToString writes the list under card, and Parse(string) parses the text before Parse(JsonData)
 * builds the object.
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
	public class SetUnitCardCharacterResponse: IJsonLoadable<SetUnitCardCharacterResponse>
	{		
		public SetUnitCardCharacterResponse(){
		}
		public System.Collections.Generic.List<CardCharacter> Card {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			// A null list writes null and an empty list writes [] because Join over nothing is
			// empty; otherwise the cards are comma-joined.
			a[0] = "\"card\":" + (Card == null ? "null" : "[" + string.Join(",", (Card.Select((CardCharacter i) => i.ToJson()).ToArray())) + "]");
			return "{" + string.Join(",", a) + "}";
		}
		public SetUnitCardCharacterResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static SetUnitCardCharacterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetUnitCardCharacterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as SetUnitCardCharacterResponse);
		}
	}
}
