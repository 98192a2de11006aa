/*
 * Carries the id of a deleted alliance bookmark and converts it to and from JSON, with string
 * input parsed into JsonData before the object is built from it.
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
	public class DeleteAllianceBookmarkMapResponse: IJsonLoadable<DeleteAllianceBookmarkMapResponse>
	{		
		public DeleteAllianceBookmarkMapResponse(){
		}
		public int BookmarkMapId {get;set;}
		public override string ToString()
		{
			string[] a = new string[1];
			a[0] = "\"bookmark_map_id\":" + this.BookmarkMapId.ToJson();
			return "{" + string.Join(",", a) + "}";
		}
		/// <summary>
		/// Returns the object Parse builds and leaves this instance unchanged, so callers must keep
		/// the return value.
		/// </summary>
		public DeleteAllianceBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse (json);
		}
		public static DeleteAllianceBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DeleteAllianceBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create(null as DeleteAllianceBookmarkMapResponse);
		}
	}
}
