/*
 * Carries the single card character returned for a village and converts it to and from JSON;
 * string input is parsed into JsonData, then Parse(JsonData) builds the object.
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
	public class SetVillageCardCharacterResponse: IJsonLoadable<SetVillageCardCharacterResponse>
	{		
		public SetVillageCardCharacterResponse(){
		}
		public CardCharacter Card {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			// A null card is written as the literal null rather than passed to ToJson.
			a[0] = "\"card\":" + (Card == null ? "null" : this.Card.ToJson());
			return "{" + string.Join(",", a) + "}";
		}
		public SetVillageCardCharacterResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static SetVillageCardCharacterResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetVillageCardCharacterResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as SetVillageCardCharacterResponse);
		}
	}
}
