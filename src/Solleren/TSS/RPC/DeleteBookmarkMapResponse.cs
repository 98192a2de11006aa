/*
 * Carries the id of a deleted bookmark and converts it between JSON and the object; Parse(string)
 * parses the text, then Parse(JsonData) builds the result.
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
	public class DeleteBookmarkMapResponse: IJsonLoadable<DeleteBookmarkMapResponse>
	{		
		public DeleteBookmarkMapResponse(){
		}
		public int BookmarkMapId {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			a[0] = "\"bookmark_map_id\":" + this.BookmarkMapId.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		public DeleteBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static DeleteBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		/// <summary>
		/// The typed null only tells Create which type to build; no existing instance is handed
		/// over to be filled.
		/// </summary>
		public static DeleteBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as DeleteBookmarkMapResponse);
		}
	}
}
