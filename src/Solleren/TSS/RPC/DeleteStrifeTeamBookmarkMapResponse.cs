/*
 * Wraps the id of a deleted strife team bookmark map. ToString renders it as a one-key JSON
 * object, and the Parse overloads build an instance from JSON text or from JsonData.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class DeleteStrifeTeamBookmarkMapResponse : IJsonLoadable<DeleteStrifeTeamBookmarkMapResponse>
	{
		public int BookmarkMapId { get; set; }
		public override string ToString()
		{
			var s = new string[] {
				"\"bookmark_map_id\":" + BookmarkMapId.ToJson(),
			};
			return "{" + string.Join(",", s) + "}";
		}
		/// <summary>
		/// Returns a fresh object from Parse, so this instance itself is not filled in and callers
		/// must use the return value.
		/// </summary>
		public DeleteStrifeTeamBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static DeleteStrifeTeamBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		public static DeleteStrifeTeamBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<DeleteStrifeTeamBookmarkMapResponse>();
		}
	}
}
