/*
 * Carries the list of card characters returned for a strife unit and converts it to and from JSON;
 * the list is written under card, and text passes through JsonMapper to Parse(JsonData).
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
	public class SetStrifeUnitCardCharacterResponse: IJsonLoadable<SetStrifeUnitCardCharacterResponse>
	{		
		public SetStrifeUnitCardCharacterResponse(){
		}
		public System.Collections.Generic.List<CardCharacter> Card {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			// A null list writes null and an empty list writes []; otherwise each card's ToJson
			// output is joined with commas.
			a[0] = "\"card\":" + (Card == null ? "null" : "[" + string.Join(",", (Card.Select((CardCharacter i) => i.ToJson()).ToArray())) + "]");
			return "{" + string.Join(",", a) + "}";
		}
		public SetStrifeUnitCardCharacterResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static SetStrifeUnitCardCharacterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetStrifeUnitCardCharacterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as SetStrifeUnitCardCharacterResponse);
		}
	}
}
