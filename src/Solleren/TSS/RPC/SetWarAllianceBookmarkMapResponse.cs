/*
 * Wraps the bookmark map saved for a war alliance. ToString renders it as JSON under bookmark_map,
 * and the Parse overloads create an instance from JSON.
 */
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
	public class SetWarAllianceBookmarkMapResponse : IJsonLoadable<SetWarAllianceBookmarkMapResponse>
	{
		public BookmarkMap BookmarkMap { get; set; }
		public override string ToString()
		{
			var s = new string[] {
				"\"bookmark_map\":" + this.BookmarkMap.ToJson(),
			};
			return "{" + string.Join(",", s) + "}";
		}
		public SetWarAllianceBookmarkMapResponse LoadJson(JsonData json)
		{
			return Parse(json);
		}
		public static SetWarAllianceBookmarkMapResponse Parse(string json)
		{
			// Text input is first turned into a JsonData tree by JsonMapper.ToObject.
			return Parse(JsonMapper.ToObject(json));
		}
		public static SetWarAllianceBookmarkMapResponse Parse(JsonData jsonData)
		{
			return jsonData.Create<SetWarAllianceBookmarkMapResponse>();
		}
	}
}
