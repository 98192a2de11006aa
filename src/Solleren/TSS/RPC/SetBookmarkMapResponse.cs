/*
 * Carries the bookmark the server stored and converts it to and from JSON, nesting the bookmark's
 * own ToJson output under bookmark_map.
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
	public class SetBookmarkMapResponse: IJsonLoadable<SetBookmarkMapResponse>
	{		
		public SetBookmarkMapResponse(){
		}
		public BookmarkMap BookmarkMap {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			a[0] = "\"bookmark_map\":" + this.BookmarkMap.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public SetBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		/// <summary>
		/// JsonMapper parses the text first, so malformed input is rejected before Create runs.
		/// </summary>
		public static SetBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as SetBookmarkMapResponse);
		}
	}
}
