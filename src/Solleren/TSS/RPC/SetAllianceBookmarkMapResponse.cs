/*
 * Carries the alliance bookmark the server stored and converts it to and from JSON; ToString nests
 * the bookmark's own ToJson under bookmark_map, and Parse(string) parses the text before
 * Parse(JsonData) builds the object.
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
	public class SetAllianceBookmarkMapResponse: IJsonLoadable<SetAllianceBookmarkMapResponse>
	{		
		public SetAllianceBookmarkMapResponse(){
		}
		public BookmarkMap BookmarkMap {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			a[0] = "\"bookmark_map\":" + this.BookmarkMap.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public SetAllianceBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static SetAllianceBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		/// <summary>
		/// The typed null only conveys the target type to Create.
		/// </summary>
		public static SetAllianceBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as SetAllianceBookmarkMapResponse);
		}
	}
}
