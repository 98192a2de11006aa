/*
 * Wraps the bookmark map saved for a strife team. ToString writes it as a one-key JSON object, and
 * Parse, which LoadJson also uses, reads it back.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class SetStrifeTeamBookmarkMapResponse : IJsonLoadable<SetStrifeTeamBookmarkMapResponse>
	{
		public BookmarkMap BookmarkMap { get; set; }
		public override string ToString()
		{
			var s = new string[] {
				"\"bookmark_map\":" + this.BookmarkMap.ToJson(),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public SetStrifeTeamBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static SetStrifeTeamBookmarkMapResponse Parse(string json)
		{
			return Parse(JsonMapper.ToObject(json));
		}
		/// <summary>
		/// Returns the instance that JsonData.Create produces for this type.
		/// </summary>
		public static SetStrifeTeamBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<SetStrifeTeamBookmarkMapResponse>();
		}
	}
}
