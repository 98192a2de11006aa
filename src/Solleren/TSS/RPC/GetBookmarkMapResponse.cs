/*
 * Carries the list of bookmarks returned by the server and converts it to and from JSON; string
 * input goes through JsonMapper into JsonData and then on to Parse(JsonData).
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
	public class GetBookmarkMapResponse: IJsonLoadable<GetBookmarkMapResponse>
	{		
		public GetBookmarkMapResponse(){
		}
		public System.Collections.Generic.List<BookmarkMap> BookmarkMap {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			// Writes bookmark_map as null when the list is null and [] when it is empty; otherwise
			// it joins each bookmark's ToJson with commas, so two entries x and y give [x,y].
			a[0] = "\"bookmark_map\":" + (this.BookmarkMap == null ? "null" : "[" + string.Join(",", (this.BookmarkMap.Select((BookmarkMap i) => i.ToJson()).ToArray())) + "]");
			return "{" + string.Join(",", a) + "}";
		}
		public GetBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static GetBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static GetBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as GetBookmarkMapResponse);
		}
	}
}
